namespace EvlaZa.Widok.Statystyki
{
    partial class RptStatystyki
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptStatystyki));
            this.label1 = new System.Windows.Forms.Label();
            this.rptStatystyka = new C1.Win.C1Report.C1Report();
            this.bdsStatystyki = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.rptStatystyka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsStatystyki)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(93, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(204, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Forma służy jedynie jako kontener raportu";
            // 
            // rptStatystyka
            // 
            this.rptStatystyka.ReportDefinition = resources.GetString("rptStatystyka.ReportDefinition");
            this.rptStatystyka.ReportName = "c1Report1";
            this.rptStatystyka.StartSection += new C1.Win.C1Report.ReportEventHandler(this.rptStatystyka_StartSection);
            // 
            // RptStatystyki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 63);
            this.Controls.Add(this.label1);
            this.Name = "RptStatystyki";
            this.Text = "RptStatystyki";
            ((System.ComponentModel.ISupportInitialize)(this.rptStatystyka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsStatystyki)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private C1.Win.C1Report.C1Report rptStatystyka;
        private System.Windows.Forms.BindingSource bdsStatystyki;
    }
}
