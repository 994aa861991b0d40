/*
 * Holds a report definition for printing grouped case statistics; the form itself serves only as
 * the report's container. The constructor attaches two column managers to named fields of the
 * report, one for the page header captions and one for the detail rows. PokazRaport fills the
 * criteria and summary fields from a computed statistic, binds its group rows through the binding
 * source and opens a print preview. The field accessors at the end look fields up by name, so they
 * work only after InitializeComponent has loaded the definition.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Report;
using EvlaZa.Model;
using EvlaZa.Widok.Model;
using Infra.Formy;

using System.Drawing;
using EvlaZa.Widok.Kontrolki;


namespace EvlaZa.Widok.Statystyki
{
    public partial class RptStatystyki : Form
    {

        /// <summary>
        /// Column managers for the header captions and the detail rows; the header manager's
        /// columns are also restyled when a report section starts.
        /// </summary>
        MenedzerKolumnRaportu menNaglowki;
        MenedzerKolumnRaportu menDetale;
        /// <summary>
        /// Direct references to the weight and value detail columns, configured below like the
        /// other detail columns.
        /// </summary>
        KolumnaRaportu kolDetaleWaga, kolDetaleWartosc;

        public RptStatystyki()
        {
            InitializeComponent();

            EvlaZa.Widok.Kontrolki.NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);

            // This must run after InitializeComponent, because the field accessor reads from the
            // definition it loads. The header columns get fixed captions in the page header
            // section.
            this.menNaglowki = new MenedzerKolumnRaportu(this.rptStatystyka, SectionTypeEnum.PageHeader, PoleMenedzerNaglowekGrupy);
            {
                KolumnaStala kol = new KolumnaStala("nagNazwa", "Nazwa");
                kol.Wyrownanie = FieldAlignEnum.LeftTop;
                kol.MarginesGora = 25; kol.MarginesLewo = 100; kol.MarginesPrawo = 100;
                // Column widths are 40, 20, 20 and 20, summing to 100. The detail columns below
                // repeat the same widths and margins, so each header sits over its data column.
                kol.StylKolumny.Width = 40;
                menNaglowki.DodajKolumne(kol);
                kol = new KolumnaStala("nagIlosc", "Ilość");
                kol.Wyrownanie = FieldAlignEnum.RightTop;
                kol.MarginesGora = 25; kol.MarginesLewo = 100; kol.MarginesPrawo = 100;
                kol.StylKolumny.Width = 20;
                menNaglowki.DodajKolumne(kol);
                kol = new KolumnaStala("nagWaga", "Waga");
                kol.Wyrownanie = FieldAlignEnum.RightTop;
                kol.MarginesGora = 25; kol.MarginesLewo = 100; kol.MarginesPrawo = 100;
                kol.StylKolumny.Width = 20;
                menNaglowki.DodajKolumne(kol);
                kol = new KolumnaStala("nagWartosc", "Wartość");
                kol.Wyrownanie = FieldAlignEnum.RightTop;
                kol.MarginesGora = 25; kol.MarginesLewo = 100; kol.MarginesPrawo = 100;
                kol.StylKolumny.Width = 20;
                menNaglowki.DodajKolumne(kol);
            }
            this.menDetale = new MenedzerKolumnRaportu(this.rptStatystyka, SectionTypeEnum.Detail, PoleMenedzerDetale);
            {
                RaportStatystykKolumna kol = new RaportStatystykKolumna("detNazwa", "Nazwa");
                kol.Wyrownanie = FieldAlignEnum.LeftTop;
                kol.MarginesGora = 25; kol.MarginesLewo = 100; kol.MarginesPrawo = 100;
                kol.StylKolumny.Width = 40;
                this.menDetale.DodajKolumne(kol);
                kol = new RaportStatystykKolumna("detIlosc", "Ilosc");
                kol.Wyrownanie = FieldAlignEnum.RightTop;
                kol.MarginesGora = 25; kol.MarginesLewo = 100; kol.MarginesPrawo = 100;
                kol.StylKolumny.Width = 20;
                this.menDetale.DodajKolumne(kol);
                this.kolDetaleWaga = new RaportStatystykKolumna("detWaga", "Waga");
                this.kolDetaleWaga.Wyrownanie = FieldAlignEnum.RightTop;
                this.kolDetaleWaga.MarginesGora = 25; this.kolDetaleWaga.MarginesLewo = 100; this.kolDetaleWaga.MarginesPrawo = 100;
                this.kolDetaleWaga.StylKolumny.Width = 20;
                this.menDetale.DodajKolumne(this.kolDetaleWaga);
                this.kolDetaleWartosc = new RaportStatystykKolumna("detWartosc", "Wartosc");
                this.kolDetaleWartosc.Wyrownanie = FieldAlignEnum.RightTop;
                this.kolDetaleWartosc.MarginesGora = 25; kolDetaleWartosc.MarginesLewo = 100; kolDetaleWartosc.MarginesPrawo = 100;
                this.kolDetaleWartosc.StylKolumny.Width = 20;
                this.menDetale.DodajKolumne(this.kolDetaleWartosc);
            }
        }

        /// <summary>
        /// Fills the report from one computed statistic and opens a preview owned by the given
        /// window. It returns once the preview is shown, without waiting for it to close.
        /// </summary>
        public void PokazRaport(WyliczonaStatystyka statystyka, IWin32Window oknoRodzica)
        {
            FiltrSpraw filtr = statystyka.ZastosowanyFiltr;
            string kryteria;
            string okresOd, okresDo; //okres czasu w którym analizowano sprawy
            // A missing bound prints as an open range. For example, no start date with an end date
            // gives 'od dnia (brak ograniczenia) do dnia' followed by that date.
            if (filtr.DataSprawyOd.HasValue)
                okresOd = filtr.DataSprawyOd.Value.ToShortDateString();
            else
                okresOd = "(brak ograniczenia)";
            if (filtr.DataSprawyDo.HasValue)
                okresDo = filtr.DataSprawyDo.Value.ToShortDateString();
            else
                okresDo = "(brak ograniczenia)";
            string dodInfo = "";
            // The extra criteria line appears only when that filter value is non-empty.
            if (!string.IsNullOrEmpty(filtr.SpolecznaEvlaZa))
                dodInfo = Environment.NewLine + "Sprawy związane z Społeczną Strażą Rybacką: " + filtr.SpolecznaEvlaZa;
            kryteria = "Kryteria obliczenia: od dnia " + okresOd + " do dnia " + okresDo + dodInfo;

            PoleKryteria.Text = kryteria;
            // The lines about fines outside the chosen period are added only when their counts are
            // non-zero. Amounts use the current culture's currency format, and the fish weight
            // format gives three decimals with a kg suffix, e.g. 2.5 prints as 2.500 kg.
            this.PoleStatystykaDaneOgole.Text = "Liczba spraw łącznie: " + statystyka.LiczbaSprawLaczenie.ToString()
                + Environment.NewLine + "Nałożono " + statystyka.StatystykaMandatVELRIVIK.Ilosc + " mandatów karnych na kwotę " + statystyka.StatystykaMandatVELRIVIK.Wartosc.ToString("C")
                + Environment.NewLine
                + ((statystyka.IloscMandatowZeSprawamiOkresMandtowPozaOkresSpraw.Ilosc == 0) ? ""
                    : ("W wybranym okresie " + statystyka.IloscMandatowZeSprawamiOkresMandtowPozaOkresSpraw.Ilosc
                    + " mandat(ów) na kwotę " + statystyka.IloscMandatowZeSprawamiOkresMandtowPozaOkresSpraw.Wartosc.ToString("C")
                    + " dotyczy spraw z okresu wcześniejszego niż wybrano do statystyk" + Environment.NewLine))
                + ((statystyka.IloscSprawZMandatamiOkresSprawPozaOkresMandat == 0) ? ""
                    : ("W wybranym okresie " + statystyka.IloscSprawZMandatamiOkresSprawPozaOkresMandat
                    + " spraw(a) ma zarejestrowany mandat wystawiony po zadanym okresie do statystyk" + Environment.NewLine))
                + "Zatrzymano " + statystyka.IloscSprzetu.ToString() + " przedmiotów służących do nielegalnego połowu ryb" + Environment.NewLine
                + "Ujawniono nielegalnie złowione ryby: " + statystyka.StatystykaRyba.Ilosc + " sztuk, " + statystyka.StatystykaRyba.Waga.ToString("0.000 'kg'") + ", wartość: " + statystyka.StatystykaRyba.Wartosc.ToString("C");

            // The group statistics reach the report through the binding source, which becomes the
            // report's recordset.
            this.bdsStatystyki.DataSource = statystyka.StatystykiGrupy;


            rptStatystyka.DataSource.Recordset = this.bdsStatystyki;

            Kontrolki.FrmPodgladWydruku fr = new EvlaZa.Widok.Kontrolki.FrmPodgladWydruku();
            fr.Text += " - Statystyczne zestawienie zdarzeń";
            fr.Raport = this.rptStatystyka;
            fr.Show(oknoRodzica);
        }

        /// <summary>
        /// Bolds the header columns when the report header section starts; columns already bold
        /// keep their font.
        /// </summary>
        private void rptStatystyka_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Header)
            {
                foreach (KolumnaRaportu kol in menNaglowki.Kolumny)
                {
                    // Checking Bold first means each column's font is replaced at most once, even
                    // when the section starts again on later renders.
                    if (!kol.Czcionka.Bold) kol.Czcionka = new Font(kol.Czcionka, FontStyle.Bold);
                }
            }
        }
        /// <summary>
        /// Each accessor looks its field up by name in the report definition on every call, so
        /// these names must match fields defined there.
        /// </summary>
        private Field PoleKryteria { get { return rptStatystyka.Fields["lblKryteria"]; } }
        private Field PoleStatystykaDaneOgole { get { return rptStatystyka.Fields["lblStatystykiOgolne"]; } }
        private Field PoleMenedzerNaglowekGrupy { get { return rptStatystyka.Fields["menNaglowkiGrupy"]; } }
        private Field PoleMenedzerDetale { get { return rptStatystyka.Fields["menDetale"]; } }
    }
}
