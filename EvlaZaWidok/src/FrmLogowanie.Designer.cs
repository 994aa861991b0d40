using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EvlaZa.Widok
{
    partial class FrmLogowanie
    {
        private IContainer components = null;
        private Label lblUzytkownik;
        private Label lblHaslo;
        private Label lblHasloSzyfrowania;
        private TextBox txtUzytkownik;
        private TextBox txtHaslo;
        private TextBox txtHasloSzyfrowania;
        private Button btnOK;
        private Button btnAnuluj;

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
            this.lblUzytkownik = new Label();
            this.lblHaslo = new Label();
            this.lblHasloSzyfrowania = new Label();
            this.txtUzytkownik = new TextBox();
            this.txtHaslo = new TextBox();
            this.txtHasloSzyfrowania = new TextBox();
            this.btnOK = new Button();
            this.btnAnuluj = new Button();
            this.SuspendLayout();
            // 
            // lblUzytkownik
            // 
            this.lblUzytkownik.AutoSize = true;
            this.lblUzytkownik.Location = new Point(12, 15);
            this.lblUzytkownik.Text = "Użytkownik:";
            // 
            // lblHaslo
            // 
            this.lblHaslo.AutoSize = true;
            this.lblHaslo.Location = new Point(12, 41);
            this.lblHaslo.Text = "Hasło:";
            // 
            // lblHasloSzyfrowania
            // 
            this.lblHasloSzyfrowania.AutoSize = true;
            this.lblHasloSzyfrowania.Location = new Point(12, 67);
            this.lblHasloSzyfrowania.Text = "Hasło szyfrowania danych:";
            // 
            // txtUzytkownik
            // 
            this.txtUzytkownik.Location = new Point(160, 12);
            this.txtUzytkownik.Size = new Size(180, 20);
            this.txtUzytkownik.TabIndex = 0;
            // 
            // txtHaslo
            // 
            this.txtHaslo.Location = new Point(160, 38);
            this.txtHaslo.Size = new Size(180, 20);
            this.txtHaslo.TabIndex = 1;
            this.txtHaslo.UseSystemPasswordChar = true;
            // 
            // txtHasloSzyfrowania
            // 
            this.txtHasloSzyfrowania.Location = new Point(160, 64);
            this.txtHasloSzyfrowania.Size = new Size(180, 20);
            this.txtHasloSzyfrowania.TabIndex = 2;
            this.txtHasloSzyfrowania.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(184, 96);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = DialogResult.Cancel;
            this.btnAnuluj.Location = new Point(265, 96);
            this.btnAnuluj.Size = new Size(75, 23);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "&Anuluj";
            // 
            // FrmLogowanie
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new Size(352, 131);
            this.Controls.Add(this.lblUzytkownik);
            this.Controls.Add(this.lblHaslo);
            this.Controls.Add(this.lblHasloSzyfrowania);
            this.Controls.Add(this.txtUzytkownik);
            this.Controls.Add(this.txtHaslo);
            this.Controls.Add(this.txtHasloSzyfrowania);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogowanie";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Logowanie";
            this.Shown += new System.EventHandler(this.FrmLogowanie_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
