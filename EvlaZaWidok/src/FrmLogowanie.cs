using System;
using System.Windows.Forms;
using EvlaZa.Konfiguracja;
using EvlaZa.Logika;

namespace EvlaZa.Widok
{
    /// <summary>
    /// Logs the user in through KontrolerLogowania; the data-encryption password is asked only
    /// when the database is encrypted. With no users yet, the first login creates that user as
    /// Administrator.
    /// </summary>
    public partial class FrmLogowanie : Form
    {
        public FrmLogowanie()
        {
            InitializeComponent();
            Kontrolki.NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);

            this.txtUzytkownik.Text = MenedzerUstawien.DajAktualneUstawienia().DomyslnyUzytkownik;
            bool czySzyfrowana = new MenedzerBazyDanych().CzyBazaDanychJestSzyfrowana();
            this.lblHasloSzyfrowania.Visible = czySzyfrowana;
            this.txtHasloSzyfrowania.Visible = czySzyfrowana;
        }

        private void FrmLogowanie_Shown(object sender, EventArgs e)
        {
            // With the user name already given, the cursor waits in the password box.
            if (this.txtUzytkownik.Text.Length > 0)
            {
                this.txtHaslo.Focus();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (KontrolerLogowania.Zaloguj(this.txtUzytkownik.Text, this.txtHaslo.Text, this.txtHasloSzyfrowania.Text))
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                MessageBox.Show("Nieprawidłowa nazwa użytkownika, hasło lub hasło szyfrowania danych.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtHaslo.SelectAll();
                this.txtHaslo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd podczas logowania." + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
