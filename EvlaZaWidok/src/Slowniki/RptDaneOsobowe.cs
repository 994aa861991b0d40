/*
 * Builds and previews a one-person personal-data report; the form itself only hosts the report
 * components. The constructor sets up a column manager for the main report's detail section.
 * PokazRaport turns the person into label/value rows, binds them, fills or hides the two address
 * subreports through DodajDaneAdresu, scales the report to the page and opens it in a preview
 * window. The Pole* and RptAdresPole* members look up report fields by name, so those names must
 * match the report definition loaded from resources.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Typy;
using EvlaZa.Model;
using EvlaZa.Widok.Kontrolki;

namespace EvlaZa.Widok.Slowniki
{
    public partial class RptDaneOsobowe : Form
    {
        /// <summary>
        /// Lays out the "Kod" and "Opis" columns inside the main report's detail section.
        /// </summary>
        private MenedzerKolumnRaportu menDetale;

        public RptDaneOsobowe()
        {
            this.InitializeComponent();
            EvlaZa.Widok.Kontrolki.NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);

            // The manager is tied to the detail section and to the "menDetale" field of the report
            // definition.
            this.menDetale = new MenedzerKolumnRaportu(this.rptDaneOs, C1.Win.C1Report.SectionTypeEnum.Detail, this.PoleMenedzerDetale);
            KolumnaRaportu kolumna = new KolumnaWyliczana("Kod", "Kod");
            kolumna.MarginesLewo = 100.0;
            this.menDetale.DodajKolumne(kolumna);
            kolumna = new KolumnaWyliczana("Opis", "Opis");
            kolumna.MarginesLewo = 100.0;
            this.menDetale.DodajKolumne(kolumna);
            // Gives every column the same style: no lines, right-middle alignment and fixed
            // margins, including a left margin of 50.
            foreach (KolumnaRaportu kolumnaDetali in this.menDetale.Kolumny)
            {
                kolumnaDetali.PokazLinie = false;
                kolumnaDetali.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightMiddle;
                kolumnaDetali.MarginesGora = 25.0;
                kolumnaDetali.MarginesLewo = 50.0;
                kolumnaDetali.MarginesPrawo = 25.0;
                kolumnaDetali.MarginesDol = 25.0;
            }
        }

        /// <summary>
        /// Shows the report modelessly, owned by oknoRodzica; the method returns as soon as the
        /// preview window opens.
        /// </summary>
        public void PokazRaport(OsobaKontrolowana osoba, IWin32Window oknoRodzica)
        {
            // One row per filled attribute, in a fixed order. For example, a person with only a
            // surname and a PESEL gives two rows, "Nazwisko:" and then "PESEL:". Null or empty
            // values are left out, so no row has a blank value.
            List<KodOpis> kodOpiss = new List<KodOpis>();
            if (!string.IsNullOrEmpty(osoba.Nazwisko))
                kodOpiss.Add(new KodOpis("Nazwisko:", osoba.Nazwisko));
            if (!string.IsNullOrEmpty(osoba.Imie))
                kodOpiss.Add(new KodOpis("Imię:", osoba.Imie));
            if (!string.IsNullOrEmpty(osoba.PESEL))
                kodOpiss.Add(new KodOpis("PESEL:", osoba.PESEL));
            if (!string.IsNullOrEmpty(osoba.ImionaRodzicow))
                kodOpiss.Add(new KodOpis("Imiona rodziców:", osoba.ImionaRodzicow));
            if (!string.IsNullOrEmpty(osoba.NazwiskoRodowe))
                kodOpiss.Add(new KodOpis("Nazwisko rodowe:", osoba.NazwiskoRodowe));
            // Formatted with the current culture's short date pattern.
            if (osoba.DataUrodzenia.HasValue)
                kodOpiss.Add(new KodOpis("Data urodzenia:", osoba.DataUrodzenia.Value.ToShortDateString()));
            if (osoba.MiejsceUrodzenia != null)
                kodOpiss.Add(new KodOpis("Miejsce urodzenia:", osoba.MiejsceUrodzenia.Nazwa));
            if (osoba.RodzajDokumentuToz != null)
                kodOpiss.Add(new KodOpis("Dokument tożsamości:", osoba.RodzajDokumentuToz.Nazwa));
            if (!string.IsNullOrEmpty(osoba.SeriaINumerDokumentuToz))
                kodOpiss.Add(new KodOpis("Seria i numer dokumentu tożsamości:", osoba.SeriaINumerDokumentuToz));
            if (osoba.RodzajDokumentuToz2 != null)
                kodOpiss.Add(new KodOpis("Drugi dokument tożsamości:", osoba.RodzajDokumentuToz2.Nazwa));
            if (!string.IsNullOrEmpty(osoba.SeriaINumerDokumentuToz2))
                kodOpiss.Add(new KodOpis("Seria i nr drugiego dokumentu tożsamości:", osoba.SeriaINumerDokumentuToz2));

            // The field's current text serves as the format string, and the operator and timestamp
            // fill its placeholders. Once replaced, the text holds no placeholders, so a second
            // call on the same instance keeps the first person's values. Both DataCzasZaloz and
            // DataCzas must be set, because .Value on an empty nullable throws
            // InvalidOperationException.
            PoleOperZalDataCzasZal.Text = string.Format(PoleOperZalDataCzasZal.Text
                , osoba.OperZaloz, osoba.DataCzasZaloz.Value);
            PoleOperDataCzas.Text = string.Format(PoleOperDataCzas.Text
                , osoba.Oper, osoba.DataCzas.Value);

            // The list goes through the BindingSource, which then becomes the report's recordset.
            this.bdsDaneOs.DataSource = kodOpiss;
            this.rptDaneOs.DataSource.Recordset = this.bdsDaneOs;

            // An address that is missing or not filled in hides its subreport field, so the report
            // shows no empty block for it.
            if (osoba.AdresZameldowania != null && osoba.AdresZameldowania.CzyJestWypelniony())
                DodajDaneAdresu("Adres zameldowania", osoba.AdresZameldowania, PolePodraportAdresZameldowania.Subreport);
            else
                PolePodraportAdresZameldowania.Visible = false;

            if (osoba.AdresZamieszkania != null && osoba.AdresZamieszkania.CzyJestWypelniony())
                DodajDaneAdresu("Adres zamieszkania", osoba.AdresZamieszkania, PolePodraportAdresZamieszkania.Subreport);
            else
                PolePodraportAdresZamieszkania.Visible = false;


            // Runs after all data and visibility are set, so the width adjustment sees the final
            // report.
            new SkalowanieRaportow().DostusujSzerokoscDoStrony(this.rptDaneOs);

            FrmPodgladWydruku frmPodgladWydruku = new FrmPodgladWydruku();
            frmPodgladWydruku.Text += " - Dane osobowe przetwarzane w systemie dotyczące wybranej osoby";
            frmPodgladWydruku.Raport = this.rptDaneOs;
            frmPodgladWydruku.Show(oknoRodzica);
        }


        /// <summary>
        /// Fills the subreport rptAdres with its own column manager, rows and title. It mirrors the
        /// constructor's column setup, but uses the subreport's "menDetaleAdres" field.
        /// </summary>
        private void DodajDaneAdresu(string nazwaAdresu, Adres adres, C1.Win.C1Report.C1Report rptAdres)
        {
            MenedzerKolumnRaportu kolumnRaportu 
                = new MenedzerKolumnRaportu(rptAdres, C1.Win.C1Report.SectionTypeEnum.Detail,
                this.RptAdresPoleMenedzerDetale(rptAdres));
            KolumnaRaportu kolumna = new KolumnaWyliczana("Kod", "Kod");
            kolumna.MarginesLewo = 100.0;
            kolumnRaportu.DodajKolumne(kolumna);
            kolumna = new KolumnaWyliczana("Opis", "Opis");
            kolumna.MarginesLewo = 100.0;
            kolumnRaportu.DodajKolumne(kolumna);
            foreach (KolumnaRaportu kolumnaDetali in kolumnRaportu.Kolumny)
            {
                kolumnaDetali.PokazLinie = false;
                kolumnaDetali.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightMiddle;
                kolumnaDetali.MarginesGora = 25.0;
                kolumnaDetali.MarginesLewo = 50.0;
                kolumnaDetali.MarginesPrawo = 25.0;
                kolumnaDetali.MarginesDol = 25.0;
            }

            // Address rows follow the same skip-if-empty rule as the person rows. Miejscowosc and
            // Poczta are only checked for null, not for an empty name.
            List<KodOpis> kodOpiss = new List<KodOpis>();
            if (!string.IsNullOrEmpty(adres.Ulica))
                kodOpiss.Add(new KodOpis("Ulica:", adres.Ulica));
            if (!string.IsNullOrEmpty(adres.NrDomu))
                kodOpiss.Add(new KodOpis("Nr domu:", adres.NrDomu));
            if (!string.IsNullOrEmpty(adres.NrLokalu))
                kodOpiss.Add(new KodOpis("Nr lokalu:", adres.NrLokalu));
            if (!string.IsNullOrEmpty(adres.KodPocztowy))
                kodOpiss.Add(new KodOpis("Kod pocztowy:", adres.KodPocztowy));
            if (adres.Miejscowosc != null)
                kodOpiss.Add(new KodOpis("Miejscowość:", adres.Miejscowosc.Nazwa));
            if (adres.Poczta != null)
                kodOpiss.Add(new KodOpis("Poczta:", adres.Poczta.Nazwa));

            // A new BindingSource is created for each call, so the two subreports do not share a
            // data source.
            BindingSource bdsDaneAdresu = new BindingSource();
            bdsDaneAdresu.DataSource = kodOpiss;

            // The title field gets the caption passed in, such as "Adres zamieszkania".
            this.RptAdresPoleTytulAdresu(rptAdres).Text = nazwaAdresu;
            rptAdres.DataSource.Recordset = bdsDaneAdresu;
            // Storing the manager in Tag keeps it reachable from the subreport after this method
            // returns.
            rptAdres.Tag = kolumnRaportu;
        }

        /// <summary>
        /// Fetched by name on each access, so the field must exist in the loaded definition.
        /// </summary>
        private C1.Win.C1Report.Field PoleMenedzerDetale
        {
            get { return rptDaneOs.Fields["menDetale"]; }
        }

        private C1.Win.C1Report.Field PoleOperZalDataCzasZal 
        { 
            get { return rptDaneOs.Fields["lblOperZalDataCzasZal"]; } 
        }

        private C1.Win.C1Report.Field PoleOperDataCzas
        {
            get { return rptDaneOs.Fields["lblOperDataCzas"]; }
        }

        private C1.Win.C1Report.Field PolePodraportAdresZameldowania
        {
            get { return rptDaneOs.Fields["rptAdresZameldowania"]; }
        }

        private C1.Win.C1Report.Field PolePodraportAdresZamieszkania
        {
            get { return rptDaneOs.Fields["rptAdresZamieszkania"]; }
        }

        /// <summary>
        /// Takes the subreport as a parameter, because both address subreports share the same field
        /// names.
        /// </summary>
        private C1.Win.C1Report.Field RptAdresPoleTytulAdresu(C1.Win.C1Report.C1Report rptAdres)
        {
            return rptAdres.Fields["lblTytulAdresu"];
        }

        private C1.Win.C1Report.Field RptAdresPoleMenedzerDetale(C1.Win.C1Report.C1Report rptAdres)
        {
            return rptAdres.Fields["menDetaleAdres"];
        }
    }
}
