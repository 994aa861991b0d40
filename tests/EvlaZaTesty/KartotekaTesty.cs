/*
 * Drives the main case-register window against seeded data. DaneKartoteki saves two people and
 * four cases once per class. Each test runs inside Pokaz, which shows the window, lets the test
 * switch the presentation mode, pick grid rows and read panel controls by name through Pole, and
 * then closes the window. Czekaj pumps window messages until background loading produces the
 * expected text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static EvlaZaTesty.OknaTesty;
using System.Threading;
using System.Windows.Forms;
using EvlaZa.DostepDoDanych;
using EvlaZa.Logika;
using EvlaZa.Model;
using EvlaZa.Widok;
using Infra.Formy;
using Xunit;

namespace EvlaZaTesty
{
    /// <summary>
    /// Kowalski ze sprawami 1/2020 (karna, skierowana do sądu) i 2/2020, Nowak ze sprawą 3/2020
    /// i sprawa 4/2020 bez osoby; wprowadzone przez KontrolerSlownikow.
    /// </summary>
    public class DaneKartoteki : BazaTestowa
    {
        /// <summary>
        /// Kept as a field because the filter test looks up the sort column by this place's Id
        /// after the save assigns it.
        /// </summary>
        public MiejsceSkierowania Sad = new MiejsceSkierowania { Nazwa = "Sad", RodzajSprawy = RodzajSprawy.Karna };

        public DaneKartoteki()
        {
            FabrykaBazyDanych.Instancja.UstawFabryke(new FabrykaKlas());
            // The fixture asserts the login so that a failed login stops setup before any
            // controller call.
            Assert.True(KontrolerLogowania.Zaloguj("test", "haslo", null));
            var kontroler = new KontrolerSlownikow();
            var gdynia = new Miejscowosc { Nazwa = "Gdynia" };
            kontroler.DodajMiejscowosc(gdynia);
            kontroler.DodajMiejsceSkierowania(Sad);
            var kowalski = new OsobaKontrolowana { Nazwisko = "Kowalski", Imie = "Jan", PESEL = "80010112345", AdresZamieszkania = new Adres { Ulica = "Ogrodowa" } };
            var nowak = new OsobaKontrolowana { Nazwisko = "Nowak", Imie = "Anna" };
            kontroler.DodajOsobeKontrolowana(kowalski);
            kontroler.DodajOsobeKontrolowana(nowak);
            // The index builds both the number and the month, so index 0 gives 1/2020 dated 10
            // January and index 3 gives 4/2020 dated 10 April. The array assigns 1/2020 and 2/2020
            // to the first person, 3/2020 to the second and 4/2020 to no one. Only index 0 is
            // Karna.
            var sprawy = new[] { kowalski, kowalski, nowak, null }.Select((osoba, i) => new Sprawa
            {
                Numer = (i + 1) + "/2020", Data = new DateTime(2020, i + 1, 10), Sprawca = osoba, Miejscowosc = gdynia,
                RodzajSprawy = i == 0 ? RodzajSprawy.Karna : RodzajSprawy.Wykroczenie
            }).ToArray();
            // Only 1/2020 is referred to the place, and the referral-sort filter later relies on
            // exactly this case being dropped.
            sprawy[0].SkierowaniaSprawy.Add(Sad);
            kontroler.DodajSprawy(sprawy);
        }
    }

    /// <summary>
    /// Okno główne przez jego własne procedury: lista wg spraw i wg osób, filtr, panele sprawy i osoby.
    /// </summary>
    public class KartotekaTesty : IClassFixture<DaneKartoteki>
    {
        private readonly DaneKartoteki d;

        public KartotekaTesty(DaneKartoteki dane)
        {
            d = dane;
            // The settings file and the data factory are process-wide. Another class's fixture may
            // have retargeted them, so every test re-points them at this class's database.
            d.UstawKonfiguracje();
            FabrykaBazyDanych.Instancja.UstawFabryke(new FabrykaKlas());
        }

        /// <summary>
        /// Numer sprawy albo nazwisko i imię osoby z wiersza siatki.
        /// </summary>
        static string Tekst(C1FlexDataTree siatka, int i)
        {
            object o = siatka.Rows[i].DataSource;
            // Rows hold either case or person summaries. Any other row object makes the explicit
            // cast throw.
            return o is SprawaSkrot ? ((SprawaSkrot)o).Numer : ((OsobaKontrolowanaSkrot)o).NazwiskoImie;
        }

        static string Wiersze(C1FlexDataTree siatka)
        {
            // Fixed header rows are skipped, so with 1 fixed row and 4 rows only rows 1 to 3 are
            // read. Sorting makes the text independent of the grid's own order.
            return string.Join(", ", Enumerable.Range(siatka.Rows.Fixed, siatka.Rows.Count - siatka.Rows.Fixed).Select(i => Tekst(siatka, i)).OrderBy(t => t));
        }

        static void Wybierz(C1FlexDataTree siatka, string wiersz)
        {
            // First throws when no row has that text. The tests read the panels straight after
            // this assignment, so they rely on selecting the row being enough to fill them.
            siatka.Row = Enumerable.Range(siatka.Rows.Fixed, siatka.Rows.Count - siatka.Rows.Fixed).First(i => Tekst(siatka, i) == wiersz);
        }

        /// <summary>
        /// Obsługuje zdarzenia okna (wczytywanie w tle), aż wartość będzie oczekiwana lub minie 30 s.
        /// </summary>
        static string Czekaj(Func<string> wartosc, string oczekiwana)
        {
            // Polls every 10 ms for up to 30 s. The final value is returned even after a timeout,
            // so Assert.Equal shows what the window actually displayed.
            for (DateTime koniec = DateTime.Now.AddSeconds(30); wartosc() != oczekiwana && DateTime.Now < koniec; Thread.Sleep(10))
                Application.DoEvents();
            return wartosc();
        }

        /// <summary>
        /// Pokazuje okno główne, wykonuje kroki i zamyka je; okno komunikatu (np. błąd pobierania
        /// danych) zostaje zamknięte, a test zawodzi z jego tytułem.
        /// </summary>
        static void Pokaz(Action<FrmKartotekaSpraw> kroki)
        {
            // Gives this thread a Windows Forms context, so continuations from background loading
            // are posted back and run during Application.DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var komunikaty = new List<string>();
            using (var okno = new FrmKartotekaSpraw())
            using (var zegar = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The timer fires only while messages are being pumped, for example inside Czekaj.
                // Each tick closes every form other than the main window and records its title.
                zegar.Tick += (s, e) =>
                {
                    // ToList copies the collection first, because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form inne in Application.OpenForms.Cast<Form>().Where(f => f != okno).ToList())
                    {
                        komunikaty.Add(inne.Text);
                        inne.Close();
                    }
                };
                zegar.Start();
                okno.Show();
                kroki(okno);
                okno.Close();
            }
            // Checked after the window is disposed, so a dialog caught during any step fails the
            // test with its title.
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void WgOsobWierszOsobyISprawyWypelniaPanele()
        {
            Pokaz(okno =>
            {
                // Index 0 is the by-person mode. The expected rows below are people plus a group
                // for cases without a person.
                Pole<ToolStripComboBox>(okno, "cmbPrezentacjaWg").SelectedIndex = 0;
                var osoby = Pole<C1FlexDataTree>(okno, "flexSprawy");
                // The expected value is also the wait target, so the assert passes as soon as
                // loading has finished.
                Assert.Equal("(sprawy bez osoby), Kowalski Jan, Nowak Anna", Czekaj(() => Wiersze(osoby), "(sprawy bez osoby), Kowalski Jan, Nowak Anna"));

                Wybierz(osoby, "Kowalski Jan");
                Assert.True(Pole<Panel>(okno, "pnlDaneOsoby").Visible);
                Assert.Equal("80010112345", Pole<TextBox>(okno, "txtOsobaPesel").Text);
                Assert.Equal("Ogrodowa", Pole<TextBox>(okno, "txtOsobaAdresZamUlica").Text);
                Wybierz(osoby, "Nowak Anna");
                // The second person has no address, so an empty street proves the field is cleared
                // and not left over from the previous person.
                Assert.Equal(string.Empty, Pole<TextBox>(okno, "txtOsobaAdresZamUlica").Text);
                Wybierz(osoby, "Kowalski Jan");
                // The first person is selected again so the detail grid holds that person's two
                // cases.
                Assert.Equal("1/2020, 2/2020", Wiersze(osoby.GridSzczegolow));

                Wybierz(osoby.GridSzczegolow, "1/2020");
                // Waits because the referral text appears only after more events have been
                // processed.
                Assert.Equal("Sad", Czekaj(() => Pole<TextBox>(okno, "txtSkierowano").Text, "Sad"));
                // Selecting a case row shows the case panel in place of the person panel and
                // enables printing.
                Assert.Equal(new object[] { true, false, "1/2020", "Kowalski Jan", true },
                    new object[] { Pole<Panel>(okno, "pnlDaneSprawy").Visible, Pole<Panel>(okno, "pnlDaneOsoby").Visible, Pole<TextBox>(okno, "txtNumerSprawy").Text,
                        Pole<TextBox>(okno, "txtOsobaKontrolowana").Text, Pole<ToolStripButton>(okno, "btnDrukujSprawe").Enabled });

                // The group for cases without a person clears the person fields and lists only
                // 4/2020.
                Wybierz(osoby, "(sprawy bez osoby)");
                Assert.Equal(string.Empty, Pole<TextBox>(okno, "txtOsobaPesel").Text);
                Assert.Equal("4/2020", Wiersze(osoby.GridSzczegolow));
            });
        }

        [Fact]
        public void WgSprawFiltrZawezaListe()
        {
            Pokaz(okno =>
            {
                // Index 1 is the by-case mode, which lists all four cases.
                Pole<ToolStripComboBox>(okno, "cmbPrezentacjaWg").SelectedIndex = 1;
                var sprawy = Pole<C1FlexDataTree>(okno, "flexSprawy");
                Func<string, string> lista = oczekiwana => Czekaj(() => Wiersze(sprawy), oczekiwana);
                Assert.Equal("1/2020, 2/2020, 3/2020, 4/2020", lista("1/2020, 2/2020, 3/2020, 4/2020"));

                Pole<TextBox>(okno, "txtFiltrOsobaNazwisko").Text = "Kowalski";
                Pole<Button>(okno, "btnFiltrZastosuj").PerformClick();
                Assert.Equal("1/2020, 2/2020", lista("1/2020, 2/2020"));

                var rodzaj = Pole<ComboBox>(okno, "cmbFiltrRodzajSprawy");
                // The combo holds DaneOpis items, so the Karna entry is found by its Dane value
                // and not by its text.
                rodzaj.SelectedItem = rodzaj.Items.Cast<DaneOpis<RodzajSprawy>>().Single(r => r.Dane == RodzajSprawy.Karna);
                Pole<Button>(okno, "btnFiltrZastosuj").PerformClick();
                // Filters combine: the surname leaves 1/2020 and 2/2020, and Karna then leaves
                // only 1/2020.
                Assert.Equal("1/2020", lista("1/2020"));

                // Clearing resets the earlier filters before the referral-place filter is set up.
                Pole<Button>(okno, "btnFiltrWyczysc").PerformClick();
                var skierowania = Pole<WyborSortowania>(okno, "wybFiltrMiejscaSkierowania");
                skierowania.SortZlozonyAktywny = true;
                // Columns are named by the place Id as a string. The expected list shows that a
                // descending direction on this column drops 1/2020, the only case referred there.
                skierowania.Kolumny.Single(k => k.Nazwa == d.Sad.Id.ToString()).KierunekSortowania = SortOrder.Descending;
                Pole<Button>(okno, "btnFiltrZastosuj").PerformClick();
                Assert.Equal("2/2020, 3/2020, 4/2020", lista("2/2020, 3/2020, 4/2020"));
            });
        }
    }
}
