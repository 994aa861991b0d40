/*
 * Lists guards in a grid bound to bdsStraznicy and lets the user add, change and delete them
 * through FrmStraznicyPSRDM and the dictionary controller. After every successful change the whole
 * list is reloaded from the controller and the affected guard is reselected. With PozwolNaWybor
 * set, the normally hidden OK button appears and the form doubles as a picker that returns the
 * current row in WybranyStaznik. Setting WybranyStaznik before showing the form preselects that
 * guard on load.
 */
using Infra.Formy;
using System;
using System.Linq;
using System.Windows.Forms;
using EvlaZa.Widok.Kontrolki;
using EvlaZa.Logika;
using EvlaZa.Logika.Infralib;
using C1.Win.C1FlexGrid;
using EvlaZa.Model;
using Infra.Standardy;

namespace EvlaZa.Widok.Slowniki
{
    public partial class FrmStraznicyVELRIVIK : Form
    {
        private KontrolerSlownikow kontroler;

        public FrmStraznicyVELRIVIK()
        {
            this.InitializeComponent();
            NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);
            this.infraFlexGrid1.Styles[CellStyleEnum.Alternate].BackColor = ProfessionalColors.ToolStripGradientMiddle;

            this.kontroler = new KontrolerSlownikow();
        }

        /// <summary>
        /// Picker mode is nothing more than the visibility of OK, which the designer hides by
        /// default.
        /// </summary>
        public bool PozwolNaWybor
        {
            get { return this.btnOK.Visible; }
            set { this.btnOK.Visible = value; }
        }

        public StraznikVELRIVIK WybranyStaznik
        {
            get; set;
        }

        /// <summary>
        /// Change and delete need a current row, while adding is always possible. This runs after
        /// each reload and whenever the current row changes.
        /// </summary>
        private void WlaczWylaczPrzyciski()
        {
            if (this.bdsStraznicy.Current == null)
            {
                this.btnZmien.Enabled = false;
                this.btnUsun.Enabled = false;
            }
            else
            {
                this.btnZmien.Enabled = true;
                this.btnUsun.Enabled = true;
            }
        }

        private void OdswiezDane(StraznikVELRIVIK straznikDoZaznaczenia)
        {
            // Puts active guards before inactive ones, because the key is 1 for active and 0
            // otherwise and is sorted descending. Within each group it orders by surname, then
            // first name. For example, an active guard whose surname starts with Z is listed above
            // an inactive one starting with A.
            var lista = new ObjectBindingList<StraznikVELRIVIK>(this.kontroler.DajStraznikowVELRIVIK(false).OrderByDescending(s => s.CzyAktywny ? 1 : 0).ThenBy(s => s.Nazwisko).ThenBy(s => s.Imie));
            this.bdsStraznicy.DataSource = lista;

            if (straznikDoZaznaczenia != null)
            {
                this.ZaznaczWiersz(straznikDoZaznaczenia);
            }

            this.WlaczWylaczPrzyciski();
        }

        private void ZaznaczWiersz(StraznikVELRIVIK straznik)
        {
            // Moves the current row to wherever IndexOf finds the given object in the freshly
            // loaded list.
            this.bdsStraznicy.Position = this.bdsStraznicy.IndexOf(straznik);
        }

        private void FrmStraznicyVELRIVIK_Load(object sender, EventArgs e)
        {
            this.OdswiezDane(this.WybranyStaznik);
        }

        private void bdsStraznicy_CurrentChanged(object sender, EventArgs e)
        {
            this.WlaczWylaczPrzyciski();
        }

        private void btnDopisz_Click(object sender, EventArgs e)
        {
            try
            {
                var frmDM = new FrmStraznicyPSRDM();
                // The new object exists only after OK, because the dialog creates it. It is then
                // saved and used to reselect its row.
                if (frmDM.ShowDialog(this) == DialogResult.OK)
                {
                    this.kontroler.DodajStraznikaVELRIVIK(frmDM.DaneWprowadzone);
                    this.OdswiezDane(frmDM.DaneWprowadzone);
                }
            }
            catch (Exception ex)
            {
                KonsolaBledow.WypiszBladNaTrace("Dodawanie strażnika VELRIVIK", ex);
                MessageBox.Show("Wystąpił błąd w funkcji dodawania strażnika." + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(), "Dodawanie strażnika", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnZmien_Click(object sender, EventArgs e)
        {
            var straznik = (StraznikVELRIVIK) this.bdsStraznicy.Current;
            try
            {
                // The dialog writes into this same instance on OK. ZmienStraznikaVELRIVIK therefore
                // receives the already updated object.
                var frmDM = new FrmStraznicyPSRDM() { DaneWprowadzone = straznik };

                if (frmDM.ShowDialog(this) == DialogResult.OK)
                {
                    this.kontroler.ZmienStraznikaVELRIVIK(straznik);
                    // Reloads the list and reselects the edited guard.
                    this.OdswiezDane(straznik);
                }
            }
            catch (Exception ex)
            {
                KonsolaBledow.WypiszBladNaTrace("Zmiana danych strażnika VELRIVIK", ex);
                MessageBox.Show("Wystąpił błąd w funkcji zmiany danych strażnika." + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(), "Zmiana danych strażnika", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            // Nothing is read or deleted unless the user confirms.
            if (MessageBox.Show("Usunąć dane wybranego strażnika?", "Usuwanie danych strażnika", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var straznik = (StraznikVELRIVIK)this.bdsStraznicy.Current;
                try
                {
                    this.kontroler.UsunStraznikaVELRIVIK(straznik);
                    // After a delete there is no guard to reselect, so the position is left to the
                    // binding source.
                    this.OdswiezDane(null);
                }
                catch (Exception ex)
                {
                    // A deletion blocked by a reference from another table is shown as a warning
                    // that names that table and suggests deactivating the guard instead. Any other
                    // failure is logged to trace and shown with the full exception text.
                    WynikTlumaczenia wynik = null;
                    if (TlumaczWyjatkow.CzyZnanyWyjatek(ex))
                    {
                        wynik = TlumaczWyjatkow.DajTlumaczenie(ex);
                    }

                    if (wynik != null && wynik.RodzajBledu == RodzajBleduDanych.UsuwaniePrzyReferencji)
                    {
                        MessageBox.Show("Nie można usunąć danych strażnika, gdyż jest on powiązany w tabeli " + wynik.TabelaPowiazana + "." + Environment.NewLine + "Proszę rozważyć wyłączenie właściwości \"aktywny\" strażnika.", "Usuwanie danych strażnika", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        KonsolaBledow.WypiszBladNaTrace("Usuwanie danych strażnika VELRIVIK", ex);
                        MessageBox.Show("Wystąpił nieznany błąd w funkcji usuwania danych strażnika." + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(), "Usuwanie danych strażnika", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The result is set before closing. WybranyStaznik ends up null when no row is
            // current, because of the as cast.
            this.DialogResult = DialogResult.OK;
            this.WybranyStaznik = this.bdsStraznicy.Current as StraznikVELRIVIK;
            this.Close();
        }
    }
}
