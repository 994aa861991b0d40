/*
 * Builds a two-column C1Report listing of cases and opens it in a preview window. The constructor
 * loads the report, applies the configured font and registers two computed detail columns, Kod and
 * Opis, on the report's menDetale field through MenedzerKolumnRaportu. PokazRaport turns each
 * Sprawa into label and value rows, binds them through bdsWydrukSpraw as the report's recordset,
 * scales the report to the page width and hands it to FrmPodgladWydruku.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Typy;
using EvlaZa.Model;
using EvlaZa.Widok.Kontrolki;

namespace EvlaZa.Widok.Kartoteki
{
    public partial class RptWydrukSpraw : Form
    {
        private MenedzerKolumnRaportu menDetale;

        /// <summary>
        /// The form is never shown; it only holds rptWydrukSpraw and its data source.
        /// </summary>
        public RptWydrukSpraw()
        {
            this.InitializeComponent();
            EvlaZa.Widok.Kontrolki.NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);

            // Must follow InitializeComponent, because rptWydrukSpraw and its loaded definition
            // supply both the Detail section and the menDetale field read by PoleMenedzerDetale.
            this.menDetale = new MenedzerKolumnRaportu(this.rptWydrukSpraw, C1.Win.C1Report.SectionTypeEnum.Detail, this.PoleMenedzerDetale);
            KolumnaRaportu kolumna = new KolumnaWyliczana("Kod", "Kod");
            // Only the Kod column gets a set width; Opis is added without one.
            kolumna.StylKolumny.Width = 25;
            this.menDetale.DodajKolumne(kolumna);
            this.menDetale.DodajKolumne(new KolumnaWyliczana("Opis", "Opis"));
            // Runs after both columns are added, so the same alignment and margins apply to each
            // of them.
            foreach (KolumnaRaportu kolumnaDetali in this.menDetale.Kolumny)
            {
                kolumnaDetali.PokazLinie = false;
                kolumnaDetali.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.LeftTop;
                kolumnaDetali.MarginesGora = 25.0;
                kolumnaDetali.MarginesLewo = 50.0;
                kolumnaDetali.MarginesPrawo = 25.0;
                kolumnaDetali.MarginesDol = 25.0;
            }
        }

        /// <summary>
        /// One block of rows per case, in the order given, each ending with an empty row.
        /// </summary>
        public void PokazRaport(Sprawa[] sprawy, string tytul, IWin32Window okno)
        {
            // Each case adds sixteen rows, so three cases give 48 rows. An empty array adds no
            // rows, and the preview still opens, empty.
            List<KodOpis> kodOpiss = new List<KodOpis>();
            foreach (Sprawa sprawa in sprawy)
            {
                kodOpiss.Add(new KodOpis("Numer sprawy:", sprawa.Numer));
                kodOpiss.Add(new KodOpis("Data:", sprawa.DataTXT));
                kodOpiss.Add(new KodOpis("Rodzaj:", sprawa.RodzajSprawyTXT));
                kodOpiss.Add(new KodOpis("Miejscowość:", sprawa.MiejscowoscTXT));
                kodOpiss.Add(new KodOpis("Zbiornik wodny:", sprawa.ZbiornikWodnyTXT));
                kodOpiss.Add(new KodOpis("Osoba kontrolowana:", sprawa.SprawcaTXT));
                kodOpiss.Add(new KodOpis("Sposób załatwienia:", sprawa.SposobZalatwieniaTXT));
                kodOpiss.Add(new KodOpis("Skierowano:", sprawa.SkierowaniaSprawyTXT));
                kodOpiss.Add(new KodOpis("Opis:", sprawa.Opis));
                kodOpiss.Add(new KodOpis("Zakwestionowane ryby:", sprawa.ZakwestionowaneRybyTXT));
                kodOpiss.Add(new KodOpis("Zakwestionowany sprzęt:", sprawa.ZakwestionowanySprzetTXT));
                kodOpiss.Add(new KodOpis("Zakwestionowano inne:", sprawa.ZakwestionowanoInneTXT));
                kodOpiss.Add(new KodOpis("Mandaty:", sprawa.MandatyTXT));
                kodOpiss.Add(new KodOpis("Świadkowie VELRIVIK:", sprawa.StraznicyTXT));
                kodOpiss.Add(new KodOpis("Świadkowie inni:", sprawa.SwiadkowieInniTXT));
                kodOpiss.Add(new KodOpis("", ""));
            }

            this.PoleTytul.Text = tytul;
            // The list is wrapped by the BindingSource, which then becomes the report's recordset.
            this.bdsWydrukSpraw.DataSource = kodOpiss;
            this.rptWydrukSpraw.DataSource.Recordset = this.bdsWydrukSpraw;
            new SkalowanieRaportow().DostusujSzerokoscDoStrony(this.rptWydrukSpraw);

            // Every call makes a new preview form, but all of them show this form's single
            // rptWydrukSpraw.
            FrmPodgladWydruku frmPodgladWydruku = new FrmPodgladWydruku();
            frmPodgladWydruku.Text += " - " + tytul;
            frmPodgladWydruku.Raport = this.rptWydrukSpraw;
            // Show with an owner returns at once; the preview works on rptWydrukSpraw, so this
            // form must outlive it.
            frmPodgladWydruku.Show(okno);
        }

        /// <summary>
        /// These names must match the fields in the report definition loaded from resources.
        /// </summary>
        private C1.Win.C1Report.Field PoleMenedzerDetale
        {
            get { return rptWydrukSpraw.Fields["menDetale"]; }
        }

        /// <summary>
        /// Read in PokazRaport to put the title into the report on each call.
        /// </summary>
        private C1.Win.C1Report.Field PoleTytul
        {
            get { return rptWydrukSpraw.Fields["lblTytul"]; }
        }
    }
}
