/*
 * Edits one guard record in a modal dialog that serves both adding and changing. When
 * DaneWprowadzone is null at load, the dialog is in add mode and creates a new object on OK.
 * Otherwise it fills the fields from that object and, on OK, writes the edited values back into
 * the same instance, so the caller sees the changes without any copy being returned. Cancel writes
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvlaZa.Widok.Kontrolki;
using Infra.Formy;
using EvlaZa.Logika;

namespace EvlaZa.Widok.Slowniki
{
    public partial class FrmStraznicyPSRDM : Form
    {
        private KontrolerSlownikow kontroler;

        public FrmStraznicyPSRDM()
        {
            this.InitializeComponent();
            NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);

            this.kontroler = new KontrolerSlownikow();
            InfraFormExtender.ExtendButtons(this);
            this.lblKomentarzCzyAktwny.Font = new Font(this.lblKomentarzCzyAktwny.Font, FontStyle.Italic);
        }

        public EvlaZa.Model.StraznikVELRIVIK DaneWprowadzone { get; set; }

        /// <summary>
        /// Acts only in add mode, and only once both surname and first name are non-empty. It fills
        /// the short name with the controller's proposal. It runs on leaving either name field, so
        /// each time it overwrites whatever the user had typed in the short name.
        /// </summary>
        private void ZaproponujNazweSkr()
        {
            if (this.DaneWprowadzone == null && this.txtImie.Text.Length > 0 && this.txtNazwisko.Text.Length > 0)
            {
                this.txtNazwaSkr.Text = this.kontroler.ZaproponujNazweSkrStraznikaVELRIVIK(this.txtNazwisko.Text, this.txtImie.Text);
            }
        }

        private void PrzepiszDaneDoKontrolek()
        {
            this.txtNazwisko.Text = this.DaneWprowadzone.Nazwisko;
            this.txtImie.Text = this.DaneWprowadzone.Imie;
            this.txtNazwaSkr.Text = this.DaneWprowadzone.NazwaSkr;
            this.chkCzyAktywny.Checked = this.DaneWprowadzone.CzyAktywny;
        }

        private void FrmStraznicyPSRDM_Load(object sender, EventArgs e)
        {
            // The window title is the designer's prefix plus the mode word, e.g. "Dane strażnika -
            // dodawanie".
            if (this.DaneWprowadzone == null)
            {
                this.Text += "dodawanie";
                // New guards start as active by default.
                this.chkCzyAktywny.Checked = true;
            }
            else
            {
                this.Text += "modyfikacja";
                this.PrzepiszDaneDoKontrolek();
            }
        }

        private void txtNazwisko_Leave(object sender, EventArgs e)
        {
            this.ZaproponujNazweSkr();
        }

        private void txtImie_Leave(object sender, EventArgs e)
        {
            this.ZaproponujNazweSkr();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Values are written back only after validation passes. Otherwise the dialog stays
            // open and DaneWprowadzone keeps its previous contents.
            if (InfraFormExtender.Validate(this))
            {
                if (this.DaneWprowadzone == null)
                {
                    this.DaneWprowadzone = new EvlaZa.Model.StraznikVELRIVIK();
                }

                this.DaneWprowadzone.Nazwisko = this.txtNazwisko.Text;
                this.DaneWprowadzone.Imie = this.txtImie.Text;
                this.DaneWprowadzone.NazwaSkr = this.txtNazwaSkr.Text;
                this.DaneWprowadzone.CzyAktywny = this.chkCzyAktywny.Checked;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
