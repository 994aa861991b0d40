using Infra.Formy;
using EvlaZa.Widok.Kontrolki;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EvlaZa.Widok.Slowniki
{
    partial class FrmStraznicyVELRIVIK
    {
        private IContainer components = null;
        private System.Windows.Forms.BindingSource bdsStraznicy;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnUsun;
        private System.Windows.Forms.Button btnZmien;
        private System.Windows.Forms.Button btnDopisz;
        private InfraFlexGrid infraFlexGrid1;
        private System.Windows.Forms.Button btnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmStraznicyVELRIVIK));
            this.bdsStraznicy = new BindingSource(this.components);
            this.panel1 = new Panel();
            this.btnOK = new Button();
            this.btnUsun = new Button();
            this.btnZmien = new Button();
            this.btnDopisz = new Button();
            this.infraFlexGrid1 = new InfraFlexGrid();
            ((ISupportInitialize)(this.bdsStraznicy)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // bdsStraznicy
            // 
            this.bdsStraznicy.AllowNew = true;
            this.bdsStraznicy.DataSource = typeof(EvlaZa.Model.StraznikVELRIVIK);
            this.bdsStraznicy.Filter = "";
            this.bdsStraznicy.CurrentChanged += new System.EventHandler(this.bdsStraznicy_CurrentChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnUsun);
            this.panel1.Controls.Add(this.btnZmien);
            this.panel1.Controls.Add(this.btnDopisz);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 244);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(493, 36);
            this.panel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOK.Location = new Point(163, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnUsun.Location = new Point(406, 6);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new Size(75, 23);
            this.btnUsun.TabIndex = 3;
            this.btnUsun.Text = "&Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnZmien
            // 
            this.btnZmien.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnZmien.Location = new Point(325, 6);
            this.btnZmien.Name = "btnZmien";
            this.btnZmien.Size = new Size(75, 23);
            this.btnZmien.TabIndex = 2;
            this.btnZmien.Text = "&Zmień";
            this.btnZmien.UseVisualStyleBackColor = true;
            this.btnZmien.Click += new System.EventHandler(this.btnZmien_Click);
            // 
            // btnDopisz
            // 
            this.btnDopisz.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnDopisz.Location = new Point(244, 6);
            this.btnDopisz.Name = "btnDopisz";
            this.btnDopisz.Size = new Size(75, 23);
            this.btnDopisz.TabIndex = 1;
            this.btnDopisz.Text = "&Dopisz";
            this.btnDopisz.UseVisualStyleBackColor = true;
            this.btnDopisz.Click += new System.EventHandler(this.btnDopisz_Click);
            // 
            // infraFlexGrid1
            // 
            this.infraFlexGrid1.AutoSearchDelay = 5D;
            this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
            this.infraFlexGrid1.DataSource = this.bdsStraznicy;
            this.infraFlexGrid1.Dock = DockStyle.Fill;
            this.infraFlexGrid1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.infraFlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.infraFlexGrid1.Location = new Point(0, 0);
            this.infraFlexGrid1.Name = "infraFlexGrid1";
            this.infraFlexGrid1.OriginalFilter = "";
            this.infraFlexGrid1.Rows.Count = 2;
            this.infraFlexGrid1.Rows.DefaultSize = 17;
            this.infraFlexGrid1.Rows.Fixed = 2;
            this.infraFlexGrid1.Size = new Size(493, 244);
            this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            this.infraFlexGrid1.TabIndex = 1;
            // 
            // FrmStraznicyVELRIVIK
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(493, 280);
            this.Controls.Add(this.infraFlexGrid1);
            this.Controls.Add(this.panel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FrmStraznicyVELRIVIK";
            this.Text = "Wykaz strażników etatowych";
            this.Load += new System.EventHandler(this.FrmStraznicyVELRIVIK_Load);
            ((ISupportInitialize)(this.bdsStraznicy)).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.infraFlexGrid1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
