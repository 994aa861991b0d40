namespace EvlaZa.Widok.Kartoteki
{
    partial class RptWydrukSpraw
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptWydrukSpraw));
            this.label1 = new System.Windows.Forms.Label();
            this.rptWydrukSpraw = new C1.Win.C1Report.C1Report();
            this.bdsWydrukSpraw = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.rptWydrukSpraw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSpraw)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(276, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Forma nie będzie otwierana, służy jako kontener raportu";
            // 
            // rptWydrukSpraw
            // 
            this.rptWydrukSpraw.ReportDefinition = resources.GetString("rptWydrukSpraw.ReportDefinition");
            this.rptWydrukSpraw.ReportName = "rptWydrukSpraw";
            // 
            // RptWydrukSpraw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 99);
            this.Controls.Add(this.label1);
            this.Name = "RptWydrukSpraw";
            this.Text = "RptWydrukSpraw";
            ((System.ComponentModel.ISupportInitialize)(this.rptWydrukSpraw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSpraw)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private C1.Win.C1Report.C1Report rptWydrukSpraw;
        private System.Windows.Forms.BindingSource bdsWydrukSpraw;
    }
}
