/*
 * Lets the user pick a statistic, narrow the cases by optional dates and a social guard unit,
 * compute it and print the result. Each list item carries a KontrolerStatystyk method. Oblicz
 * hands that method, with the filter from DajFiltr, to WyliczonaStatystyka, then binds the groups
 * to the grid and writes the totals below it. The print button, disabled in the designer, is
 * enabled only after a computation, so printing always has a result to use.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvlaZa.Logika;
using EvlaZa.Model;
using Infra.Standardy;

namespace EvlaZa.Widok.Statystyki
{
    /// <summary>
    /// Computes the chosen statistic for a date range and a social guard unit, lists its groups
    /// and totals, and prints it through RptStatystyki.
    /// </summary>
    public partial class UCPanelStatystyk : UserControl
    {
        private KontrolerStatystyk kontroler;
        /// <summary>
        /// The last computed result; an Oblicz that throws before reassigning it leaves the
        /// previous one for printing.
        /// </summary>
        private WyliczonaStatystyka statystyka;

        public UCPanelStatystyk()
        {
            InitializeComponent();

            this.kontroler = new KontrolerStatystyk();
            // Each DaneOpis pairs a method group bound to this.kontroler with its label;
            // btnOblicz_Click hands the method on to WyliczonaStatystyka unchanged.
            this.cmbStatystyka.Items.AddRange(new object[] {
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeSprawWgRodzaju, "Liczba spraw wg rodzaju"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeSprawWgSposobuZalatwienia, "Liczba spraw wg sposobu załatwienia"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeSprawWgMiejscaSkierowania, "Liczba spraw wg miejsca skierowania"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeSprawWgMiejscowosciPopelnieniaCzyny, "Liczba spraw wg miejscowości popełnienia czynu"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeSprawWgZbiornikaWodnego, "Liczba spraw wg zbiornika wodnego"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeSprawWgSpolecznejStrazyRybackiej, "Liczba spraw wg Społecznej Straży Rybackiej"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajMandatyWgOrganuWystawiajacego, "Mandaty wg organu wystawiającego"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeZakwestionowanegoSprzetuWgNazwy, "Zakwestionowany sprzęt"),
                new DaneOpis<Func<FiltrSpraw, Statystyka[]>>(this.kontroler.DajLiczbeZakwestionowanejRybyWgGatunku, "Zakwestionowane ryby wg gatunku")});
            // A preselected item keeps SelectedItem non-null in btnOblicz_Click.
            this.cmbStatystyka.SelectedIndex = 0;
            // Both dates start empty, so the first computation covers every case date.
            this.ideDataOd.ValueIsDbNull = true;
            this.ideDataDo.ValueIsDbNull = true;
        }

        /// <summary>
        /// An empty date or text sets no limit.
        /// </summary>
        private FiltrSpraw DajFiltr()
        {
            FiltrSpraw filtr = new FiltrSpraw();
            // Only the date part is kept, so a time held by the editor does not shift the range.
            if (!this.ideDataOd.ValueIsDbNull)
                filtr.DataSprawyOd = this.ideDataOd.Value.Date;
            if (!this.ideDataDo.ValueIsDbNull)
                filtr.DataSprawyDo = this.ideDataDo.Value.Date;
            // Whitespace-only text counts as empty.
            if (this.txtSpolecznaEvlaZa.Text.Trim().Length > 0)
                filtr.SpolecznaEvlaZa = this.txtSpolecznaEvlaZa.Text.Trim();
            return filtr;
        }

        private void btnOblicz_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                var grupowanie = (DaneOpis<Func<FiltrSpraw, Statystyka[]>>)this.cmbStatystyka.SelectedItem;
                this.statystyka = new WyliczonaStatystyka(this.kontroler, this.DajFiltr(), grupowanie.Dane);
                this.dgvGrupy.DataSource = this.statystyka.StatystykiGrupy;
                // The sums run over the bound groups and use the grid's own formats; e.g. weights
                // 1.2 and 0.3 give "1.500 kg", and an empty group list gives zeros.
                this.lblPodsumowanie.Text = "Liczba spraw łącznie: " + this.statystyka.LiczbaSprawLaczenie
                    + Environment.NewLine + "Razem w grupach: ilość " + this.statystyka.StatystykiGrupy.Sum(s => s.Ilosc)
                    + ", waga " + this.statystyka.StatystykiGrupy.Sum(s => s.Waga).ToString("0.000 'kg'")
                    + ", wartość " + this.statystyka.StatystykiGrupy.Sum(s => s.Wartosc).ToString("C");
                this.btnDrukuj.Enabled = true;
            }
            catch (Exception ex)
            {
                KonsolaBledow.WypiszBladNaTrace("Obliczanie statystyki", ex);
                MessageBox.Show("Wystąpił błąd w funkcji obliczania statystyki." + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(), "Statystyki", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Sits in finally so the cursor is restored after an error too.
                this.Cursor = Cursors.Default;
            }
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            new RptStatystyki().PokazRaport(this.statystyka, this.ParentForm);
        }
    }
}
