/*
 * Exercises the logic layer against a real database: dictionaries, people, cases, fines,
 * statistics, login, encryption, database parameters, backups and error translation. Case-number
 * rules are tested without a database. LogikaBaza gives each class a fixture database, points the
 * settings and data factory at it, logs in, and offers helpers that build and save entities
 * through one KontrolerSlownikow. Tests in a class share their database, so they pick out their
 * own rows by Id or by a name no other test uses. Login state is process-wide, and the encryption
 * and login tests change who is logged in and with which key.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using EvlaZa.DostepDoDanych;
using EvlaZa.DostepDoDanychInt;
using EvlaZa.Logika;
using EvlaZa.Logika.Infralib;
using EvlaZa.Model;
using Xunit;

namespace EvlaZaTesty
{
    /// <summary>Wspólne dla testów logiki: fabryka jak w Program.Main, zalogowany administrator, dane testowe.</summary>
    public abstract class LogikaBaza : IClassFixture<BazaTestowa>
    {
        protected readonly BazaTestowa baza;
        /// <summary>
        /// A field initializer, so every test gets its own controller together with its own
        /// test-class instance.
        /// </summary>
        protected readonly KontrolerSlownikow kontroler = new KontrolerSlownikow();

        protected LogikaBaza(BazaTestowa baza)
        {
            this.baza = baza;
            baza.UstawKonfiguracje();
            FabrykaBazyDanych.Instancja.UstawFabryke(new FabrykaKlas());
            // LogowanieTesty shows that the first login on a fresh database succeeds and gives
            // administrator rights. Each later test instance logs in again with the same pair, and
            // the name is what Oper records on saved rows.
            Assert.True(KontrolerLogowania.Zaloguj("admin", "haslo", null));
        }

        /// <summary>
        /// Reads through the data layer without the controller, so tests can see stored values as
        /// they are, including ciphertext.
        /// </summary>
        protected static IBazaDanych Baza() { return FabrykaBazyDanych.Instancja.StworzBazeDanych(); }

        protected Miejscowosc Miejscowosc(string nazwa)
        {
            var m = new Miejscowosc { Nazwa = nazwa, CzyAktywny = true };
            kontroler.DodajMiejscowosc(m);
            return m;
        }

        protected OsobaKontrolowana Osoba(string nazwisko, string ulica)
        {
            // All people share one PESEL. Each call also saves a new birthplace town named "U"
            // plus the surname.
            var o = new OsobaKontrolowana { Nazwisko = nazwisko, Imie = "Jan", PESEL = "80010112345", DataUrodzeniaStr = "1980-01-01",
                AdresZameldowania = new Adres { Ulica = ulica, NrDomu = "5", KodPocztowy = "00-950" }, MiejsceUrodzenia = Miejscowosc("U" + nazwisko) };
            kontroler.DodajOsobeKontrolowana(o);
            return o;
        }

        protected Sprawa Sprawa(string numer, DateTime data, RodzajSprawy? rodzaj, Miejscowosc miejscowosc, params Mandat[] mandaty)
        {
            // The description is derived from the number, so a reread can be checked against "opis
            // " plus the number.
            var s = new Sprawa { Numer = numer, Data = data, RodzajSprawy = rodzaj, Miejscowosc = miejscowosc, Opis = "opis " + numer };
            s.Mandaty.AddRange(mandaty);
            kontroler.DodajSprawy(new[] { s });
            return s;
        }

        protected static Mandat Mandat(decimal kwota, DateTime data, OrganWystawiajacyMandat organ = null)
        {
            // A null organ marks the fine as CzyMandatVELRIVIK. The serial comes from the amount,
            // so 100 gives "MA100".
            return new Mandat { Kwota = kwota, DataWystawienia = data, CzyMandatVELRIVIK = organ == null, OrganWydajacy = organ, Rodzaj = RodzajMandatu.Gotowkowy, SeriaINumer = "MA" + kwota };
        }
    }

    public class LogikaTesty : LogikaBaza
    {
        public LogikaTesty(BazaTestowa baza) : base(baza) { }

        [Fact]
        public void SlownikDodanyZmienionyDeaktywowanyUsuniety()
        {
            var gatunek = new GatunekRyby { Nazwa = "Szczupak", CzyAktywny = true };
            kontroler.DodajGatunekRyby(gatunek);
            gatunek.CzyAktywny = false;
            // Deactivation is saved through Zmien. A true argument to DajGatunkiRyby then hides
            // the item, while false still lists it.
            kontroler.ZmienGatunekRyby(gatunek);

            Assert.DoesNotContain(kontroler.DajGatunkiRyby(true), g => g.Id == gatunek.Id);
            Assert.Equal("Szczupak", kontroler.DajGatunkiRyby(false).Single(g => g.Id == gatunek.Id).Nazwa);
            kontroler.UsunGatunekRyby(gatunek);
            Assert.DoesNotContain(kontroler.DajGatunkiRyby(false), g => g.Id == gatunek.Id);
        }

        [Fact]
        public void MiejsceISposobUsunieteGdyWolneDeaktywowaneGdyUzyte()
        {
            MiejsceSkierowania wolne = new MiejsceSkierowania { Nazwa = "Sąd", CzyAktywny = true, RodzajSprawy = RodzajSprawy.Wykroczenie },
                uzyte = new MiejsceSkierowania { Nazwa = "Policja", CzyAktywny = true, RodzajSprawy = RodzajSprawy.Wykroczenie };
            SposobZalatwienia sposobWolny = new SposobZalatwienia { Nazwa = "Pouczenie", CzyAktywny = true, RodzajSprawy = RodzajSprawy.Wykroczenie },
                sposobUzyty = new SposobZalatwienia { Nazwa = "Wniosek", CzyAktywny = true, RodzajSprawy = RodzajSprawy.Wykroczenie };
            kontroler.DodajMiejsceSkierowania(wolne);
            kontroler.DodajMiejsceSkierowania(uzyte);
            kontroler.DodajSposobZalatwienia(sposobWolny);
            kontroler.DodajSposobZalatwienia(sposobUzyty);
            var powiazania = new System.Collections.Generic.Dictionary<SposobZalatwienia, MiejsceSkierowania[]>
            {
                { sposobUzyty, new[] { wolne, uzyte } }, { sposobWolny, new[] { uzyte } }
            };
            // Only sposobUzyty is passed as the subject of the change, and it is linked to both
            // places. The following assert sees exactly those 2 links.
            kontroler.ZmienRegulySpojnosciDlaSposobuZalatwienia(new[] { sposobUzyty }, powiazania);
            Assert.Equal(2, kontroler.DajMiejscaSkierowaniaPowiazaneZZalatwieniem(sposobUzyty, true).Length);
            var sprawa = new Sprawa { Numer = "1/2020", Data = new DateTime(2020, 1, 1), RodzajSprawy = RodzajSprawy.Wykroczenie };
            sprawa.SkierowaniaSprawy.Add(uzyte);
            sprawa.SposobyZalatwienia.Add(sposobUzyty);
            kontroler.DodajSprawy(new[] { sprawa });

            // The expected results show the rule: items no case uses are deleted, while used ones
            // are only deactivated and lose their links, and the case keeps its referral.
            kontroler.UsunMiejsceSkierowaniaLubDeaktywuj(wolne);
            kontroler.UsunMiejsceSkierowaniaLubDeaktywuj(uzyte);
            kontroler.UsunSposobZalatwieniaLubDeaktywuj(sposobWolny);
            kontroler.UsunSposobZalatwieniaLubDeaktywuj(sposobUzyty);

            var miejsca = kontroler.DajMiejscaSkierowania(false, false);
            Assert.DoesNotContain(miejsca, m => m.Id == wolne.Id);
            Assert.False(miejsca.Single(m => m.Id == uzyte.Id).CzyAktywny);
            var sposoby = kontroler.DajSposobyZalatwienia(false, false);
            Assert.DoesNotContain(sposoby, s => s.Id == sposobWolny.Id);
            Assert.False(sposoby.Single(s => s.Id == sposobUzyty.Id).CzyAktywny);
            Assert.Empty(kontroler.DajMiejscaSkierowaniaPowiazaneZZalatwieniem(sposobUzyty, false));
            Assert.Empty(kontroler.DajSposobyZalatwieniaZeSkierowaniem(uzyte, false));
            Assert.Equal(uzyte.Id, kontroler.DajSprawe(sprawa.Id).SkierowaniaSprawy.Single().Id);
        }

        [Fact]
        public void StraznicyZProponowanaNazwaSkrocona()
        {
            // From the asserts: the first letter of the first name plus the first four letters of
            // the surname, upper-cased, so "Jan" and "Kowalski" give "JKOWA". A null first name
            // gives just the surname, and a null surname gives an empty string.
            Assert.Equal("JKOWA", kontroler.ZaproponujNazweSkrStraznikaVELRIVIK("Kowalski", "Jan"));
            Assert.Equal("LI", kontroler.ZaproponujNazweSkrStraznikaVELRIVIK("Li", null));
            Assert.Equal(string.Empty, kontroler.ZaproponujNazweSkrStraznikaVELRIVIK(null, ""));
            var straznik = new StraznikVELRIVIK { Nazwisko = "Nowak", Imie = "Anna", CzyAktywny = false };
            straznik.NazwaSkr = kontroler.ZaproponujNazweSkrStraznikaVELRIVIK(straznik.Nazwisko, straznik.Imie);
            kontroler.DodajStraznikaVELRIVIK(straznik);

            Assert.Equal("ANOWA", kontroler.DajStraznikowVELRIVIK(false).Single(s => s.Id == straznik.Id).NazwaSkr);
            Assert.DoesNotContain(kontroler.DajStraznikowVELRIVIK(true), s => s.Id == straznik.Id);
        }

        [Fact]
        public void OsobaBezSzyfrowaniaZapisanaOdczytanaFiltrowana()
        {
            // Two of the three surnames start with "Zieli", and that prefix is counted further
            // down.
            var osoba = Osoba("Zielińska", "Lipowa");
            Osoba("Adamski", "Akacjowa");
            Osoba("Zieliński", "Lipowa");
            osoba.Imie = "Ewa";
            kontroler.ZmienOsobeKontrolowana(osoba);

            var odczytana = kontroler.DajOsobeKontrolowana(osoba.Id);
            // Oper holds the name of the logged-in user who saved the person.
            Assert.Equal(new[] { "Zielińska", "Ewa", "80010112345", "1980-01-01", "Lipowa", "admin" },
                new[] { odczytana.Nazwisko, odczytana.Imie, odczytana.PESEL, odczytana.DataUrodzeniaStr, odczytana.AdresZameldowania.Ulica, odczytana.Oper });
            // Without encryption, the stored surname is the same as the one the controller
            // returns.
            Assert.Equal(odczytana.Nazwisko, Baza().DajOsobeKontrolowana(osoba.Id).Nazwisko);
            var ulice = kontroler.DajUlice();
            // The comparison requires DajUlice to return sorted, distinct streets. "Lipowa" is
            // used twice and must appear once.
            Assert.Equal(ulice.OrderBy(u => u).Distinct(), ulice);
            Assert.Contains("Lipowa", ulice);
            Assert.Equal(2, kontroler.DajOsobyKontrolowane().Count(o => o.Nazwisko.StartsWith("Zieli")));
            kontroler.UsunOsobeKontrolowana(osoba);
            Assert.DoesNotContain(kontroler.DajOsobyKontrolowaneSkrot(false), o => o.Id == osoba.Id);
        }

        [Fact]
        public void SprawaDodanaZmienionaRoboczaUsunieta()
        {
            var sprzet = new SprzetKlusowniczy { Nazwa = "Sieć", CzyAktywny = true };
            kontroler.DodajSprzetKlusowniczy(sprzet);
            // Saved first with one fine. The edits below add two fines, change the first amount
            // from 100 to 150 and add more gear before a single ZmienSprawy call.
            var sprawa = Sprawa("5/2020", new DateTime(2020, 5, 1), RodzajSprawy.Karna, Miejscowosc("Brzeg"), Mandat(100, new DateTime(2020, 5, 1)));
            sprawa.ZakwestionowanySprzet.Add(new ZakwestionowanySprzet { Sprzet = sprzet, Ilosc = 1 });
            sprawa.Mandaty.Add(Mandat(20, new DateTime(2020, 5, 2)));
            sprawa.Mandaty.Add(Mandat(30, new DateTime(2020, 5, 3)));
            sprawa.ZakwestionowanySprzet.Add(new ZakwestionowanySprzet { Sprzet = sprzet, Ilosc = 2 });
            sprawa.ZakwestionowanySprzet.Add(new ZakwestionowanySprzet { Sprzet = sprzet, Ilosc = 3 });
            sprawa.Mandaty[0].Kwota = 150;
            kontroler.ZmienSprawy(new[] { sprawa });

            var odczytana = kontroler.DajSprawe(sprawa.Id);
            Assert.Equal(new decimal[] { 20, 30, 150 }, odczytana.Mandaty.Select(m => m.Kwota).OrderBy(k => k));
            Assert.Equal(new[] { 1, 2, 3 }, odczytana.ZakwestionowanySprzet.Select(z => z.Ilosc).OrderBy(i => i));
            Assert.Equal("opis 5/2020", odczytana.Opis);

            // The flag is "R" when set and null when cleared.
            kontroler.UstawFlageRoboczaSpraw(new[] { sprawa.Id }, true, null);
            Assert.Equal("R", kontroler.DajSprawe(sprawa.Id).Flaga);
            kontroler.UstawFlageRoboczaSpraw(new[] { sprawa.Id }, false, null);
            Assert.Null(kontroler.DajSprawe(sprawa.Id).Flaga);
            kontroler.UsunSprawy(new[] { sprawa.Id });
            Assert.DoesNotContain(kontroler.DajSprawySkrot(), s => s.Id == sprawa.Id);
        }

        [Fact]
        public void MandatyZOsobamiWgFiltra()
        {
            var organ = new OrganWystawiajacyMandat { Nazwa = "Policja", CzyAktywny = true };
            kontroler.DodajOrganWystawiajacyMandat(organ);
            var sprawa = new Sprawa { Numer = "7/2021", Data = new DateTime(2021, 7, 1), RodzajSprawy = RodzajSprawy.Wykroczenie, Sprawca = Osoba("Mandatowy", "Polna") };
            sprawa.Mandaty.Add(Mandat(70, new DateTime(2021, 7, 1), organ));
            sprawa.Mandaty.Add(Mandat(80, new DateTime(2021, 8, 1)));
            kontroler.DodajSprawy(new[] { sprawa });

            // The window from 30 June to 2 July 2021 covers only the 70 fine of 1 July. The 80
            // fine of 1 August is left out, while a null filter returns both.
            var wynik = kontroler.DajMandatyIOsoby(new FiltrMandatow { DataWystawieniaOd = new DateTime(2021, 6, 30), DataWystawieniaDo = new DateTime(2021, 7, 2) });
            Assert.Equal(70, wynik.Single().Mandat.Kwota);
            Assert.Equal("Mandatowy", wynik.Single().Osoba.Nazwisko);
            Assert.Equal("7/2021", wynik.Single().NrSprawy);
            Assert.Equal(2, kontroler.DajMandatyIOsoby(null).Count(m => m.IdSprawy == sprawa.Id));
        }

        [Fact]
        public void SprawyBezOsobyWgFiltraBezSprawOsob()
        {
            var miejscowosc = Miejscowosc("Olsztyn");
            var sprawaOsoby = new Sprawa { Numer = "2/2026", Data = new DateTime(2026, 2, 1), Miejscowosc = miejscowosc, Sprawca = Osoba("Filtrowana", "Leśna") };
            kontroler.DodajSprawy(new[] { sprawaOsoby });
            // Both cases are in the same town. A null person Id selects only cases without a
            // person, and an Id selects only that person's cases.
            var sprawaBezOsoby = Sprawa("5/2026", new DateTime(2026, 5, 1), null, miejscowosc);

            var filtr = new FiltrSpraw { Miejscowosc = "Olsztyn" };
            Assert.Equal(new[] { sprawaBezOsoby.Id }, kontroler.DajSprawySkrotOsobyFiltr(null, filtr).Select(s => s.Id));
            Assert.Equal(new[] { sprawaOsoby.Id }, kontroler.DajSprawySkrotOsobyFiltr(sprawaOsoby.Sprawca.Id, filtr).Select(s => s.Id));
        }

        [Fact]
        public void MenedzerTestujePolaczenieISchemat()
        {
            var menedzer = new MenedzerBazyDanych();
            Assert.True(menedzer.TestPolaczenia(baza.ConnectionString));
            // Port 1 is expected to refuse the connection, and Connect Timeout=2 keeps the false
            // result quick.
            Assert.False(menedzer.TestPolaczenia("Data Source=127.0.0.1,1;Initial Catalog=X;User ID=u;Password=p;Connect Timeout=2"));
            Assert.True(menedzer.TestSchematuBazyDanych(baza.ConnectionString));
            // A database without a schema leaves the settings pointing at the class fixture.
            // Dispose drops it at the end of the using block.
            using (var pusta = new BazaTestowa(false))
            {
                Assert.False(menedzer.TestSchematuBazyDanych(pusta.ConnectionString));
                menedzer.StworzSchematBazy(pusta.ConnectionString);
                Assert.True(menedzer.TestSchematuBazyDanych(pusta.ConnectionString));
            }
        }

        [Fact]
        public void ParametryKopiiIZabezpieczenZapisaneIDomyslne()
        {
            var menedzer = new MenedzerBazyDanych();
            var kopia = menedzer.DajParametryKopiiBazyDanych();
            // Defaults before anything is saved: 12 months of archiving, a reminder after 30 days
            // and basic password complexity.
            Assert.Equal(new[] { 12, 30 }, new[] { kopia.LiczbaMiesiecyArchiwizacji, kopia.LiczbaDniDoPrzypominania });
            Assert.Equal(PoziomZabezpieczen.Podstawowy, menedzer.DajParametryZabezpieczen().ZlozonoscHasla);

            menedzer.ZapiszParametryKopiiBazyDanych(new ParametryKopiiBazyDanych { KatalogKopiiDanych = "/tmp/k", LiczbaMiesiecyArchiwizacji = 6, LiczbaDniDoPrzypominania = 7 });
            menedzer.ZapiszParametryZabezpieczen(ParametryZabezpieczen.PoziomPodwyzszony);
            kopia = menedzer.DajParametryKopiiBazyDanych();
            // KatalogKopiiRaportow was not given, yet it reads back equal to the data directory.
            Assert.Equal(new object[] { "/tmp/k", "/tmp/k", 6, 7 }, new object[] { kopia.KatalogKopiiDanych, kopia.KatalogKopiiRaportow, kopia.LiczbaMiesiecyArchiwizacji, kopia.LiczbaDniDoPrzypominania });
            var zabezpieczenia = menedzer.DajParametryZabezpieczen();
            // The PoziomPodwyzszony preset reads back as 30 days of validity, a reminder 3 days
            // ahead and a forced password change.
            Assert.Equal(new object[] { PoziomZabezpieczen.Podwyzszony, 30, 3, true },
                new object[] { zabezpieczenia.ZlozonoscHasla, zabezpieczenia.WaznoscHaslaDni, zabezpieczenia.PrzypominacHasloDni, zabezpieczenia.WymuszacZmianeHasla });
        }

        [Fact]
        public void KopiaBazyZapisujeDate()
        {
            var menedzer = new MenedzerBazyDanych();
            string katalog = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(katalog);
            Assert.Null(menedzer.DajDateOstaniegoWykonaniaKopiiDanych());

            menedzer.StworzKopieBazyDanych(new ParametryKopiiBazyDanych { KatalogKopiiDanych = katalog });

            Assert.NotEmpty(Directory.GetFiles(katalog));
            // The window runs from two minutes before to one minute after the local clock,
            // allowing for a server clock that differs slightly.
            Assert.InRange(menedzer.DajDateOstaniegoWykonaniaKopiiDanych().Value, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void TlumaczWyjatkowRozpoznajeReferencjeIDuplikat()
        {
            var miejscowosc = Miejscowosc("Referowana");
            Sprawa("9/2020", new DateTime(2020, 9, 9), null, miejscowosc);
            // The town is still referenced by a case, so deleting it raises a reference error.
            // Adding a second "admin" directly through the data layer raises a duplicate-key
            // error.
            var usuwanie = Assert.ThrowsAny<SqlException>(() => kontroler.UsunMiejscowosc(miejscowosc));
            var duplikat = Assert.ThrowsAny<SqlException>(() => Baza().DodajUzytkownika(new Uzytkownik { Nazwa = "admin", DataZmianyHasla = DateTime.Now }, "x"));

            var wynik = TlumaczWyjatkow.DajTlumaczenie(usuwanie);
            // A reference error names the referencing table as TabelaPowiazana, and a duplicate
            // names the table written to as TabelaGlowna.
            Assert.Equal(new object[] { true, RodzajBleduDanych.UsuwaniePrzyReferencji, "Sprawy" }, new object[] { wynik.CzyPrzetlumaczono, wynik.RodzajBledu, wynik.TabelaPowiazana });
            wynik = TlumaczWyjatkow.DajTlumaczenie(duplikat);
            Assert.Equal(new object[] { true, RodzajBleduDanych.DuplikatKlucza, "Uzytkownicy" }, new object[] { wynik.CzyPrzetlumaczono, wynik.RodzajBledu, wynik.TabelaGlowna });
        }
    }

    public class LogowanieTesty : IClassFixture<BazaTestowa>
    {
        public LogowanieTesty(BazaTestowa baza)
        {
            // Nothing logs in here, so the test begins with an empty user table in this fixture.
            baza.UstawKonfiguracje();
            FabrykaBazyDanych.Instancja.UstawFabryke(new FabrykaKlas());
        }

        [Fact]
        public void PierwszyUzytkownikAdministratorDobreIZleHasloUprawnienia()
        {
            Assert.False(KontrolerLogowania.Zaloguj("", "x", null));
            // The first login on an empty user table succeeds with any name and gives
            // administrator rights. The key argument is ignored while the database is not
            // encrypted, so Szyfrowanie stays null.
            Assert.True(KontrolerLogowania.Zaloguj("pierwszy", "tajne", "zbędne"));
            Assert.Equal(Uprawnienia.Administrator, KontrolerLogowania.ZalogowanyUzytkownik.Uprawnienia);
            Assert.Null(KontrolerLogowania.Szyfrowanie);
            using (var baza = FabrykaBazyDanych.Instancja.StworzBazeDanych())
                baza.DodajUzytkownika(new Uzytkownik { Nazwa = "czytelnik", Uprawnienia = Uprawnienia.Odczyt, DataZmianyHasla = DateTime.Now }, "h");

            // A failed login keeps the user who was already logged in.
            Assert.False(KontrolerLogowania.Zaloguj("czytelnik", "zle", null));
            Assert.Equal("pierwszy", KontrolerLogowania.ZalogowanyUzytkownik.Nazwa);
            Assert.False(KontrolerLogowania.Zaloguj("nieznany", "h", null));
            // Passes without throwing for the administrator. A missing right raises
            // UnauthorizedAccessException.
            KontrolerLogowania.PotwierdzUprawnienie(Uprawnienia.Administrator);
            Assert.True(KontrolerLogowania.Zaloguj("czytelnik", "h", null));
            KontrolerLogowania.PotwierdzUprawnienie(Uprawnienia.Odczyt);
            Assert.Throws<UnauthorizedAccessException>(() => KontrolerLogowania.PotwierdzUprawnienie(Uprawnienia.OdczytZapis));
            // A read-only user is refused encryption.
            Assert.Throws<UnauthorizedAccessException>(() => new MenedzerBazyDanych().SzyfrujBazeDanych(new KontolerSzyfrowania("k"), null));
        }
    }

    public class StatystykiTesty : LogikaBaza
    {
        public StatystykiTesty(BazaTestowa baza) : base(baza) { }

        [Fact]
        public void WszystkieStatystykiNaZnanychDanych()
        {
            Miejscowosc m1 = Miejscowosc("Opole"), m2 = Miejscowosc("Nysa");
            var organ = new OrganWystawiajacyMandat { Nazwa = "Policja", CzyAktywny = true };
            kontroler.DodajOrganWystawiajacyMandat(organ);
            var sposob = new SposobZalatwienia { Nazwa = "Mandat", CzyAktywny = true, RodzajSprawy = RodzajSprawy.Wykroczenie };
            kontroler.DodajSposobZalatwienia(sposob);
            var skierowanie = new MiejsceSkierowania { Nazwa = "Sąd", CzyAktywny = true, RodzajSprawy = RodzajSprawy.Wykroczenie };
            kontroler.DodajMiejsceSkierowania(skierowanie);
            var ssr = new SpolecznaEvlaZa { Nazwa = "SSR Opole", CzyAktywny = true };
            kontroler.DodajSpolecznaEvlaZa(ssr);
            ZbiornikWodny z1 = new ZbiornikWodny { Nazwa = "Odra", CzyAktywny = true }, z2 = new ZbiornikWodny { Nazwa = "Nysa Kłodzka", CzyAktywny = true };
            kontroler.DodajZbiornikWodny(z1);
            kontroler.DodajZbiornikWodny(z2);
            SprzetKlusowniczy siec = new SprzetKlusowniczy { Nazwa = "Sieć", CzyAktywny = true }, wedka = new SprzetKlusowniczy { Nazwa = "Wędka", CzyAktywny = true };
            kontroler.DodajSprzetKlusowniczy(siec);
            kontroler.DodajSprzetKlusowniczy(wedka);
            GatunekRyby szczupak = new GatunekRyby { Nazwa = "Szczupak", CzyAktywny = true }, leszcz = new GatunekRyby { Nazwa = "Leszcz", CzyAktywny = true };
            kontroler.DodajGatunekRyby(szczupak);
            kontroler.DodajGatunekRyby(leszcz);

            // The filter covers 2020, which includes a, b and d. c is dated 31 December 2019 and
            // falls outside, so the filtered count is 3 and the unfiltered count is 4.
            var a = new Sprawa { Numer = "1/2020", Data = new DateTime(2020, 3, 1), RodzajSprawy = RodzajSprawy.Wykroczenie, Miejscowosc = m1, ZbiornikWodny = z1, SpolecznaEvlaZa = ssr };
            a.SposobyZalatwienia.Add(sposob);
            a.SkierowaniaSprawy.Add(skierowanie);
            a.Mandaty.AddRange(new[] { Mandat(100, new DateTime(2020, 3, 2)), Mandat(50, new DateTime(2020, 3, 2), organ) });
            a.ZakwestionowanySprzet.Add(new ZakwestionowanySprzet { Sprzet = siec, Ilosc = 2 });
            a.ZakwestionowaneRyby.Add(new ZakwestionowanaRyba { Gatunek = szczupak, Ilosc = 3, Waga = 4.5m, Wartosc = 60 });
            var b = new Sprawa { Numer = "2/2020", Data = new DateTime(2020, 4, 1), RodzajSprawy = RodzajSprawy.Karna, Miejscowosc = m1, ZbiornikWodny = z2 };
            b.Mandaty.Add(Mandat(200, new DateTime(2021, 1, 5)));
            b.ZakwestionowanySprzet.Add(new ZakwestionowanySprzet { Sprzet = wedka, Ilosc = 1 });
            b.ZakwestionowaneRyby.Add(new ZakwestionowanaRyba { Gatunek = leszcz, Ilosc = 1 });
            var c = new Sprawa { Numer = "9/2019", Data = new DateTime(2019, 12, 31), RodzajSprawy = RodzajSprawy.Wykroczenie, Miejscowosc = m2, ZbiornikWodny = z1 };
            c.Mandaty.Add(Mandat(40, new DateTime(2020, 5, 5)));
            var d = new Sprawa { Numer = "3/2020", Data = new DateTime(2020, 6, 1), Miejscowosc = m2, ZbiornikWodny = z2 };
            kontroler.DodajSprawy(new[] { a, b, c, d });

            var statystyki = new KontrolerStatystyk();
            var filtr = new FiltrSpraw { DataSprawyOd = new DateTime(2020, 1, 1), DataSprawyDo = new DateTime(2020, 12, 31) };
            Func<Statystyka[], string> tekst = s => string.Join(";", s.Select(x => x.Nazwa + "=" + x.Ilosc));

            // Only case a has the volunteer unit, so filtering by its name counts 1.
            Assert.Equal(3, statystyki.DajLiczbeSpraw(filtr));
            Assert.Equal(4, statystyki.DajLiczbeSpraw(null));
            Assert.Equal(1, statystyki.DajLiczbeSpraw(new FiltrSpraw { SpolecznaEvlaZa = "SSR Opole" }));
            // a is Wykroczenie, b is Karna and d has no kind, which is reported as
            // Niezdefiniowany.
            Assert.Equal(new[] { "Karna=1", "Niezdefiniowany=1", "Wykroczenie=1" }, statystyki.DajLiczbeSprawWgRodzaju(filtr).Select(s => s.Nazwa + "=" + s.Ilosc).OrderBy(s => s));
            // Only a has a resolution method, so b and d form the "(Nieokreślono)" group of 2.
            Assert.Equal("(Nieokreślono)=2;Mandat=1", tekst(statystyki.DajLiczbeSprawWgSposobuZalatwienia(filtr)));
            // The first row, 2, counts b and d, which have no referral.
            Assert.Equal(2, statystyki.DajLiczbeSprawWgMiejscaSkierowania(filtr)[0].Ilosc);
            // Opole holds a and b, and Nysa holds d. c is outside the period.
            Assert.Equal("Opole=2;Nysa=1", tekst(statystyki.DajLiczbeSprawWgMiejscowosciPopelnieniaCzyny(filtr)));
            Assert.Equal("Nysa Kłodzka=2;Odra=1", tekst(statystyki.DajLiczbeSprawWgZbiornikaWodnego(filtr)));
            var wgSsr = statystyki.DajLiczbeSprawWgSpolecznejStrazyRybackiej(filtr);
            // b and d have no volunteer unit and form the null-source group of 2. a alone counts
            // under the unit.
            Assert.Equal(new object[] { null, 2, 1 }, new object[] { wgSsr[0].ZrodloGrupy, wgSsr[0].Ilosc, wgSsr[1].Ilosc });
            var wgOrganu = statystyki.DajMandatyWgOrganuWystawiajacego(filtr);
            // Fines are taken by case date, so b's 2021 fine counts. The fines of a and b are 100
            // and 200 with no organ and 50 from Policja, which gives a null group of 2 and Policja
            // 1.
            Assert.Equal(new object[] { null, 2, "Policja", 1 }, new object[] { wgOrganu[0].ZrodloGrupy, wgOrganu[0].Ilosc, wgOrganu[1].Nazwa, wgOrganu[1].Ilosc });
            var kwoty = statystyki.DajLiczbeKwoteMandatow(filtr);
            var kwotyVELRIVIK = statystyki.DajLiczbeKwoteMandatowVELRIVIK(filtr);
            // All three fines total 100+50+200=350. The two without an organ total 300.
            Assert.Equal(new object[] { 3, 350m, 2, 300m }, new object[] { kwoty.Ilosc, kwoty.Wartosc, kwotyVELRIVIK.Ilosc, kwotyVELRIVIK.Wartosc });
            // b is in the period but its only fine is dated 2021, which gives 1.
            Assert.Equal(1, statystyki.DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(filtr));
            var pozaOkresem = statystyki.DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(filtr);
            // c's fine of 40 is dated May 2020 while c itself is dated 2019, which gives 1 fine
            // worth 40.
            Assert.Equal(new object[] { 1, 40m }, new object[] { pozaOkresem.Ilosc, pozaOkresem.Wartosc });
            // Quantities are summed by gear name: 2 nets from a and 1 rod from b, 3 in total.
            Assert.Equal("Sieć=2;Wędka=1", tekst(statystyki.DajLiczbeZakwestionowanegoSprzetuWgNazwy(filtr)));
            Assert.Equal(3, statystyki.DajLiczbeZakwestionowanegoSprzetuSuma(filtr));
            // Fish are counted by quantity, not by rows: 3 pike and 1 bream.
            Assert.Equal("Leszcz=1;Szczupak=3", tekst(statystyki.DajLiczbeZakwestionowanejRybyWgGatunku(filtr)));
            // A filter on the person's first name is refused by the statistics.
            Assert.Throws<ArgumentException>(() => statystyki.DajLiczbeSpraw(new FiltrSpraw { ImieOsoby = "Jan" }));
        }
    }

    public class SzyfrowanieTesty : LogikaBaza
    {
        public SzyfrowanieTesty(BazaTestowa baza) : base(baza) { }

        class Raport : IRaportPostepu
        {
            /// <summary>
            /// CzyAnulowano turns true once the reported steps reach AnulujPo. The int.MaxValue
            /// default never cancels.
            /// </summary>
            public int Kroki, AnulujPo = int.MaxValue;
            public void RaportPoczatekPracy(int liczbaKrokow) { }
            public void RaportPostep(int kroki) { Kroki += kroki; }
            public void RaportWiadomosc(string wiadomosc) { }
            public void RaportKoniecPracy() { }
            public bool CzyAnulowano() { return Kroki >= AnulujPo; }
            public bool AnulowaniePrzetworzone { get; set; }
        }

        [Fact]
        public void SzyfrowanieIDeszyfrowanieBazyZleHasloIAnulowanie()
        {
            var osoba = Osoba("Kowalski", "Ogrodowa");
            var sprawa = new Sprawa { Numer = "1/2022", Data = new DateTime(2022, 1, 1), Opis = "tajny opis", Sprawca = osoba };
            kontroler.DodajSprawy(new[] { sprawa });
            var menedzer = new MenedzerBazyDanych();

            // Cancelling after the first step throws AnulujException and leaves the database
            // unencrypted, with plain values still stored.
            Assert.Throws<AnulujException>(() => menedzer.SzyfrujBazeDanych(new KontolerSzyfrowania("klucz"), new Raport { AnulujPo = 1 }));
            Assert.False(menedzer.CzyBazaDanychJestSzyfrowana());
            Assert.Equal("Kowalski", Baza().DajOsobeKontrolowana(osoba.Id).Nazwisko);

            var raport = new Raport();
            menedzer.SzyfrujBazeDanych(new KontolerSzyfrowania("klucz"), raport);
            // A full run reports 2 steps.
            Assert.Equal(2, raport.Kroki);
            Assert.True(menedzer.CzyBazaDanychJestSzyfrowana());
            // Once the database is encrypted, logging in without the key or with a wrong one fails
            // and leaves Szyfrowanie null. A save without a key then throws ApplicationException.
            Assert.False(KontrolerLogowania.Zaloguj("admin", "haslo", null));
            Assert.False(KontrolerLogowania.Zaloguj("admin", "haslo", "zły"));
            Assert.Null(KontrolerLogowania.Szyfrowanie);
            Assert.Throws<ApplicationException>(() => kontroler.DodajOsobeKontrolowana(new OsobaKontrolowana { Nazwisko = "X", Imie = "Y" }));
            Assert.True(KontrolerLogowania.Zaloguj("admin", "haslo", "klucz"));

            var druga = Osoba("Nowak", "Akacjowa");
            var zapisana = Baza().DajOsobeKontrolowana(druga.Id);
            // Stored values are ciphertext that decrypts with the same key. The person saved
            // before encryption was converted as well.
            Assert.NotEqual("Nowak", zapisana.Nazwisko);
            Assert.NotEqual("Akacjowa", zapisana.AdresZameldowania.Ulica);
            Assert.Equal("Nowak", new KontolerSzyfrowania("klucz").OdszyfrujTekst(zapisana.Nazwisko));
            Assert.NotEqual("Kowalski", Baza().DajOsobeKontrolowana(osoba.Id).Nazwisko);
            // Streets are decrypted before they are sorted and deduplicated.
            Assert.Equal(new[] { "Akacjowa", "Ogrodowa" }, kontroler.DajUlice());
            // The lowercase partial surname "kow" still matches after decryption.
            Assert.Equal("Kowalski", kontroler.DajSprawySkrot(new FiltrSpraw { NazwiskoOsoby = "kow" }).Single().NazwiskoOsoby);
            kontroler.UstawFlageRoboczaSpraw(new[] { sprawa.Id }, true, null);
            var odczytana = kontroler.DajSprawe(sprawa.Id);
            Assert.Equal(new[] { "tajny opis", "Kowalski", "R" }, new[] { odczytana.Opis, odczytana.Sprawca.Nazwisko, odczytana.Flaga });

            // Decryption uses the key held by the current login. Afterwards a login without a key
            // works, and stored values are plain again.
            menedzer.OdszyfrujBazeDanych(KontrolerLogowania.Szyfrowanie, null);
            Assert.False(menedzer.CzyBazaDanychJestSzyfrowana());
            Assert.True(KontrolerLogowania.Zaloguj("admin", "haslo", null));
            Assert.Equal("Kowalski", Baza().DajOsobeKontrolowana(osoba.Id).Nazwisko);
            Assert.Equal("tajny opis", kontroler.DajSprawe(sprawa.Id).Opis);
        }
    }

    public class NumeryTesty
    {
        [Fact]
        public void NumerRokPoprawnoscPorzadekDziuryIData()
        {
            var obsluga = new ObslugaNumerowSprawNumerRok();
            // Valid numbers are exactly digits, a slash and a year. Other separators, letters,
            // extra parts and null are rejected.
            Assert.True(obsluga.CzyNumerPoprawny("12/2020"));
            Assert.False(obsluga.CzyNumerPoprawny("12-2020") || obsluga.CzyNumerPoprawny("a/2020") || obsluga.CzyNumerPoprawny("1/2/2020") || obsluga.CzyNumerPoprawny(null));
            // The year is compared first and the number second, so 1/2021 sorts after 30/2020.
            Assert.True(obsluga.PorownajNumery("2/2020", "10/2020") < 0 && obsluga.PorownajNumery("1/2021", "30/2020") > 0);
            var numery = new[] { "10/2020", "1/2020", "x", "2/2021" };
            Array.Sort(numery, obsluga.DajComparer(false));
            // With false the order is descending: the invalid "x" comes first, then years from
            // newest and numbers from highest.
            Assert.Equal(new[] { "x", "2/2021", "10/2020", "1/2020" }, numery);
            // Each gap is returned as the pair of existing numbers around it. Sorted by year, 2020
            // holds 1, 2 and 4, so 3 is missing, which gives 2/2020 and 4/2020. 2021 holds 2 and
            // 3, so 1/2021 is missing, which gives 4/2020 and 2/2021.
            Assert.Equal(new[] { "2/2020", "4/2020", "4/2020", "2/2021" }, obsluga.ZnajdzDziury(new[] { "2/2021", "4/2020", "1/2020", "2/2020", "3/2021" }));
            // One invalid number makes the whole search throw.
            Assert.Throws<ArgumentException>(() => obsluga.ZnajdzDziury(new[] { "1/2020", "zly" }));
            // The case date has to fall in the year of the number.
            Assert.True(obsluga.CzyDataZgodnaZNumerem("3/2020", new DateTime(2020, 12, 31)));
            Assert.False(obsluga.CzyDataZgodnaZNumerem("3/2020", new DateTime(2021, 1, 1)));
        }
    }
}
