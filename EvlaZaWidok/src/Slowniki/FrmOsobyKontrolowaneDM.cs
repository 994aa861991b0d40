/*
 * Shows one OsobaKontrolowana in a dialog and, unless in preview, lets the user edit it. The
 * caller sets DaneWprowadzone and TrybPodgladu before showing the form. Load settles the mode, and
 * UstawTryb copies the model into the controls and fills the lists; Edytuj later reruns UstawTryb
 * in edit mode. OK copies the controls back through the static helpers Tekst and Wybrana, which
 * the nested KontrolkiAdresu also uses for one address, and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvlaZa.Model;
using EvlaZa.Logika;
using EvlaZa.Widok.Kontrolki;
using Infra.Formy;

namespace EvlaZa.Widok.Slowniki
{
    /// <summary>
    /// The data of a controlled person. In preview mode everything is read-only; Edytuj leaves it
    /// for editing, and OK writes the controls into DaneWprowadzone (a new person when it was null).
    /// </summary>
    public partial class FrmOsobyKontrolowaneDM : Form
    {
        /// <summary>
        /// Source of the dictionaries of places and identity document kinds; it is asked only when
        /// the form is not in preview.
        /// </summary>
        private KontrolerSlownikow kontroler;

        public FrmOsobyKontrolowaneDM()
        {
            this.InitializeComponent();
            NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);

            this.kontroler = new KontrolerSlownikow();
            InfraFormExtender.ExtendButtons(this);
        }

        /// <summary>
        /// Both input and result: null on entry means adding, and after OK it holds the edited
        /// object, which is the caller's own instance when one was given, or a new one.
        /// </summary>
        public OsobaKontrolowana DaneWprowadzone { get; set; }

        /// <summary>
        /// Read once in Load, which turns it off when there is no person to preview.
        /// </summary>
        public bool TrybPodgladu { get; set; }

        private void FrmOsobyKontrolowaneDM_Load(object sender, EventArgs e)
        {
            // Only a saved person can be edited from preview or printed.
            this.TrybPodgladu = this.TrybPodgladu && this.DaneWprowadzone != null;
            this.btnDrukuj.Visible = this.DaneWprowadzone != null;
            // The mode word is appended to the designer's title; e.g. an existing person with
            // TrybPodgladu true gets "podgląd", which btnEdytuj_Click later replaces with
            // "modyfikacja".
            this.Text += this.DaneWprowadzone == null ? "dodawanie" : this.TrybPodgladu ? "podgląd" : "modyfikacja";
            this.UstawTryb();
        }

        /// <summary>
        /// Preview shows only the person's own places and document kind; editing offers the active
        /// ones from the dictionaries as well.
        /// </summary>
        private void UstawTryb()
        {
            OsobaKontrolowana osoba = this.DaneWprowadzone ?? new OsobaKontrolowana();
            // The same place array also feeds both address controls below.
            Miejscowosc[] miejscowosci = this.TrybPodgladu ? new Miejscowosc[0] : this.kontroler.DajMiejscowosci(true);
            RodzajDokumentuTozsamosci[] rodzaje = this.TrybPodgladu ? new RodzajDokumentuTozsamosci[0] : this.kontroler.DajRodzajeDokumentuTozsamosci(true, true);

            this.txtNazwisko.Text = osoba.Nazwisko;
            this.txtImie.Text = osoba.Imie;
            this.txtPesel.Text = osoba.PESEL;
            this.txtImionaRodzicow.Text = osoba.ImionaRodzicow;
            this.txtNazwiskoRodowe.Text = osoba.NazwiskoRodowe;
            // The empty state comes from the model first; Value is written only when there is a
            // date to write.
            this.ideDataUrodzenia.ValueIsDbNull = !osoba.DataUrodzenia.HasValue;
            if (osoba.DataUrodzenia.HasValue)
            {
                this.ideDataUrodzenia.Value = osoba.DataUrodzenia.Value;
            }
            WypelnijListe(this.cmbMiejsceUrodzenia, miejscowosci, m => m.Nazwa, osoba.MiejsceUrodzenia);
            WypelnijListe(this.cmbRodzajDokumentu, rodzaje, r => r.Nazwa, osoba.RodzajDokumentuToz);
            this.txtNumerDokumentu.Text = osoba.SeriaINumerDokumentuToz;
            this.adresZameldowania.Pokaz(osoba.AdresZameldowania ?? new Adres(), miejscowosci);
            this.adresZamieszkania.Pokaz(osoba.AdresZamieszkania ?? new Adres(), miejscowosci);

            // Runs after the controls are filled; the date editor is switched through Enabled
            // instead, and exactly one of Edytuj and OK is shown.
            NarzedziaKontrolek.WszystkieKontrolkiReadOnly(this.pnlDane, this.TrybPodgladu);
            this.ideDataUrodzenia.Enabled = !this.TrybPodgladu;
            this.btnEdytuj.Visible = this.TrybPodgladu;
            this.btnOK.Visible = !this.TrybPodgladu;
        }

        /// <summary>
        /// Fills a list with an empty choice and the given items; the selected item is added when
        /// the items do not hold it (e.g. a place no longer active).
        /// </summary>
        internal static void WypelnijListe<T>(ComboBox lista, IEnumerable<T> pozycje, Func<T, string> opis, T wybrana) where T : class
        {
            // The first item carries null with an empty text, so the user can clear the choice and
            // Wybrana then returns null.
            List<DaneOpis<T>> elementy = new List<DaneOpis<T>> { new DaneOpis<T>(null, "") };
            elementy.AddRange(pozycje.Select(p => new DaneOpis<T>(p, opis(p))));
            // Contains compares with T's default equality; e.g. in preview pozycje is empty, so a
            // person's place P gives the list [empty, P] with P selected.
            if (wybrana != null && !pozycje.Contains(wybrana))
            {
                elementy.Add(new DaneOpis<T>(wybrana, opis(wybrana)));
            }
            lista.Items.Clear();
            lista.Items.AddRange(elementy.ToArray());
            // First always finds an item: a null wybrana matches the empty first item, and any
            // other is among pozycje or was just appended.
            lista.SelectedItem = elementy.First(p => Equals(p.Dane, wybrana));
        }

        /// <summary>
        /// Expects a list filled by WypelnijListe, which always leaves an item selected; with no
        /// selection the cast yields null and reading Dane throws.
        /// </summary>
        internal static T Wybrana<T>(ComboBox lista)
        {
            return ((DaneOpis<T>)lista.SelectedItem).Dane;
        }

        /// <summary>
        /// An empty box gives null, as an unset field of the model.
        /// </summary>
        internal static string Tekst(TextBox pole)
        {
            // Trims both ends; e.g. "  " gives null and " Kowal " gives "Kowal".
            return pole.Text.Trim().Length == 0 ? null : pole.Text.Trim();
        }

        private void btnEdytuj_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaving preview reruns UstawTryb, which reloads the lists with the active
                // dictionary entries and unlocks the controls.
                this.TrybPodgladu = false;
                this.Text = this.Text.Replace("podgląd", "modyfikacja");
                this.UstawTryb();
            }
            catch (Exception ex)
            {
                Infra.Standardy.KonsolaBledow.WypiszBladNaTrace("Edycja danych osoby", ex);
                MessageBox.Show("Wystąpił błąd w funkcji edycji danych osoby." + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(), "Dane osoby", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            // Prints DaneWprowadzone as saved, not what the controls show.
            new RptDaneOsobowe().PokazRaport(this.DaneWprowadzone, this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is written to the model unless validation passes.
            if (InfraFormExtender.Validate(this))
            {
                // An existing person is updated in place, so the caller's reference sees the
                // changes; otherwise a new object is made.
                OsobaKontrolowana osoba = this.DaneWprowadzone ?? new OsobaKontrolowana();
                osoba.Nazwisko = Tekst(this.txtNazwisko);
                osoba.Imie = Tekst(this.txtImie);
                osoba.PESEL = Tekst(this.txtPesel);
                osoba.ImionaRodzicow = Tekst(this.txtImionaRodzicow);
                osoba.NazwiskoRodowe = Tekst(this.txtNazwiskoRodowe);
                osoba.DataUrodzenia = this.ideDataUrodzenia.ValueIsDbNull ? (DateTime?)null : this.ideDataUrodzenia.Value.Date;
                osoba.MiejsceUrodzenia = Wybrana<Miejscowosc>(this.cmbMiejsceUrodzenia);
                osoba.RodzajDokumentuToz = Wybrana<RodzajDokumentuTozsamosci>(this.cmbRodzajDokumentu);
                osoba.SeriaINumerDokumentuToz = Tekst(this.txtNumerDokumentu);
                // Zapisz fills the person's existing address (or a new one) and gives null when it
                // stays empty, which removes the address from the person.
                osoba.AdresZameldowania = this.adresZameldowania.Zapisz(osoba.AdresZameldowania ?? new Adres());
                osoba.AdresZamieszkania = this.adresZamieszkania.Zapisz(osoba.AdresZamieszkania ?? new Adres());
                this.DaneWprowadzone = osoba;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The controls of one address.
        /// </summary>
        private class KontrolkiAdresu
        {
            public readonly InfraTextBox Ulica = new InfraTextBox { _PowiekszajPierwszaLitere = true, MaxLength = 200 };
            public readonly InfraTextBox NrDomu = new InfraTextBox { MaxLength = 20 };
            public readonly InfraTextBox NrLokalu = new InfraTextBox { MaxLength = 20 };
            public readonly InfraTextBox KodPocztowy = new InfraTextBox { MaxLength = 6 };
            public readonly InfraC1Combo Miejscowosc = new InfraC1Combo();
            public readonly InfraC1Combo Poczta = new InfraC1Combo();

            /// <summary>
            /// Both lists take the same places; a saved place missing from them is appended by
            /// WypelnijListe, as for the person's own fields.
            /// </summary>
            public void Pokaz(Adres adres, Miejscowosc[] miejscowosci)
            {
                this.Ulica.Text = adres.Ulica;
                this.NrDomu.Text = adres.NrDomu;
                this.NrLokalu.Text = adres.NrLokalu;
                this.KodPocztowy.Text = adres.KodPocztowy;
                WypelnijListe(this.Miejscowosc, miejscowosci, m => m.Nazwa, adres.Miejscowosc);
                WypelnijListe(this.Poczta, miejscowosci, m => m.Nazwa, adres.Poczta);
            }

            /// <summary>
            /// Null when nothing of the address is filled in.
            /// </summary>
            public Adres Zapisz(Adres adres)
            {
                adres.Ulica = Tekst(this.Ulica);
                adres.NrDomu = Tekst(this.NrDomu);
                adres.NrLokalu = Tekst(this.NrLokalu);
                adres.KodPocztowy = Tekst(this.KodPocztowy);
                adres.Miejscowosc = Wybrana<Miejscowosc>(this.Miejscowosc);
                adres.Poczta = Wybrana<Miejscowosc>(this.Poczta);
                return adres.CzyJestWypelniony() ? adres : null;
            }
        }
    }
}
