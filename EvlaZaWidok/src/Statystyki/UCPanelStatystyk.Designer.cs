namespace EvlaZa.Widok.Statystyki
{
    partial class UCPanelStatystyk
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
            this.pnlFiltr = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbStatystyka = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ideDataOd = new Infra.Formy.InfraDateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ideDataDo = new Infra.Formy.InfraDateEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSpolecznaEvlaZa = new System.Windows.Forms.TextBox();
            this.btnOblicz = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.dgvGrupy = new System.Windows.Forms.DataGridView();
            this.colNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWaga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPodsumowanie = new System.Windows.Forms.Label();
            this.pnlFiltr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrupy)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFiltr
            // 
            this.pnlFiltr.Controls.Add(this.label1);
            this.pnlFiltr.Controls.Add(this.cmbStatystyka);
            this.pnlFiltr.Controls.Add(this.label2);
            this.pnlFiltr.Controls.Add(this.ideDataOd);
            this.pnlFiltr.Controls.Add(this.label3);
            this.pnlFiltr.Controls.Add(this.ideDataDo);
            this.pnlFiltr.Controls.Add(this.label4);
            this.pnlFiltr.Controls.Add(this.txtSpolecznaEvlaZa);
            this.pnlFiltr.Controls.Add(this.btnOblicz);
            this.pnlFiltr.Controls.Add(this.btnDrukuj);
            this.pnlFiltr.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltr.Name = "pnlFiltr";
            this.pnlFiltr.Size = new System.Drawing.Size(538, 138);
            this.pnlFiltr.TabIndex = 0;
            // 
            // label1, cmbStatystyka
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Text = "Statystyka:";
            this.cmbStatystyka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatystyka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatystyka.Location = new System.Drawing.Point(150, 6);
            this.cmbStatystyka.Name = "cmbStatystyka";
            this.cmbStatystyka.Size = new System.Drawing.Size(382, 21);
            this.cmbStatystyka.TabIndex = 0;
            // 
            // label2, ideDataOd, label3, ideDataDo
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Text = "Data sprawy od:";
            this.ideDataOd.Location = new System.Drawing.Point(150, 33);
            this.ideDataOd.Name = "ideDataOd";
            this.ideDataOd.Size = new System.Drawing.Size(130, 20);
            this.ideDataOd.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 62);
            this.label3.Text = "Data sprawy do:";
            this.ideDataDo.Location = new System.Drawing.Point(150, 59);
            this.ideDataDo.Name = "ideDataDo";
            this.ideDataDo.Size = new System.Drawing.Size(130, 20);
            this.ideDataDo.TabIndex = 2;
            // 
            // label4, txtSpolecznaEvlaZa
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 88);
            this.label4.Text = "Społeczna Straż Rybacka:";
            this.txtSpolecznaEvlaZa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSpolecznaEvlaZa.Location = new System.Drawing.Point(150, 85);
            this.txtSpolecznaEvlaZa.Name = "txtSpolecznaEvlaZa";
            this.txtSpolecznaEvlaZa.Size = new System.Drawing.Size(382, 20);
            this.txtSpolecznaEvlaZa.TabIndex = 3;
            // 
            // btnOblicz, btnDrukuj
            // 
            this.btnOblicz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOblicz.Location = new System.Drawing.Point(376, 111);
            this.btnOblicz.Name = "btnOblicz";
            this.btnOblicz.Size = new System.Drawing.Size(75, 23);
            this.btnOblicz.TabIndex = 4;
            this.btnOblicz.Text = "&Oblicz";
            this.btnOblicz.Click += new System.EventHandler(this.btnOblicz_Click);
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukuj.Enabled = false;
            this.btnDrukuj.Location = new System.Drawing.Point(457, 111);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDrukuj.TabIndex = 5;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // dgvGrupy
            // 
            this.dgvGrupy.AllowUserToAddRows = false;
            this.dgvGrupy.AllowUserToDeleteRows = false;
            this.dgvGrupy.AutoGenerateColumns = false;
            this.dgvGrupy.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGrupy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNazwa, this.colIlosc, this.colWaga, this.colWartosc});
            this.dgvGrupy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGrupy.Name = "dgvGrupy";
            this.dgvGrupy.ReadOnly = true;
            this.dgvGrupy.RowHeadersVisible = false;
            this.dgvGrupy.TabIndex = 1;
            this.colNazwa.DataPropertyName = "Nazwa";
            this.colNazwa.FillWeight = 200F;
            this.colNazwa.HeaderText = "Nazwa";
            this.colIlosc.DataPropertyName = "Ilosc";
            this.colIlosc.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colIlosc.HeaderText = "Ilość";
            this.colWaga.DataPropertyName = "Waga";
            this.colWaga.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWaga.DefaultCellStyle.Format = "0.000 'kg'";
            this.colWaga.HeaderText = "Waga";
            this.colWartosc.DataPropertyName = "Wartosc";
            this.colWartosc.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWartosc.DefaultCellStyle.Format = "C";
            this.colWartosc.HeaderText = "Wartość";
            // 
            // lblPodsumowanie
            // 
            this.lblPodsumowanie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPodsumowanie.Name = "lblPodsumowanie";
            this.lblPodsumowanie.Size = new System.Drawing.Size(538, 36);
            // 
            // UCPanelStatystyk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvGrupy);
            this.Controls.Add(this.lblPodsumowanie);
            this.Controls.Add(this.pnlFiltr);
            this.Name = "UCPanelStatystyk";
            this.Size = new System.Drawing.Size(538, 400);
            this.pnlFiltr.ResumeLayout(false);
            this.pnlFiltr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrupy)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlFiltr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbStatystyka;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraDateEdit ideDataOd;
        private System.Windows.Forms.Label label3;
        private Infra.Formy.InfraDateEdit ideDataDo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSpolecznaEvlaZa;
        private System.Windows.Forms.Button btnOblicz;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.DataGridView dgvGrupy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIlosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWaga;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWartosc;
        private System.Windows.Forms.Label lblPodsumowanie;
    }
}
