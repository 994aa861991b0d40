namespace EvlaZa.Widok.Slowniki
{
    partial class RptDaneOsobowe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptDaneOsobowe));
            this.label1 = new System.Windows.Forms.Label();
            this.rptDaneOs = new C1.Win.C1Report.C1Report();
            this.bdsDaneOs = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.rptDaneOs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDaneOs)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(276, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Forma nie będzie otwierana, służy jako kontener raporów";
            // 
            // rptDaneOs
            // 
            this.rptDaneOs.ReportDefinition = resources.GetString("rptDaneOs.ReportDefinition");
            this.rptDaneOs.ReportName = "c1Report1";
            // 
            // RptDaneOsobowe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 99);
            this.Controls.Add(this.label1);
            this.Name = "RptDaneOsobowe";
            this.Text = "RptDaneOsobowe";
            ((System.ComponentModel.ISupportInitialize)(this.rptDaneOs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDaneOs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private C1.Win.C1Report.C1Report rptDaneOs;
        private System.Windows.Forms.BindingSource bdsDaneOs;
    }
}
