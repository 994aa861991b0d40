/*
 * Runs xUnit integration tests against the real database layer created by FabrykaKlas. DaneSpraw
 * seeds dictionaries, two persons and three cases with known values, and each test class receives
 * it as a class fixture. Change tests open their own IBazaDanych, write through it, and compare
 * what comes back with the expected object by serializing both to JSON. Read tests check counts,
 * filters and statistics against the seeded values. KonfiguracjaIDaneOgolneTesty uses an unseeded
 * BazaTestowa, so its users, parameters and schema checks start from an empty database.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using EvlaZa.DostepDoDanych;
using EvlaZa.DostepDoDanychInt;
using EvlaZa.Model;
using Newtonsoft.Json;
using Xunit;

namespace EvlaZaTesty
{
    /// <summary>
    /// Baza ze słownikami, dwiema osobami i trzema sprawami o znanych danych.
    /// </summary>
    public class DaneSpraw : BazaTestowa
    {
        /// <summary>
        /// Fixed timestamp for the audit fields, so objects built twice serialize to the same JSON.
        /// </summary>
        public static readonly DateTime Czas = new DateTime(2020, 6, 1, 12, 30, 0);
        /// <summary>
        /// These fields hold the seeded entities after the constructor has run, so tests can refer
        /// to their ids and compare against them.
        /// </summary>
        public Miejscowosc Gdansk, Gdynia, Sopot, Puck;
        public RodzajDokumentuTozsamosci Dowod, Paszport;
        public ZbiornikWodny Jezioro;
        public SpolecznaEvlaZa Ssr;
        public StraznikVELRIVIK Straznik;
        public MiejsceSkierowania Sad, Policja;
        public SposobZalatwienia Mandat;
        public SprzetKlusowniczy Siec;
        public GatunekRyby Szczupak;
        public OrganWystawiajacyMandat Organ;
        public OsobaKontrolowana Kowalski, Nowak;
        public Sprawa S1, S2, S3;

        /// <summary>
        /// Seeds everything through one connection that is disposed at the end; tests later open
        /// their own connections with Baza().
        /// </summary>
        public DaneSpraw()
        {
            using (var baza = new FabrykaKlas().StworzBazeDanych())
            {
                // Each assignment inside the array initializer stores the field and also yields
                // the value, so one loop both fills the fields and inserts the rows.
                foreach (var m in new[] { Gdansk = new Miejscowosc { Nazwa = "Gdansk" }, Gdynia = new Miejscowosc { Nazwa = "Gdynia" }, Sopot = new Miejscowosc { Nazwa = "Sopot" }, Puck = new Miejscowosc { Nazwa = "Puck" } })
                    baza.DodajMiejscowosc(m);
                baza.DodajRodzajDokumentuTozsamosci(Dowod = new RodzajDokumentuTozsamosci { Nazwa = "Dowod" });
                baza.DodajRodzajDokumentuTozsamosci(Paszport = new RodzajDokumentuTozsamosci { Nazwa = "Paszport" });
                baza.DodajZbiornikWodny(Jezioro = new ZbiornikWodny { Nazwa = "Jezioro", CzyAktywny = true });
                baza.DodajSpolecznaEvlaZa(Ssr = new SpolecznaEvlaZa { Nazwa = "SSR Gdansk", CzyAktywny = true });
                baza.DodajStraznikaVELRIVIK(Straznik = new StraznikVELRIVIK { Nazwisko = "Kowal", Imie = "Adam", NazwaSkr = "KA", CzyAktywny = true });
                baza.DodajMiejsceSkierowania(Sad = new MiejsceSkierowania { Nazwa = "Sad", RodzajSprawy = RodzajSprawy.Karna, CzyAktywny = true });
                baza.DodajMiejsceSkierowania(Policja = new MiejsceSkierowania { Nazwa = "Policja", RodzajSprawy = RodzajSprawy.Wykroczenie, CzyAktywny = true });
                baza.DodajSposobZalatwienia(Mandat = new SposobZalatwienia { Nazwa = "Mandat", RodzajSprawy = RodzajSprawy.Wykroczenie, WymaganyMandat = true });
                baza.DodajSprzetKlusowniczy(Siec = new SprzetKlusowniczy { Nazwa = "Siec", CzyAktywny = true });
                baza.DodajGatunekRyby(Szczupak = new GatunekRyby { Nazwa = "Szczupak", CzyAktywny = true });
                baza.DodajOrganWystawiajacyMandat(Organ = new OrganWystawiajacyMandat { Nazwa = "Policja", CzyAktywny = true });

                // Osoba gives every person a registration address in Sopot; only Kowalski also
                // gets a residence address in Gdansk, which the read tests use to check which town
                // is shown.
                Kowalski = Osoba("Kowalski", "Jan");
                Kowalski.AdresZamieszkania = new Adres { Miejscowosc = Gdansk };
                baza.DodajOsobeKontrolowana(Kowalski);
                baza.DodajOsobeKontrolowana(Nowak = Osoba("Nowak", "Anna"));

                // S1 is the fully linked case. S2 is a minor-offence case of the same person with
                // a guard and a police referral. S3 has no person and no flag, so tests can check
                // null handling.
                S1 = Sprawa("1/2020", new DateTime(2020, 1, 10), RodzajSprawy.Karna, Kowalski, Gdynia, "R");
                S1.ZbiornikWodny = Jezioro;
                S1.SpolecznaEvlaZa = Ssr;
                S1.SwiadkowieInni = "Jan Swiadek";
                S1.SkierowaniaSprawy.Add(Sad);
                S1.SposobyZalatwienia.Add(Mandat);
                S2 = Sprawa("2/2020", new DateTime(2020, 2, 10), RodzajSprawy.Wykroczenie, Kowalski, Puck, "W");
                S2.SkierowaniaSprawy.Add(Policja);
                S2.Straznicy.Add(Straznik);
                S3 = Sprawa("3/2020", new DateTime(2020, 3, 10), RodzajSprawy.Wykroczenie, null, Gdynia, null);
                // The cases must be inserted before their mandates and seized items, because those
                // calls use S1.Id, S2.Id and S3.Id, which are read only after DodajSprawe.
                foreach (var s in new[] { S1, S2, S3 })
                    baza.DodajSprawe(s);

                // The dates are chosen for the period statistics: S1's mandate falls on its case
                // date, S2's is issued well after its case, and S3's is issued before its own case
                // date.
                baza.DodajMandatDoSprawy(S1.Id, new Mandat { Kwota = 100, CzyMandatVELRIVIK = true, Rodzaj = RodzajMandatu.Gotowkowy, DataWystawienia = S1.Data, StraznikWydajacy = Straznik });
                baza.DodajMandatDoSprawy(S2.Id, new Mandat { Kwota = 50, Rodzaj = RodzajMandatu.Kredytowy, DataWystawienia = new DateTime(2020, 4, 1), OrganWydajacy = Organ });
                baza.DodajMandatDoSprawy(S3.Id, new Mandat { Kwota = 20, CzyMandatVELRIVIK = true, DataWystawienia = new DateTime(2020, 2, 15) });
                // Ilosc 2 of the net and 3 pike weighing 1.5 and worth 30 are the exact totals
                // that StatystykiZnanychDanych expects.
                baza.DodajZakwestionowanySprzetDoSprawy(S1.Id, new ZakwestionowanySprzet { Sprzet = Siec, Ilosc = 2 });
                baza.DodajZakwestionowanaRybeDoSprawy(S1.Id, new ZakwestionowanaRyba { Gatunek = Szczupak, Ilosc = 3, Waga = 1.5m, Wartosc = 30 });
            }
        }

        /// <summary>
        /// Every person gets the same PESEL and audit fields; only the name differs.
        /// </summary>
        public OsobaKontrolowana Osoba(string nazwisko, string imie)
        {
            return new OsobaKontrolowana
            {
                Nazwisko = nazwisko, Imie = imie, PESEL = "80010112345",
                AdresZameldowania = new Adres { Miejscowosc = Sopot },
                OperZaloz = "test", DataCzasZaloz = Czas, Oper = "test", DataCzas = Czas
            };
        }

        /// <summary>
        /// Static, so tests can build cases without the fixture; the audit fields use Czas like
        /// Osoba does.
        /// </summary>
        public static Sprawa Sprawa(string numer, DateTime data, RodzajSprawy rodzaj, OsobaKontrolowana sprawca, Miejscowosc miejscowosc, string flaga)
        {
            return new Sprawa
            {
                Numer = numer, Data = data, RodzajSprawy = rodzaj, Sprawca = sprawca, Miejscowosc = miejscowosc, Flaga = flaga,
                OperZaloz = "test", DataCzasZaloz = Czas, Oper = "test", DataCzas = Czas
            };
        }

        /// <summary>
        /// Returns a new IBazaDanych on every call; the caller owns it and disposes it with using.
        /// </summary>
        public static IBazaDanych Baza()
        {
            return new FabrykaKlas().StworzBazeDanych();
        }

        /// <summary>
        /// Comparing serialized forms checks every public property and nested object at once, so a
        /// field lost on the round trip makes the assertion fail.
        /// </summary>
        public static string Json(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// Lets a test set only the filter fields it needs in a lambda; all other fields keep their
        /// FiltrSpraw defaults.
        /// </summary>
        public static FiltrSpraw Filtr(Action<FiltrSpraw> ustaw)
        {
            var filtr = new FiltrSpraw();
            ustaw(filtr);
            return filtr;
        }
    }

    public class SprawyTesty : IClassFixture<DaneSpraw>
    {
        private readonly DaneSpraw d;

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so UstawKonfiguracje runs
        /// before every test, while the seeded data is built only once per class.
        /// </summary>
        public SprawyTesty(DaneSpraw dane)
        {
            d = dane;
            d.UstawKonfiguracje();
        }

        /// <summary>
        /// Rebuilds the whole case the way the test built it. The JSON comparisons only match if
        /// DajSprawe returns these child lists empty, since AddRange would otherwise duplicate the
        /// items.
        /// </summary>
        static Sprawa Pelna(IBazaDanych baza, int id)
        {
            var sprawa = baza.DajSprawe(id);
            sprawa.Mandaty.AddRange(baza.DajMandatySprawy(id));
            sprawa.ZakwestionowanySprzet.AddRange(baza.DajZakwestionowaneSprzetySprawy(id));
            sprawa.ZakwestionowaneRyby.AddRange(baza.DajZakwestionowanaRybeSprawy(id));
            return sprawa;
        }

        [Fact]
        public void OsobaWracaCalaZmienionaIUsunieta()
        {
            // Every optional field, including both identity documents and both addresses with
            // different towns and post offices, is filled in so the round trip covers each column.
            var o = d.Osoba("Zielinski", "Piotr");
            o.ImionaRodzicow = "Jan, Maria";
            o.NazwiskoRodowe = "Zielony";
            o.DataUrodzeniaStr = "1980-05-03";
            o.MiejsceUrodzenia = d.Puck;
            o.RodzajDokumentuToz = d.Dowod;
            o.SeriaINumerDokumentuToz = "ABC123";
            o.RodzajDokumentuToz2 = d.Paszport;
            o.SeriaINumerDokumentuToz2 = "P987";
            o.AdresZameldowania = new Adres { Ulica = "Dluga", NrDomu = "1", NrLokalu = "2", KodPocztowy = "80-001", Miejscowosc = d.Gdansk, Poczta = d.Sopot };
            o.AdresZamieszkania = new Adres { Ulica = "Krotka", NrDomu = "3", KodPocztowy = "81-002", Miejscowosc = d.Gdynia, Poczta = d.Gdynia };
            using (var baza = DaneSpraw.Baza())
            {
                baza.DodajOsobeKontrolowana(o);
                Assert.Equal(DaneSpraw.Json(o), DaneSpraw.Json(baza.DajOsobeKontrolowana(o.Id)));

                o.Nazwisko = "Zielinska";
                o.AdresZamieszkania.Miejscowosc = d.Puck;
                // The changed row is read back through the list call, so the list mapping is
                // checked as well as DajOsobeKontrolowana.
                baza.ZmienOsobeKontrolowana(o);
                Assert.Equal(DaneSpraw.Json(o), DaneSpraw.Json(baza.DajOsobyKontrolowane().Single(x => x.Id == o.Id)));

                baza.UsunOsobeKontrolowana(o);
                // After the delete, a lookup by id is expected to return null rather than throw.
                Assert.Null(baza.DajOsobeKontrolowana(o.Id));
            }
        }

        [Fact]
        public void SprawaZPowiazaniamiDodanaZmienionaUsunieta()
        {
            var s = DaneSpraw.Sprawa("9/2021", new DateTime(2021, 5, 6), RodzajSprawy.Karna, d.Kowalski, d.Gdansk, "RW");
            s.ZbiornikWodny = d.Jezioro;
            s.SpolecznaEvlaZa = d.Ssr;
            s.Opis = "Opis";
            s.OpisSposobuZalatwienia = "Pouczenie";
            s.SwiadkowieInni = "Inny";
            s.ZakwestionowanoInne = "Lodz";
            s.SkierowaniaSprawy.Add(d.Sad);
            s.SposobyZalatwienia.Add(d.Mandat);
            s.Straznicy.Add(d.Straznik);
            // Amounts such as 100.50 and 1.25 are given with scale 2, so the JSON of the values
            // read back matches. A missing DataWystawienia in the second mandate checks that an
            // unset date survives the round trip.
            s.Mandaty.Add(new Mandat { Kwota = 100.50m, CzyMandatVELRIVIK = true, Rodzaj = RodzajMandatu.Gotowkowy, DataWystawienia = s.Data, SeriaINumer = "AB1", StraznikWydajacy = d.Straznik });
            s.Mandaty.Add(new Mandat { Kwota = 50.00m, Rodzaj = RodzajMandatu.Kredytowy, OrganWydajacy = d.Organ });
            s.ZakwestionowanySprzet.Add(new ZakwestionowanySprzet { Sprzet = d.Siec, Ilosc = 2, Opis = "stawna" });
            s.ZakwestionowaneRyby.Add(new ZakwestionowanaRyba { Gatunek = d.Szczupak, Ilosc = 3, Waga = 1.25m, Wartosc = 30.00m, Opis = "male" });
            using (var baza = DaneSpraw.Baza())
            {
                baza.DodajSprawe(s);
                // DodajSprawe does not store child collections, so mandates, equipment and fish
                // are added one by one with the case id that DodajSprawe has just filled in.
                s.Mandaty.ForEach(m => baza.DodajMandatDoSprawy(s.Id, m));
                s.ZakwestionowanySprzet.ForEach(z => baza.DodajZakwestionowanySprzetDoSprawy(s.Id, z));
                s.ZakwestionowaneRyby.ForEach(r => baza.DodajZakwestionowanaRybeDoSprawy(s.Id, r));
                Assert.Equal(DaneSpraw.Json(s), DaneSpraw.Json(Pelna(baza, s.Id)));

                s.Numer = "10/2021";
                s.RodzajSprawy = RodzajSprawy.Wykroczenie;
                // Clearing the person and replacing the referral checks that ZmienSprawe rewrites
                // foreign keys and link rows, not only the scalar columns.
                s.Sprawca = null;
                s.SkierowaniaSprawy[0] = d.Policja;
                s.Straznicy.Clear();
                baza.ZmienSprawe(s);
                s.Mandaty[0].Kwota = 200.00m; // decimal(10,2) wraca ze skalą 2
                baza.ZmienMandat(s.Id, s.Mandaty[0]);
                // The mandate is deleted in the database first and then removed from the local
                // list, so both sides stay equal for the next JSON comparison; RemoveAt comes
                // after because the delete call still reads Mandaty[1].
                baza.UsunMandatZeSprawy(s.Id, s.Mandaty[1]);
                s.Mandaty.RemoveAt(1);
                s.ZakwestionowanySprzet[0].Ilosc = 5;
                baza.ZmienZakwestinonowanySprzet(s.Id, s.ZakwestionowanySprzet[0]);
                s.ZakwestionowaneRyby[0].Wartosc = 40.00m;
                baza.ZmienZakwestinonowanaRybe(s.Id, s.ZakwestionowaneRyby[0]);
                Assert.Equal(DaneSpraw.Json(s), DaneSpraw.Json(Pelna(baza, s.Id)));

                // Miejsce skierowania użyte w sprawie: serwer odmawia usunięcia (547).
                Assert.Equal(547, Assert.Throws<SqlException>(() => baza.UsunMiejsceSkierowania(d.Policja)).Number);

                // Deleting the case must also remove its mandates; the empty list shows that no
                // orphaned rows remain.
                baza.UsunSprawy(new[] { s.Id });
                Assert.Null(baza.DajSprawe(s.Id));
                Assert.Empty(baza.DajMandatySprawy(s.Id));
            }
        }
    }

    /// <summary>
    /// Tylko odczyt znanych danych (testy zmieniające dane mają własną bazę w SprawyTesty).
    /// </summary>
    public class SprawyOdczytTesty : IClassFixture<DaneSpraw>
    {
        private readonly DaneSpraw d;

        public SprawyOdczytTesty(DaneSpraw dane)
        {
            d = dane;
            d.UstawKonfiguracje();
        }

        /// <summary>
        /// The ids are sorted so that assertions do not depend on the order in which the database
        /// returns rows.
        /// </summary>
        static int[] Idy(params Sprawa[] sprawy) => sprawy.Select(s => s.Id).OrderBy(i => i).ToArray();
        static int[] Idy(SprawaSkrot[] sprawy) => sprawy.Select(s => s.Id).OrderBy(i => i).ToArray();

        /// <summary>
        /// Formats each entry as name:count:value with the 0.## format, so 150.00 becomes "150", 0
        /// becomes "0" and 1.5 stays "1.5". A null name gives a leading colon. Ordinal sorting puts
        /// "(Nieokreślono)" first, because '(' sorts before letters.
        /// </summary>
        static string Opis(Statystyka[] statystyki) => string.Join(", ", statystyki
            .Select(s => string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2:0.##}", s.Nazwa, s.Ilosc, s.Wartosc)).OrderBy(s => s, StringComparer.Ordinal));

        [Fact]
        public void ListySkroconeWszystkieOsobyIFiltrowane()
        {
            using (var baza = DaneSpraw.Baza())
            {
                // The exact sets assume that the database holds only the three seeded cases.
                Assert.Equal(Idy(d.S1, d.S2, d.S3), Idy(baza.DajSprawySkrot()));
                var r = baza.DajSprawySkrot().Single(x => x.Id == d.S1.Id);
                // The short row carries the case type as text and the person's fields flattened,
                // compared position by position.
                Assert.Equal(new object[] { "1/2020", d.S1.Data, "Karna", "Gdynia", "Jezioro", "Kowalski", "Jan", "80010112345", d.Kowalski.Id, "R", "SSR Gdansk" },
                    new object[] { r.Numer, r.Data, r.RodzajSprawy, r.Miejscowosc, r.ZbiornikWodny, r.NazwiskoOsoby, r.ImieOsoby, r.PESELOsoby, r.IdOsoby, r.Flaga, r.SpolecznaEvlaZa });
                Assert.Equal("Wykroczenie", baza.DajSprawySkrot().Single(x => x.Id == d.S3.Id).RodzajSprawy);
                Assert.Equal(Idy(d.S1, d.S2), Idy(baza.DajSprawySkrotOsoby(d.Kowalski.Id)));
                Assert.Equal(Idy(d.S3), Idy(baza.DajSprawySkrotBezOsoby()));
                // Miejscowość zamieszkania ma pierwszeństwo przed miejscowością zameldowania.
                Assert.Equal(new[] { "Kowalski Jan:Gdansk", "Nowak Anna:Sopot" },
                    baza.DajOsobyKontrolowaneSkrot(false).Select(o => o.NazwiskoImie + ":" + o.MiejscowoscZamieszkania).OrderBy(o => o, StringComparer.Ordinal));
                // Passing true returns only Kowalski; Nowak is the person with no cases.
                Assert.Equal(new[] { d.Kowalski.Id }, baza.DajOsobyKontrolowaneSkrot(true).Select(o => o.Id));

                // Zapytania T-SQL z filtrem; tekst bez względu na wielkość liter.
                Assert.Equal(Idy(d.S1, d.S3), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.Miejscowosc = "gdy"))));
                // The range includes S2 and S3, whose dates fall inside it, and excludes S1, which
                // lies before it.
                Assert.Equal(Idy(d.S2, d.S3), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => { f.DataSprawyOd = new DateTime(2020, 2, 1); f.DataSprawyDo = new DateTime(2020, 3, 31); }))));
                Assert.Equal(Idy(d.S2, d.S3), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.RodzajSprawy = RodzajSprawy.Wykroczenie))));
                // A flag filter of "RW" matches a case whose flag is R or W: S1 has R and S2 has
                // W. S3 has a null flag and never matches.
                Assert.Equal(Idy(d.S1, d.S2), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.FlagaSpraw = "RW"))));
                Assert.Equal(Idy(d.S2), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.FlagaSpraw = "W"))));
                Assert.Equal(Idy(d.S1), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.MiejscaSkierowaniaPlus = new[] { d.Sad.Id }))));
                // The minus list keeps cases without any referral, so S3 is included together with
                // S2.
                Assert.Equal(Idy(d.S2, d.S3), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.MiejscaSkierowaniaMinus = new[] { d.Sad.Id }))));
                Assert.Equal(Idy(d.S1), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.SposobyZalatwieniaPlus = new[] { d.Mandat.Id }))));
                // "kowal ad" matches only S2, whose guard is Kowal Adam; S1's other witnesses are
                // not matched, so this filter searches the guards.
                Assert.Equal(Idy(d.S2), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.Swiadek = "kowal ad"))));
                Assert.Equal(Idy(d.S1), Idy(baza.DajSprawySkrot(DaneSpraw.Filtr(f => f.SpolecznaEvlaZa = "gdansk"))));
                Assert.Equal(Idy(d.S2), Idy(baza.DajSprawySkrotOsobyFiltr(d.Kowalski.Id, DaneSpraw.Filtr(f => f.RodzajSprawy = RodzajSprawy.Wykroczenie))));
                // A null person id limits the result to cases without a person, so only S3 remains
                // even though S2 also passes the date condition.
                Assert.Equal(Idy(d.S3), Idy(baza.DajSprawySkrotOsobyFiltr(null, DaneSpraw.Filtr(f => f.DataSprawyOd = new DateTime(2020, 3, 1)))));
                // Both persons are registered in Sopot, but only Kowalski has cases, so a person
                // without cases is never returned by a case filter.
                Assert.Equal(new[] { d.Kowalski.Id }, baza.DajOsobyKontrolowaneSkrotFiltrSpraw(DaneSpraw.Filtr(f => f.MiejscowoscOsoby = "sop")).Select(o => o.Id));
                // Warunki sprawy musi spełnić jedna sprawa osoby (S2: Puck, S1: Karna).
                Assert.Empty(baza.DajOsobyKontrolowaneSkrotFiltrSpraw(DaneSpraw.Filtr(f => { f.Miejscowosc = "Puck"; f.RodzajSprawy = RodzajSprawy.Karna; })));
            }
        }

        [Fact]
        public void StatystykiZnanychDanych()
        {
            // Okres sprawy: S1 i S2; mandat S2 wystawiony po okresie, mandat S3 w okresie przy sprawie spoza okresu.
            var f = DaneSpraw.Filtr(x => { x.DataSprawyOd = new DateTime(2020, 1, 1); x.DataSprawyDo = new DateTime(2020, 2, 28); });
            using (var baza = DaneSpraw.Baza())
            {
                // An empty FiltrSpraw counts all three cases.
                Assert.Equal(3, baza.DajLiczbeSpraw(new FiltrSpraw()));
                Assert.Equal(2, baza.DajLiczbeSpraw(f));
                Assert.Equal(1, baza.DajLiczbeSpraw(DaneSpraw.Filtr(x => x.SpolecznaEvlaZa = "gdansk")));
                Assert.Equal("Karna:1, Wykroczenie:1", string.Join(", ", baza.DajLiczbeSprawWgRodzaju(f).Select(s => s.ZrodloGrupy + ":" + s.Ilosc).OrderBy(s => s)));
                // S1 is settled by Mandat and S2 by nothing, so S2 is counted under the
                // "(Nieokreślono)" group.
                Assert.Equal("(Nieokreślono):1:0, Mandat:1:0", Opis(baza.DajLiczbeSprawWgSposobuZalatwienia(f)));
                // The "(Nieokreślono)" group is listed even with a count of zero, because both
                // cases in the period have a referral.
                Assert.Equal("(Nieokreślono):0:0, Policja:1:0, Sad:1:0", Opis(baza.DajLiczbeSprawWgMiejscaSkierowania(f)));
                Assert.Equal("Gdynia:1:0, Puck:1:0", Opis(baza.DajLiczbeSprawWgMiejscowosciPopelnieniaCzynu(f)));
                Assert.Equal("(Nieokreślono):1:0, Jezioro:1:0", Opis(baza.DajLiczbeSprawWgZbiornikaWodnego(f)));
                Assert.Equal("(Nieokreślono):1:0, SSR Gdansk:1:0", Opis(baza.DajLiczbeSprawWgSpolecznejStrazyRybackiej(f)));
                // S2's mandate is counted although it was issued after the period, so grouping by
                // issuer selects mandates by their case date; S1's is counted under VELRIVIK
                // because CzyMandatVELRIVIK is set.
                Assert.Equal("Policja:1:50, VELRIVIK:1:100", Opis(baza.DajMandatyWgOrganuWystawiajacego(f)));
                // The group name is null, so it prints as a leading colon: two mandates, 100 + 50
                // = 150.
                Assert.Equal(":2:150", Opis(new[] { baza.DajLiczbeKwoteMandatow(f) }));
                Assert.Equal(":1:100", Opis(new[] { baza.DajLiczbeKwoteMandatowVELRIVIK(f) }));
                // Only S2 counts, because its case lies in the period and its mandate was issued
                // after it.
                Assert.Equal(1, baza.DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(f));
                // S3's mandate of 20 falls inside the period while S3 itself lies outside it.
                Assert.Equal(":1:20", Opis(new[] { baza.DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(f) }));
                // With no dates in the filter there is no period to lie outside, so the method
                // returns null instead of an entry with zero.
                Assert.Null(baza.DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(new FiltrSpraw()));
                Assert.Equal("Siec:2:0", Opis(baza.DajLiczbeZakwestionowanegoSprzetuWgNazwy(f)));
                var ryba = baza.DajLiczbeZakwestionowanejRybyWgGatunku(f).Single();
                // The totals equal the single seeded fish row: 3 pieces, weight 1.5, value 30.
                Assert.Equal(new object[] { "Szczupak", 3, 1.5m, 30m }, new object[] { ryba.Nazwa, ryba.Ilosc, ryba.Waga, ryba.Wartosc });
            }
        }

        [Fact]
        public void MandatyWgFiltraZOsobaISprawa()
        {
            using (var baza = DaneSpraw.Baza())
            {
                // An empty FiltrMandatow returns all three seeded mandates.
                Assert.Equal(3, baza.DajMandatyZOsobaWgFiltra(new FiltrMandatow()).Length);
                // Only S2's mandate is a credit one issued by Organ after the start date. The
                // person comes back with the residence town, Gdansk.
                var m = baza.DajMandatyZOsobaWgFiltra(new FiltrMandatow { RodzajMandatu = RodzajMandatu.Kredytowy, IdPodmiotu = d.Organ.Id, DataWystawieniaOd = new DateTime(2020, 3, 1) }).Single();
                Assert.Equal(new object[] { 50m, d.S2.Id, "2/2020", "W", "Kowalski", "Gdansk" },
                    new object[] { m.Mandat.Kwota, m.IdSprawy, m.NrSprawy, m.FlagaSprawy, m.Osoba.Nazwisko, m.Osoba.AdresZamieszkania.Miejscowosc.Nazwa });
                // Only S3's mandate was issued in this range: S1's is earlier and S2's is later.
                // S3 has no person, so Osoba is null.
                m = baza.DajMandatyZOsobaWgFiltra(new FiltrMandatow { DataWystawieniaOd = new DateTime(2020, 2, 1), DataWystawieniaDo = new DateTime(2020, 3, 1) }).Single();
                Assert.Equal(d.S3.Id, m.IdSprawy);
                Assert.Null(m.Osoba);
            }
        }
    }

    /// <summary>
    /// Uses the unseeded BazaTestowa. The tests here clean up what they add, because the user test
    /// expects that no users exist yet.
    /// </summary>
    public class KonfiguracjaIDaneOgolneTesty : IClassFixture<BazaTestowa>
    {
        private readonly BazaTestowa b;

        public KonfiguracjaIDaneOgolneTesty(BazaTestowa baza)
        {
            b = baza;
            b.UstawKonfiguracje();
        }

        [Fact]
        public void SlownikDodajZmienListaUsun()
        {
            var sad = new MiejsceSkierowania { Nazwa = "Sad", RodzajSprawy = RodzajSprawy.Karna, CzyAktywny = true };
            var policja = new MiejsceSkierowania { Nazwa = "Policja", RodzajSprawy = RodzajSprawy.Wykroczenie, CzyAktywny = true };
            var prokuratura = new MiejsceSkierowania { Nazwa = "Prokuratura", RodzajSprawy = RodzajSprawy.Niezdefiniowane, CzyAktywny = true };
            var stary = new MiejsceSkierowania { Nazwa = "Stary", RodzajSprawy = RodzajSprawy.Wykroczenie, CzyAktywny = false };
            using (var baza = DaneSpraw.Baza())
            {
                foreach (var m in new[] { sad, policja, prokuratura, stary })
                    baza.DodajMiejsceSkierowania(m);
                policja.Nazwa = "Komenda";
                baza.ZmienMiejsceSkierowania(policja);

                // Aktywne, wg kodu rodzaju (bez rodzaju pierwsze), potem nazwy.
                Assert.Equal(new[] { "Prokuratura", "Sad", "Komenda" }, baza.DajMiejscaSkierowania(false, true).Select(m => m.Nazwa));
                // Dla rodzaju: miejsca tego rodzaju i bez rodzaju (te na końcu).
                Assert.Equal(new[] { "Komenda", "Stary", "Prokuratura" }, baza.DajMiejscaSkierowania(RodzajSprawy.Wykroczenie, false, false).Select(m => m.Nazwa));
                // The first item of the full list must round-trip unchanged, including its type
                // and active flag.
                Assert.Equal(DaneSpraw.Json(prokuratura), DaneSpraw.Json(baza.DajMiejscaSkierowania(false, false).First()));

                // Stary is not used by any case, so this delete is not rejected the way Policja
                // was in SprawyTesty.
                baza.UsunMiejsceSkierowania(stary);
                // With both flags false the list included the inactive Stary before the delete;
                // now only the three active rows remain.
                Assert.Equal(new[] { "Prokuratura", "Sad", "Komenda" }, baza.DajMiejscaSkierowania(false, false).Select(m => m.Nazwa));
            }
        }

        /// <summary>
        /// Works on DAO objects only, without a database: setting a navigation object copies its
        /// key into the foreign-key property, and setting it back to null clears the key.
        /// </summary>
        [Fact]
        public void EncjaPrzypisanaPrzezPowiazanieUstawiaKlucz()
        {
            var sprawa = new SprawyDAO { ZbiornikiDAO = new ZbiornikWodnyDAO { Id = 3 }, SpoleczneStrazeRybackieDAO = new SpoleczneStrazeRybackieDAO { Id = 4 } };
            var powiazanie = new PowiazaniaZalatwienieSkierowaniaDAO { SposobyZalatwieniaDAO = new SposobyZalatwieniaDAO { Id = 5 }, MiejscaSkierowanDAO = new MiejscaSkierowanDAO { Id = 6 } };
            var zadanie = new ZadaniaAutoryzacjiDAO { UzytkownicyDAO = new UzytkownicyDAO { Uzytkownik = "admin" } };
            Assert.Equal(new object[] { 3, 4, 5, 6, "admin" }, new object[] { sprawa.IdZbiornika, sprawa.IdSpolecznejStrazyRybackiej, powiazanie.IdZalatwienia, powiazanie.IdSkierowania, zadanie.Uzytkownik });
            sprawa.ZbiornikiDAO = null;
            Assert.Null(sprawa.IdZbiornika);
        }

        [Fact]
        public void ParametrGlobalnyDopisanyZmienionyUsuniety()
        {
            using (var baza = DaneSpraw.Baza())
            {
                // ZmienDopiszParametrGlobalny inserts a missing key and overwrites an existing
                // one; a missing or deleted key reads as null.
                Assert.Null(baza.DajParametrGlobalny("p"));
                baza.ZmienDopiszParametrGlobalny("p", "1");
                Assert.Equal("1", baza.DajParametrGlobalny("p"));
                baza.ZmienDopiszParametrGlobalny("p", "2");
                Assert.Equal("2", baza.DajParametrGlobalny("p"));
                baza.UsunParametrGlobalny("p");
                Assert.Null(baza.DajParametrGlobalny("p"));
            }
        }

        [Fact]
        public void UzytkownikDodanyHasloSprawdzoneIZmienione()
        {
            using (var baza = DaneSpraw.Baza())
            {
                // Expects an empty user table; ZadanieAutoryzacjiDodaneRozpatrzoneUsuniete deletes
                // its own user so that this holds whatever order the two tests run in.
                Assert.False(baza.CzyIstniejaUzytkownicy());
                var u = baza.DodajUzytkownika(new Uzytkownik { Nazwa = "jan", Uprawnienia = Uprawnienia.Administrator, DataZmianyHasla = DaneSpraw.Czas }, "tajne");
                Assert.True(baza.CzyIstniejaUzytkownicy() && baza.CzyIstniejeUzytkownik("jan") && !baza.CzyIstniejeUzytkownik("ewa"));
                Assert.Equal(Uprawnienia.Administrator, baza.DajUzytkownika("jan", "tajne").Uprawnienia);
                // A wrong password gives null, not an exception.
                Assert.Null(baza.DajUzytkownika("jan", "zle"));

                u.DataZmianyHasla = DaneSpraw.Czas.AddDays(1);
                baza.ZmienUzytkownikaHaslo(u, "nowe");
                // After the password change the old password must fail and the new one must return
                // the stored change date.
                Assert.Null(baza.DajUzytkownika("jan", "tajne"));
                Assert.Equal(u.DataZmianyHasla, baza.DajUzytkownika("jan", "nowe").DataZmianyHasla);
                u.Uprawnienia = Uprawnienia.Odczyt;
                baza.ZmienUzytkownika(u);
                Assert.Equal(DaneSpraw.Json(u), DaneSpraw.Json(baza.DajUzytkownikow().Single()));

                baza.UsunUzytkownika(u);
                // The one-argument lookup by name is used to show that the user row itself is
                // gone.
                Assert.Null(baza.DajUzytkownika("jan"));
            }
        }

        [Fact]
        public void ZadanieAutoryzacjiDodaneRozpatrzoneUsuniete()
        {
            using (var baza = DaneSpraw.Baza())
            {
                var u = baza.DodajUzytkownika(new Uzytkownik { Nazwa = "anna", Uprawnienia = Uprawnienia.OdczytZapis, DataZmianyHasla = DaneSpraw.Czas }, "x");
                // The id is a new GUID string supplied by the caller, and a null
                // RozpatrzonePozytywnie marks the request as still pending.
                var z = new ZadaniaAutoryzacji { Id = Guid.NewGuid().ToString(), Imie = "Anna", Nazwisko = "Nowak", NrTel = "123", PIN = "1234", AuthKey = "K1", DataZadania = DaneSpraw.Czas, RozpatrzonePozytywnie = null, Uzytkownik = u };
                baza.DodajZadanieAutoryzacji(z);
                Assert.Equal(DaneSpraw.Json(z), DaneSpraw.Json(baza.DajZadaniaAutoryzacji(true).Single()));

                z.RozpatrzonePozytywnie = true;
                z.DataRozpatrzenia = DaneSpraw.Czas.AddHours(1);
                baza.ZmienZadanieAutoryzacji(z);
                // Once decided, the request disappears from the pending list (true) and appears in
                // the full list (false).
                Assert.Empty(baza.DajZadaniaAutoryzacji(true));
                Assert.Equal(DaneSpraw.Json(z), DaneSpraw.Json(baza.DajZadaniaAutoryzacji(false).Single()));

                // The request is removed before its user, and the user is removed too, so the
                // class ends with no users.
                baza.UsunZadanieAutoryzacji(z);
                baza.UsunUzytkownika(u);
                Assert.Empty(baza.DajZadaniaAutoryzacji(false));
            }
        }

        [Fact]
        public void TestPolaczeniaISchematuPrzedIPoUtworzeniu()
        {
            var konfiguracja = new FabrykaKlas().StworzKonfiguracjeBazyDanych();
            // Connecting to port 1 on the loopback address is expected to fail, and Connect
            // Timeout=3 limits how long the check waits.
            Assert.False(konfiguracja.TestPolaczenia("Data Source=127.0.0.1,1;Initial Catalog=x;User ID=a;Password=b;Connect Timeout=3"));
            // BazaTestowa(false) gives a database that accepts connections but has no schema yet,
            // as the next two assertions expect.
            using (var pusta = new BazaTestowa(false))
            {
                Assert.True(konfiguracja.TestPolaczenia(pusta.ConnectionString));
                Assert.False(konfiguracja.TestSchematuBazyDanych(pusta.ConnectionString));
                konfiguracja.StworzSchematBazy(pusta.ConnectionString);
                Assert.True(konfiguracja.TestSchematuBazyDanych(pusta.ConnectionString));
            }
        }

        [Fact]
        public void KopiaBazyWPlikuPrzyDostepieNaWylacznosc()
        {
            // A new random directory ensures that the single .bak file found at the end comes from
            // this backup.
            var katalog = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(katalog);
            var konfiguracja = new FabrykaKlas().StworzKonfiguracjeBazyDanych();
            // The finally block always turns exclusive access off again, even if the write or the
            // backup throws, so later tests can still connect.
            konfiguracja.WlaczDostepDoBazyNaWylacznosc(b.ConnectionString);
            try
            {
                // Późniejsze połączenia tego procesu nadal mają dostęp.
                using (var baza = DaneSpraw.Baza())
                    baza.ZmienDopiszParametrGlobalny("kopia", "1");
                konfiguracja.StworzKopieBazyDanych(b.ConnectionString, new ParametryKopiiBazyDanych { KatalogKopiiDanych = katalog });
            }
            finally
            {
                konfiguracja.WylaczDostepDoBazyNaWylacznosc(b.ConnectionString);
            }
            // The backup file name must start with the database name followed by an underscore.
            Assert.StartsWith(b.Nazwa + "_", Path.GetFileName(Directory.GetFiles(katalog, "*.bak").Single()));
        }
    }
}
