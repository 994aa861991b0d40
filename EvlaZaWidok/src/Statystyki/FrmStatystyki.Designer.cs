namespace EvlaZa.Widok.Statystyki
{
    partial class FrmStatystyki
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStatystyki));
            this.tblPanelGlowny = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.ucPanelStatystyk1 = new UCPanelStatystyk();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPokazUkryjStatystyke2 = new System.Windows.Forms.ToolStripButton();
            this.ucPanelStatstyki2 = new UCPanelStatystyk();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.tblPanelGlowny.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.RightToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // tblPanelGlowny
            // 
            this.tblPanelGlowny.ColumnCount = 2;
            this.tblPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPanelGlowny.Controls.Add(this.toolStripContainer1, 0, 0);
            this.tblPanelGlowny.Controls.Add(this.ucPanelStatstyki2, 1, 0);
            this.tblPanelGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPanelGlowny.Location = new System.Drawing.Point(0, 0);
            this.tblPanelGlowny.Name = "tblPanelGlowny";
            this.tblPanelGlowny.RowCount = 1;
            this.tblPanelGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelGlowny.Size = new System.Drawing.Size(1148, 551);
            this.tblPanelGlowny.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.ucPanelStatystyk1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(544, 545);
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.RightToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripContainer1.Size = new System.Drawing.Size(568, 545);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanelVisible = false;
            // 
            // ucPanelStatystyk1
            // 
            this.ucPanelStatystyk1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPanelStatystyk1.Location = new System.Drawing.Point(0, 0);
            this.ucPanelStatystyk1.Name = "ucPanelStatystyk1";
            this.ucPanelStatystyk1.Padding = new System.Windows.Forms.Padding(3);
            this.ucPanelStatystyk1.Size = new System.Drawing.Size(544, 545);
            this.ucPanelStatystyk1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPokazUkryjStatystyke2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(24, 231);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnPokazUkryjStatystyke2
            // 
            this.btnPokazUkryjStatystyke2.AutoSize = false;
            this.btnPokazUkryjStatystyke2.Image = global::EvlaZa.Widok.Properties.Resources.Statystyka;
            this.btnPokazUkryjStatystyke2.ImageTransparentColor = System.Drawing.Color.Black;
            this.btnPokazUkryjStatystyke2.Name = "btnPokazUkryjStatystyke2";
            this.btnPokazUkryjStatystyke2.Size = new System.Drawing.Size(22, 226);
            this.btnPokazUkryjStatystyke2.Text = "Pokaż / ukryj statystykę porównawczą";
            this.btnPokazUkryjStatystyke2.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            this.btnPokazUkryjStatystyke2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPokazUkryjStatystyke2.Click += new System.EventHandler(this.btnPokazUkryjStatystyke2_Click);
            // 
            // ucPanelStatstyki2
            // 
            this.ucPanelStatstyki2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucPanelStatstyki2.Location = new System.Drawing.Point(577, 3);
            this.ucPanelStatstyki2.Name = "ucPanelStatstyki2";
            this.ucPanelStatstyki2.Padding = new System.Windows.Forms.Padding(3);
            this.ucPanelStatstyki2.Size = new System.Drawing.Size(568, 545);
            this.ucPanelStatstyki2.TabIndex = 1;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(EvlaZa.Model.Statystyka);
            this.bindingSource1.Filter = "";
            // 
            // FrmStatystyki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1148, 551);
            this.Controls.Add(this.tblPanelGlowny);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmStatystyki";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Statystyki";
            this.tblPanelGlowny.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.RightToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.RightToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.TableLayoutPanel tblPanelGlowny;
        private UCPanelStatystyk ucPanelStatystyk1;
        private UCPanelStatystyk ucPanelStatstyki2;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnPokazUkryjStatystyke2;
    }
}
