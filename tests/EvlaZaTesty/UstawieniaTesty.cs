/*
 * Tests settings persistence through MenedzerUstawien against a throwaway executable path in the
 * temp directory, and the flag string helpers of SprawaFlaga. Each settings test points the
 * manager at a new empty EvlaZaWidok.exe and may write an appSettings config beside it before
 * reading settings back. Test parallelization is disabled for the whole assembly because the
 * manager is used through static members that every test shares.
 */
using System.Drawing;
using System.IO;
using EvlaZa.Konfiguracja;
using EvlaZa.Model;
using EvlaZa.Widok;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvlaZaTesty
{
    public class UstawieniaTesty
    {
        static string PlikExe(string konfiguracja)
        {
            // A random directory per call keeps tests from reading each other's files.
            string katalog = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(katalog);
            string plikExe = Path.Combine(katalog, "EvlaZaWidok.exe");
            File.WriteAllText(plikExe, string.Empty);
            MenedzerUstawien.Konfiguruj(plikExe);
            MenedzerUstawien.ZapiszUstawienia(new Ustawienia { DomyslnyUzytkownik = string.Empty }); // czyści pamięć podręczną
            // Written after the save, so when text is given this file holds exactly those keys.
            if (konfiguracja != null)
            {
                // The given text is inserted as raw XML inside appSettings.
                File.WriteAllText(plikExe + ".config", "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" + konfiguracja + "</appSettings></configuration>");
            }
            return plikExe;
        }

        [Fact]
        public void ZapisaneUstawieniaWracajaWszystkie()
        {
            PlikExe(null);
            // Defaults are set before saving; the second test shows they feed the colours that are
            // missing from the file.
            MenedzerUstawien.UstawKoloryDomyslne(Color.White, Color.Gray);
            var ustawienia = new Ustawienia
            {
                ConnectionString = "Data Source=127.0.0.1,1;Initial Catalog=X",
                DomyslnySposobPrezentacjiSpraw = SposobPrezentacjiSpraw.WgSpraw,
                DomyslnyUzytkownik = "jan",
                UzyjKolorowSystemowych = false,
                KolorSiatkiPoziom1 = Color.FromArgb(1, 2, 3),
                KolorSiatkiPoziom1Naprzemienny = Color.FromArgb(4, 5, 6),
                KolorNaglowkowSiatkiPoziom2 = Color.FromArgb(7, 8, 9),
                KolorSiatkiPoziom2 = Color.FromArgb(10, 11, 12),
                KolorSiatkiPoziom2Naprzemienny = Color.FromArgb(13, 14, 15),
                KolorSiatkiPoziom2Zaznaczenie = Color.FromArgb(16, 17, 18),
                KolorSiatkiPoziom2ZaznaczenieTekst = Color.FromArgb(19, 20, 21),
                RozmiarCzcionkiPt = 10.5f,
                AutomatycznieOznaczajRobocze = false
            };
            MenedzerUstawien.ZapiszUstawienia(ustawienia);
            var odczytane = MenedzerUstawien.DajAktualneUstawienia();

            // Reflection covers every public property, so a new property in Ustawienia is checked
            // automatically.
            foreach (var wlasciwosc in typeof(Ustawienia).GetProperties())
            {
                object oczekiwane = wlasciwosc.GetValue(ustawienia), jest = wlasciwosc.GetValue(odczytane);
                if (oczekiwane is Color)
                {
                    // Colours are compared by ARGB because Color equality also compares names, and
                    // a colour read back might not carry the original's name.
                    oczekiwane = ((Color)oczekiwane).ToArgb();
                    jest = ((Color)jest).ToArgb();
                }
                Assert.Equal(oczekiwane, jest);
            }
        }

        [Fact]
        public void BrakujacyLubBlednyKluczZostawiaDomyslna()
        {
            // Each key is unusable: an unknown enum name, an unparsable colour, an empty number
            // and "tak" for a boolean. Every one must fall back to its default.
            PlikExe("<add key=\"domyslnaPrezentacjaSpraw\" value=\"Nic\" /><add key=\"kolorSiatkiPoziom1\" value=\"zielony\" />"
                + "<add key=\"rozmiarCzcionkiPt\" value=\"\" /><add key=\"autoOznaczenieSprawyJakoRobocza\" value=\"tak\" />");
            MenedzerUstawien.UstawKoloryDomyslne(Color.White, Color.Gray);
            var ustawienia = MenedzerUstawien.DajAktualneUstawienia();

            Assert.Equal(SposobPrezentacjiSpraw.WgOsob, ustawienia.DomyslnySposobPrezentacjiSpraw);
            // The first default colour feeds level 1 and the second feeds the level-2 alternate
            // colour.
            Assert.Equal(Color.White.ToArgb(), ustawienia.KolorSiatkiPoziom1.ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), ustawienia.KolorSiatkiPoziom2Naprzemienny.ToArgb());
            // An empty size gives null rather than zero.
            Assert.Null(ustawienia.RozmiarCzcionkiPt);
            Assert.True(ustawienia.AutomatycznieOznaczajRobocze);
            Assert.True(ustawienia.UzyjKolorowSystemowych);
            Assert.Equal(string.Empty, ustawienia.DomyslnyUzytkownik);
        }
    }

    public class SprawaFlagaTesty
    {
        [Fact]
        public void FlagaZBitowIZPowrotem()
        {
            // No flags gives null, not an empty string; "R" and "W" combine in that order.
            Assert.Null(SprawaFlaga.DajFlage(false, false));
            Assert.Equal("R", SprawaFlaga.DajFlage(true, false));
            Assert.Equal("W", SprawaFlaga.DajFlage(false, true));
            Assert.Equal("RW", SprawaFlaga.DajFlage(true, true));
            Assert.True(SprawaFlaga.CzyFlagaRobocza("RW") && SprawaFlaga.CzyFlagaWazna("RW") && SprawaFlaga.CzyFlagaRoboczaIWazna("RW"));
            // Unrecognised text such as "x" counts as neither flag.
            Assert.False(SprawaFlaga.CzyFlagaRobocza("W") || SprawaFlaga.CzyFlagaWazna("R") || SprawaFlaga.CzyFlagaRobocza("x"));
        }

        [Fact]
        public void ZmianaFlagiRoboczejZachowujeWazna()
        {
            // Only the R part changes and W is kept. Unknown text is treated as having no flags,
            // and clearing R from "R" leaves null.
            Assert.Equal("RW", SprawaFlaga.ZmienFlageRobocza("W", true));
            Assert.Equal("R", SprawaFlaga.ZmienFlageRobocza(null, true));
            Assert.Equal("R", SprawaFlaga.ZmienFlageRobocza("x", true));
            Assert.Equal("W", SprawaFlaga.ZmienFlageRobocza("RW", false));
            Assert.Null(SprawaFlaga.ZmienFlageRobocza("R", false));
            Assert.Equal("W", SprawaFlaga.ZmienFlageRobocza("W", false));
        }
    }
}
