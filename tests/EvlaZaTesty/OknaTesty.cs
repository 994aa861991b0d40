/*
 * Drives the application's real forms in tests by showing each one modally and calling its private
 * click handlers through reflection, on data from the shared DaneSpraw fixture. Pokaz runs a
 * test's steps once the form is shown. Meanwhile a 50 ms timer hands each new modal window (dialog
 * or message box) to the next handler in a queue and cancels any window it was not told to expect.
 * Pole and Kliknij look up private fields and handlers by name, so renaming a control or handler
 * breaks these tests at run time, not at compile time. Printouts are checked by reading the text
 * box of the newest open preview form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvlaZa.DostepDoDanych;
using EvlaZa.Logika;
using EvlaZa.Model;
using EvlaZa.Widok;
using EvlaZa.Widok.Kartoteki;
using EvlaZa.Widok.Kontrolki;
using EvlaZa.Widok.Slowniki;
using EvlaZa.Widok.Statystyki;
using Infra.Formy;
using Xunit;

namespace EvlaZaTesty
{
    /// <summary>
    /// Okna: dane osoby, wydruki, statystyki, spójność danych, strażnicy; przez ich własne
    /// procedury obsługi, na danych DaneSpraw.
    /// </summary>
    public class OknaTesty : IClassFixture<DaneSpraw>
    {
        /// <summary>
        /// Shared fixture; xUnit builds a new test class instance per test, so the constructor
        /// reconfigures it before every test.
        /// </summary>
        private readonly DaneSpraw d;
        /// <summary>
        /// Reloads the records the tests open and reads back the state they assert on afterwards.
        /// </summary>
        private readonly KontrolerSlownikow kontroler = new KontrolerSlownikow();

        public OknaTesty(DaneSpraw dane)
        {
            d = dane;
            d.UstawKonfiguracje();
            // Installs the class factory on the shared singleton before any form touches the
            // database.
            FabrykaBazyDanych.Instancja.UstawFabryke(new FabrykaKlas());
        }

        /// <summary>
        /// Looks up the private instance field by exact name; a wrong name makes GetField return
        /// null and the call throw, and a wrong T throws InvalidCastException.
        /// </summary>
        internal static T Pole<T>(object okno, string nazwa)
        {
            return (T)okno.GetType().GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(okno);
        }

        static void Kliknij(object okno, string procedura)
        {
            // Invokes the handler with a null sender and EventArgs.Empty, so a handler that reads
            // its sender would fail here.
            okno.GetType().GetMethod(procedura, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(okno, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Tytuł i teksty okna komunikatu (MessageBox Mono jest formą, tekst trzyma w polu).
        /// </summary>
        static string Tekst(Form okno)
        {
            // Joins the caption with the value of every private string field, so assertions use
            // Contains rather than exact text; null fields join as empty strings.
            return okno.Text + ": " + string.Join(" ", okno.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(p => p.FieldType == typeof(string)).Select(p => p.GetValue(okno)));
        }

        static Action<Form> Odpowiedz(DialogResult odpowiedz, Action<string> tekst = null)
        {
            // Optionally records the window's text, then sets DialogResult, which closes a modal
            // form and becomes what its ShowDialog returns.
            return okno => { tekst?.Invoke(Tekst(okno)); okno.DialogResult = odpowiedz; };
        }

        /// <summary>
        /// Pokazuje okno modalnie, na Shown wykonuje kroki i zamyka je, jeśli nadal otwarte. Okna
        /// otwierane w tym czasie (dialogi, komunikaty) trafiają po kolei do obsługi; nieoczekiwane
        /// zostają zamknięte i test zawodzi z ich tekstem.
        /// </summary>
        static DialogResult Pokaz(Form okno, Action kroki, params Action<Form>[] obsluga)
        {
            // Handlers are consumed in the order windows appear, so their order must match the
            // order in which the steps open dialogs.
            var kolejka = new Queue<Action<Form>>(obsluga);
            // Windows already seen are skipped on later ticks, so each is handled once even if it
            // is still open at the next tick.
            var znane = new HashSet<Form> { okno };
            var nieoczekiwane = new List<string>();
            Exception blad = null;
            // This Windows Forms timer ticks on the UI thread's message loop, which keeps running
            // inside nested ShowDialog calls, so handlers run while a step is blocked on a dialog.
            using (var zegar = new Timer { Interval = 50 })
            {
                zegar.Tick += (s, e) =>
                {
                    // Takes the most recently opened modal form that has not been seen yet.
                    Form inne = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !znane.Contains(f));
                    if (inne != null)
                    {
                        znane.Add(inne);
                        if (kolejka.Count > 0)
                            kolejka.Dequeue()(inne);
                        else
                        {
                            nieoczekiwane.Add(Tekst(inne));
                            // Cancelling unblocks the step that opened it; the failure is reported
                            // only after the main window has closed.
                            inne.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                okno.Shown += (s, e) =>
                {
                    // The exception is stored so the form can still be closed; it is rethrown
                    // after ShowDialog returns.
                    try { kroki(); }
                    catch (Exception ex) { blad = ex; }
                    // Closes only if the steps left no result, e.g. a successful OK handler
                    // already set DialogResult.
                    if (okno.DialogResult == DialogResult.None)
                        okno.Close();
                };
                zegar.Start();
                // Blocks until the form closes; the steps and all queued handlers run inside this
                // call.
                DialogResult wynik = okno.ShowDialog();
                if (blad != null)
                    throw new Exception("Błąd w krokach testu", blad);
                // Unexpected windows fail the test even when every step succeeded.
                Assert.Empty(nieoczekiwane);
                return wynik;
            }
        }

        /// <summary>
        /// Takes the newest preview and reads its caption plus its single text box (Single throws
        /// on none or several). It then closes the preview so a later lookup does not find it
        /// again.
        /// </summary>
        static string TekstPodgladu()
        {
            FrmPodgladWydruku podglad = Application.OpenForms.OfType<FrmPodgladWydruku>().Last();
            string tekst = podglad.Text + Environment.NewLine + podglad.Controls.OfType<TextBox>().Single().Text;
            podglad.Close();
            return tekst;
        }

        [Fact]
        public void OsobaZPodgladuPoEdycjiWracaZmienionaIDrukujeSie()
        {
            var okno = new FrmOsobyKontrolowaneDM { DaneWprowadzone = kontroler.DajOsobeKontrolowana(d.Kowalski.Id), TrybPodgladu = true };
            bool podgladTylkoDoOdczytu = false;
            string wydruk = null, komunikat = null;
            DialogResult wynik = Pokaz(okno, () =>
            {
                // Recorded before editing to prove that preview mode makes the fields read-only.
                podgladTylkoDoOdczytu = Pole<InfraTextBox>(okno, "txtNazwisko").ReadOnly;
                Kliknij(okno, "btnDrukuj_Click");
                wydruk = TekstPodgladu();
                Kliknij(okno, "btnEdytuj_Click");
                Assert.False(Pole<InfraTextBox>(okno, "txtNazwisko").ReadOnly);
                // A blank surname must be rejected: OK shows a message, answered by the handler
                // given to Pokaz, and leaves DialogResult at None, so the form stays open.
                Pole<InfraTextBox>(okno, "txtNazwisko").Text = " ";
                Kliknij(okno, "btnOK_Click");
                Assert.Equal(DialogResult.None, okno.DialogResult);
                Pole<InfraTextBox>(okno, "txtNazwisko").Text = "Kowalczyk";
                var miejsce = Pole<InfraC1Combo>(okno, "cmbMiejsceUrodzenia");
                // Combo items are DaneOpis wrappers, so they are picked by Opis; Single fails if
                // the text is missing or repeated.
                miejsce.SelectedItem = miejsce.Items.Cast<DaneOpis<Miejscowosc>>().Single(m => m.Opis == "Gdynia");
                var rodzaj = Pole<InfraC1Combo>(okno, "cmbRodzajDokumentu");
                rodzaj.SelectedItem = rodzaj.Items.Cast<DaneOpis<RodzajDokumentuTozsamosci>>().Single(r => r.Opis == "Paszport");
                Pole<InfraTextBox>(okno, "txtNumerDokumentu").Text = "AB123";
                Kliknij(okno, "btnOK_Click");
            }, Odpowiedz(DialogResult.OK, t => komunikat = t));

            Assert.True(podgladTylkoDoOdczytu);
            Assert.Contains("Nazwisko: Proszę wypełnić", komunikat);
            Assert.Equal(DialogResult.OK, wynik);
            Assert.False(okno.TrybPodgladu);
            var osoba = okno.DaneWprowadzone;
            // Edited fields change, while the first name, PESEL and both addresses stay as loaded
            // from the fixture.
            Assert.Equal(new object[] { "Kowalczyk", "Jan", "80010112345", "Gdynia", "Paszport", "AB123", "Sopot", "Gdansk" },
                new object[] { osoba.Nazwisko, osoba.Imie, osoba.PESEL, osoba.MiejsceUrodzenia.Nazwa, osoba.RodzajDokumentuToz.Nazwa,
                    osoba.SeriaINumerDokumentuToz, osoba.AdresZameldowania.Miejscowosc.Nazwa, osoba.AdresZamieszkania.Miejscowosc.Nazwa });
            // The printout was made before editing, so it still shows "Kowalski".
            foreach (string tekst in new[] { "Dane osobowe", "Kowalski", "Jan", "80010112345", "Adres zameldowania", "Sopot", "Adres zamieszkania", "Gdansk", "Wprowadził: test" })
                Assert.Contains(tekst, wydruk);
        }

        [Fact]
        public void WydrukSprawPokazujeDaneKazdejSprawy()
        {
            // Prints two fixture cases into one preview and checks that fields from each case
            // appear in the text.
            new RptWydrukSpraw().PokazRaport(new[] { kontroler.DajSprawe(d.S1.Id), kontroler.DajSprawe(d.S2.Id) }, "Sprawy wybrane", null);
            string wydruk = TekstPodgladu();

            foreach (string tekst in new[] { "Sprawy wybrane", "1/2020", "Karna", "Gdynia", "Jezioro", "Kowalski", "Mandat", "Sad", "Gatunek Szczupak",
                "Siec; Ilość: 2", "Kwota: 100", "Jan Swiadek", "2/2020", "Wykroczenie", "Puck", "Policja", "Kowal Adam" })
                Assert.Contains(tekst, wydruk);
        }

        [Fact]
        public void PanelStatystykLiczyWgRodzajuWOkresieISSRIDrukuje()
        {
            var okno = new FrmStatystyki();
            var panel = Pole<UCPanelStatystyk>(okno, "ucPanelStatystyk1");
            string wszystkie = null, ssr = null, wydruk = null;
            // Renders the grid as Nazwa:Ilosc pairs plus the summary label; the cast fails if the
            // grid is bound to anything but a Statystyka array.
            Func<string> grupy = () => string.Join(", ", ((Statystyka[])Pole<DataGridView>(panel, "dgvGrupy").DataSource).Select(s => s.Nazwa + ":" + s.Ilosc))
                + "; " + Pole<Label>(panel, "lblPodsumowanie").Text;
            Pokaz(okno, () =>
            {
                Pole<InfraDateEdit>(panel, "ideDataOd").Value = new DateTime(2020, 1, 1);
                Pole<InfraDateEdit>(panel, "ideDataDo").Value = new DateTime(2020, 12, 31);
                Kliknij(panel, "btnOblicz_Click");
                wszystkie = grupy();
                // The text filter narrows the next calculation: the year's total drops from 3
                // cases to 1.
                Pole<TextBox>(panel, "txtSpolecznaEvlaZa").Text = "SSR Gdansk";
                Kliknij(panel, "btnOblicz_Click");
                ssr = grupy();
                Kliknij(panel, "btnDrukuj_Click");
                wydruk = TekstPodgladu();
            });

            Assert.StartsWith("Wykroczenie:2, Karna:1; Liczba spraw łącznie: 3", wszystkie);
            Assert.StartsWith("Karna:1; Liczba spraw łącznie: 1", ssr);
            // The date uses ToShortDateString so the expected text follows the current culture.
            foreach (string tekst in new[] { "od dnia " + new DateTime(2020, 1, 1).ToShortDateString(), "Strażą Rybacką: SSR Gdansk",
                "Liczba spraw łącznie: 1", "Nazwa", "Karna" })
                Assert.Contains(tekst, wydruk);
        }

        [Fact]
        public void SpojnoscDanychWskazujeZlyNumerIRokNiezgodnyZData()
        {
            using (var baza = DaneSpraw.Baza())
            {
                // "X1" is an invalid number. "5/2019" is dated 2021, so its year disagrees with
                // its date. The expected output lists X1 under both headings and 5/2019 only under
                // the date one.
                baza.DodajSprawe(DaneSpraw.Sprawa("X1", new DateTime(2021, 5, 5), RodzajSprawy.Wykroczenie, null, d.Gdynia, null));
                baza.DodajSprawe(DaneSpraw.Sprawa("5/2019", new DateTime(2021, 5, 6), RodzajSprawy.Wykroczenie, null, d.Gdynia, null));
            }
            var okno = new FrmSprawdzSpojnoscDanych();
            string wynik = null;
            // The do-nothing handler absorbs one modal window opened while the form runs, so that
            // window is not counted as unexpected.
            Pokaz(okno, () => wynik = Pole<TextBox>(okno, "txtKomunikaty").Text, postep => { });

            string nl = Environment.NewLine;
            Assert.Equal(nl + "Niepoprawny numer sprawy:" + nl + " X1" + nl + nl + "Nieprawidłowa data sprawy:" + nl + " X1" + nl + " 5/2019" + nl, wynik);
        }

        [Fact]
        public void StraznikDodanyZmienionyUsunietyAPowiazanyZostajeZNazwaTabeli()
        {
            var okno = new FrmStraznicyVELRIVIK();
            var straznicy = Pole<BindingSource>(okno, "bdsStraznicy");
            Func<string, StraznikVELRIVIK> wybierz = nazwisko =>
            {
                // Moves the binding source to the named guard; FindIndex gives -1 when the name is
                // absent.
                straznicy.Position = straznicy.Cast<StraznikVELRIVIK>().ToList().FindIndex(s => s.Nazwisko == nazwisko);
                return (StraznikVELRIVIK)straznicy.Current;
            };
            string zmieniony = null, odmowa = null;
            // Handlers answer, in order: the add dialog, the edit dialog, the confirmation for
            // deleting "Nowy", the confirmation for deleting "Kowal", and the refusal message
            // whose text is kept.
            Pokaz(okno, () =>
            {
                Kliknij(okno, "btnDopisz_Click");
                Assert.Equal("Piotr", wybierz("Nowy").Imie);
                Kliknij(okno, "btnZmien_Click");
                zmieniony = wybierz("Nowy").Imie;
                Kliknij(okno, "btnUsun_Click");
                wybierz("Kowal");
                Kliknij(okno, "btnUsun_Click");
            },
                dlg => { Pole<InfraTextBox>(dlg, "txtNazwisko").Text = "Nowy"; Pole<InfraTextBox>(dlg, "txtImie").Text = "Piotr"; Pole<InfraTextBox>(dlg, "txtNazwaSkr").Text = "NP"; Kliknij(dlg, "btnOK_Click"); },
                dlg => { Pole<InfraTextBox>(dlg, "txtImie").Text = "Paweł"; Kliknij(dlg, "btnOK_Click"); },
                Odpowiedz(DialogResult.Yes),
                Odpowiedz(DialogResult.Yes),
                Odpowiedz(DialogResult.OK, t => odmowa = t));

            Assert.Equal("Paweł", zmieniony);
            // "Nowy" is gone, but "Kowal" stays because it is linked to other data.
            Assert.Equal(new[] { "Kowal" }, kontroler.DajStraznikowVELRIVIK(false).Select(s => s.Nazwisko));
            Assert.Matches("powiązany w tabeli [A-Za-z]+\\.", odmowa);
        }

        /// <summary>
        /// Exposes the protected OnMouseMove and OnClick so a test can click at a chosen point,
        /// moving there first as a real mouse would.
        /// </summary>
        class EtykietaZamykana : GradientLabel
        {
            public void Kliknij(int x, int y)
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                OnClick(EventArgs.Empty);
            }
        }

        [Fact]
        public void GradientLabelBezSkalowaniaZamykaKliknieciemObrazka()
        {
            int zamkniecia = 0;
            var etykieta = new EtykietaZamykana { Width = 200, Height = 20, ObrazekZamknij = new System.Drawing.Bitmap(13, 13) };
            etykieta.ZamknijClick += (s, e) => zamkniecia++;
            etykieta.Kliknij(20, 10);
            // Only the click near the right edge, where the close image sits, may raise
            // ZamknijClick; the click at x=20 must not.
            etykieta.Kliknij(200 - etykieta.Margin.Right - 3 - 6, 10);
            Assert.Equal(1, zamkniecia);
        }

        [Fact]
        public void WierszeZakwestionowanychRowneGdyToSamoZrodlo()
        {
            // Wrappers built from the same source object must compare equal, which requires value
            // equality rather than reference equality.
            var ryba = new ZakwestionowanaRyba { Id = 7 };
            var sprzet = new ZakwestionowanySprzet { Id = 7 };
            Assert.Equal(new EvlaZa.Widok.Model.ZakwestionowanaRybaDoListy(ryba), new EvlaZa.Widok.Model.ZakwestionowanaRybaDoListy(ryba));
            Assert.Equal(new EvlaZa.Widok.Model.ZakwestionowanySprzetDoListy(sprzet), new EvlaZa.Widok.Model.ZakwestionowanySprzetDoListy(sprzet));
        }
    }
}
