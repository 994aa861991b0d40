using Infra.Formy;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EvlaZa.Widok.Slowniki
{
    partial class FrmStraznicyPSRDM
    {
        private IContainer components = null;
        private GroupBox groupBox1;
        private Label lblKomentarzCzyAktwny;
        private InfraTextBox txtNazwaSkr;
        private InfraTextBox txtImie;
        private InfraTextBox txtNazwisko;
        private CheckBox chkCzyAktywny;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel panel1;
        private Button btnAnuluj;
        private Button btnOK;
        private Panel panel2;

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
            this.groupBox1 = new GroupBox();
            this.lblKomentarzCzyAktwny = new Label();
            this.txtNazwaSkr = new InfraTextBox();
            this.txtImie = new InfraTextBox();
            this.txtNazwisko = new InfraTextBox();
            this.chkCzyAktywny = new CheckBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.btnAnuluj = new Button();
            this.btnOK = new Button();
            this.panel2 = new Panel();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.txtNazwaSkr)).BeginInit();
            ((ISupportInitialize)(this.txtImie)).BeginInit();
            ((ISupportInitialize)(this.txtNazwisko)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblKomentarzCzyAktwny);
            this.groupBox1.Controls.Add(this.txtNazwaSkr);
            this.groupBox1.Controls.Add(this.txtImie);
            this.groupBox1.Controls.Add(this.txtNazwisko);
            this.groupBox1.Controls.Add(this.chkCzyAktywny);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(497, 159);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane strażnika";
            // 
            // lblKomentarzCzyAktwny
            // 
            this.lblKomentarzCzyAktwny.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblKomentarzCzyAktwny.Location = new Point(126, 116);
            this.lblKomentarzCzyAktwny.Name = "lblKomentarzCzyAktwny";
            this.lblKomentarzCzyAktwny.Size = new Size(346, 34);
            this.lblKomentarzCzyAktwny.TabIndex = 7;
            this.lblKomentarzCzyAktwny.Text = "Tylko aktywni strażnicy są dostępni do wyboru przy dodawaniu spraw.";
            // 
            // txtNazwaSkr
            // 
            this.txtNazwaSkr._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwaSkr._NazwaPola = "Nazwa skrócona";
            this.txtNazwaSkr._PoleWymagane = true;
            this.txtNazwaSkr._PowiekszajPierwszaLitere = false;
            this.txtNazwaSkr.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtNazwaSkr.CharacterCasing = CharacterCasing.Upper;
            this.txtNazwaSkr.EditMask = null;
            this.txtNazwaSkr.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwaSkr.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwaSkr.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwaSkr.Location = new Point(129, 68);
            this.txtNazwaSkr.MaxLength = 5;
            this.txtNazwaSkr.Name = "txtNazwaSkr";
            this.txtNazwaSkr.NullText = null;
            this.txtNazwaSkr.Size = new Size(343, 20);
            this.txtNazwaSkr.TabIndex = 5;
            this.txtNazwaSkr.Tag = null;
            this.txtNazwaSkr.Value = "";
            // 
            // txtImie
            // 
            this.txtImie._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtImie._NazwaPola = "Imię";
            this.txtImie._PoleWymagane = true;
            this.txtImie._PowiekszajPierwszaLitere = true;
            this.txtImie.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtImie.EditMask = null;
            this.txtImie.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtImie.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtImie.ErrorInfo.ShowErrorMessage = false;
            this.txtImie.Location = new Point(129, 42);
            this.txtImie.MaxLength = 200;
            this.txtImie.Name = "txtImie";
            this.txtImie.NullText = null;
            this.txtImie.Size = new Size(343, 20);
            this.txtImie.TabIndex = 3;
            this.txtImie.Tag = null;
            this.txtImie.Value = "";
            this.txtImie.Leave += new System.EventHandler(this.txtImie_Leave);
            // 
            // txtNazwisko
            // 
            this.txtNazwisko._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwisko._NazwaPola = "Nazwisko";
            this.txtNazwisko._PoleWymagane = true;
            this.txtNazwisko._PowiekszajPierwszaLitere = true;
            this.txtNazwisko.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtNazwisko.EditMask = null;
            this.txtNazwisko.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwisko.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwisko.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwisko.Location = new Point(129, 16);
            this.txtNazwisko.MaxLength = 200;
            this.txtNazwisko.Name = "txtNazwisko";
            this.txtNazwisko.NullText = null;
            this.txtNazwisko.Size = new Size(343, 20);
            this.txtNazwisko.TabIndex = 1;
            this.txtNazwisko.Tag = null;
            this.txtNazwisko.Value = "";
            this.txtNazwisko.Leave += new System.EventHandler(this.txtNazwisko_Leave);
            // 
            // chkCzyAktywny
            // 
            this.chkCzyAktywny.AutoSize = true;
            this.chkCzyAktywny.Location = new Point(129, 94);
            this.chkCzyAktywny.Name = "chkCzyAktywny";
            this.chkCzyAktywny.Size = new Size(106, 17);
            this.chkCzyAktywny.TabIndex = 6;
            this.chkCzyAktywny.Text = "Strażnik aktywny";
            this.chkCzyAktywny.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(27, 71);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Nazwa skrócona:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(27, 45);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Imię:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nazwisko:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 175);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(513, 33);
            this.panel1.TabIndex = 1;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = DialogResult.Cancel;
            this.btnAnuluj.Location = new Point(426, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOK.Location = new Point(345, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(8);
            this.panel2.Size = new Size(513, 175);
            this.panel2.TabIndex = 0;
            // 
            // FrmStraznicyPSRDM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new Size(513, 208);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStraznicyPSRDM";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dane strażnika - ";
            this.Load += new System.EventHandler(this.FrmStraznicyPSRDM_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.txtNazwaSkr)).EndInit();
            ((ISupportInitialize)(this.txtImie)).EndInit();
            ((ISupportInitialize)(this.txtNazwisko)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
