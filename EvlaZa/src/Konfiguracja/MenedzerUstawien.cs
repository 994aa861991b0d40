/*
 * Loads application settings from the appSettings section of one executable's configuration file
 * into a Ustawienia object, caches that object, and writes settings back. Konfiguruj sets the
 * executable path and UstawKoloryDomyslne sets the fallback grid colours. Both should run before
 * the first DajAktualneUstawienia, because the cache takes the fallbacks when it is built. Each
 * read returns a clone of the cached object, so callers can change their copy freely. Nothing
 * reaches the file until ZapiszUstawienia saves it, and that call also drops the cache so the next
 * read reloads from disk. A missing or unparsable entry keeps its default without any error.
 */
using EvlaZa.Widok;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace EvlaZa.Konfiguracja
{
    public static class MenedzerUstawien
    {
        /// <summary>
        /// Path of the executable whose configuration is read and written. It stays empty until
        /// Konfiguruj runs.
        /// </summary>
        private static string PlikExe = string.Empty;
        /// <summary>
        /// Settings built on the first read. Null means the next DajAktualneUstawienia must reload
        /// them from the file, and ZapiszUstawienia forces that by setting it back to null.
        /// </summary>
        private static Ustawienia aktualneUstawienia = null;

        /// <summary>
        /// Keys of the appSettings entries. The same constant is used for reading and for writing
        /// each value, so renaming one leaves values already saved under the old key unread.
        /// </summary>
        private const string AppConfigConnectionString = "connectionString";
        private const string AppConfigDomyslaPrezentacjaSpraw = "domyslnaPrezentacjaSpraw";
        private const string AppConfigDomyslnyUzytkownik = "domyslnyUzytkownik";
        private const string AppConfigUzyjKolorowSystemowych = "uzyjKolorowSystemowych";
        private const string AppConfigKolorSiatkiPoziom1 = "kolorSiatkiPoziom1";
        private const string AppConfigKolorSiatkiPoziom1Naprzemienny = "kolorSiatkiPoziom1Naprzemienny";
        private const string AppConfigKolorNaglowkowSiatkiPoziom2 = "kolorNaglowkowSiatkiPoziom2";
        private const string AppConfigKolorSiatkiPoziom2 = "kolorSiatkiPoziom2";
        private const string AppConfigKolorSiatkiPoziom2Naprzemienny = "kolorSiatkiPoziom2Naprzemienny";
        private const string AppConfigKolorSiatkiPoziom2Zaznaczenie = "kolorSiatkiPoziom2Zaznaczenie";
        private const string AppConfigKolorSiatkiPoziom2ZaznaczenieTekst = "kolorSiatkiPoziom2ZaznaczenieTekst";
        private const string AppConfigRozmiarCzcionki = "rozmiarCzcionkiPt";
        private const string AppConfigAutoSprawaRobocza = "autoOznaczenieSprawyJakoRobocza";

        /// <summary>
        /// Fallbacks for the level-1 colours, and also for the level-2 row colours when no entry
        /// overrides them. They hold the default Color value until UstawKoloryDomyslne sets them.
        /// </summary>
        private static Color domyslnyKolorSiatkiPoziom1;
        private static Color domyslnyKolorSiatkiPoziom1Naprzemienny;

        /// <summary>
        /// Only stores the path and neither loads anything nor clears the cache. A path change
        /// after the first read therefore takes effect only once ZapiszUstawienia resets
        /// aktualneUstawienia.
        /// </summary>
        public static void Konfiguruj(string plikExe)
        {
            PlikExe = plikExe;
        }

        /// <summary>
        /// These values are copied into settings only when the cache is next built. Calling this
        /// after the first read changes nothing visible until the cache is cleared.
        /// </summary>
        public static void UstawKoloryDomyslne(Color kolorSiatkiPoziom1, Color kolorSiatkiPoziom1Naprzemienny)
        {
            domyslnyKolorSiatkiPoziom1 = kolorSiatkiPoziom1;
            domyslnyKolorSiatkiPoziom1Naprzemienny = kolorSiatkiPoziom1Naprzemienny;
        }

        public static Ustawienia DajAktualneUstawienia()
        {
            // Settings are built only once; later calls go straight to the clone below.
            if (aktualneUstawienia == null)
            {
                FileInfo plikInfo = new FileInfo(PlikExe);

                // OpenExeConfiguration with a path opens the .config file that belongs to that
                // executable.
                Configuration config = ConfigurationManager.OpenExeConfiguration(PlikExe);
                KeyValueConfigurationCollection settings = config.AppSettings.Settings;

                // Defaults used when an entry is absent or fails to parse: no connection string,
                // WgOsob, an empty user, system colours on, system header and selection colours,
                // and automatic marking on.
                string connectionString = null;
                var domyslaPrezentacjaSpraw = SposobPrezentacjiSpraw.WgOsob;
                var domyslnyUzytkownik = string.Empty;
                var uzyjKolorowSystemowych = true;
                var kolorSiatkiPoziom1 = domyslnyKolorSiatkiPoziom1;
                var kolorSiatkiPoziom1Naprzemienny = domyslnyKolorSiatkiPoziom1Naprzemienny;
                var kolorNaglowkowSiatkiPoziom2 = SystemColors.Control;
                // Level-2 rows fall back to the level-1 fallbacks, not to any level-1 value read
                // from the file, so a saved kolorSiatkiPoziom1 does not carry over into level 2.
                var kolorSiatkiPoziom2 = domyslnyKolorSiatkiPoziom1;
                var kolorSiatkiPoziom2Naprzemienny = domyslnyKolorSiatkiPoziom1Naprzemienny;
                var kolorSiatkiPoziom2Zaznaczenie = SystemColors.Highlight;
                var kolorSiatkiPoziom2ZaznaczenieTekst = SystemColors.HighlightText;
                  // Null means no font size was configured.
                  float? rozmiarCzcionki = null;
                  bool autoSprawaRobocza = true;

                // The indexer yields null for an absent key, hence the null checks. A key that is
                // present with an empty value is kept as an empty string.
                var configString = settings[AppConfigConnectionString];

                if (configString != null)
                {
                    connectionString = configString.Value;
                }

                configString = settings[AppConfigDomyslaPrezentacjaSpraw];
                if (configString != null)
                {
                    // Enum.Parse accepts a member name such as WgSpraw or a number such as 0. Any
                    // other text throws, and the catch keeps WgOsob.
                    try
                    {
                        domyslaPrezentacjaSpraw = (SposobPrezentacjiSpraw)Enum.Parse(typeof(SposobPrezentacjiSpraw), configString.Value);
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigDomyslnyUzytkownik];
                if (configString != null)
                {
                    domyslnyUzytkownik = configString.Value;
                }

                configString = settings[AppConfigUzyjKolorowSystemowych];
                if (configString != null)
                {
                    try
                    {
                        // bool.Parse accepts True or False in any letter case. Anything else,
                        // including an empty value, throws and leaves the default of true.
                        uzyjKolorowSystemowych = bool.Parse(configString.Value);
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigKolorSiatkiPoziom1];
                if (configString != null)
                {
                    try
                    {
                        // Colours are stored as the signed 32-bit ARGB integer. For example,
                        // opaque white is -1 and opaque red (0xFFFF0000) is -65536. FromArgb turns
                        // that number back into a colour, and text that is not an integer keeps
                        // the default.
                        kolorSiatkiPoziom1 = Color.FromArgb(int.Parse(configString.Value));
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigKolorSiatkiPoziom1Naprzemienny];
                if (configString != null)
                {
                    try
                    {
                        kolorSiatkiPoziom1Naprzemienny = Color.FromArgb(int.Parse(configString.Value));
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigKolorNaglowkowSiatkiPoziom2];
                if (configString != null)
                {
                    try
                    {
                        kolorNaglowkowSiatkiPoziom2 = Color.FromArgb(int.Parse(configString.Value));
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigKolorSiatkiPoziom2];
                if (configString != null)
                {
                    try
                    {
                        kolorSiatkiPoziom2 = Color.FromArgb(int.Parse(configString.Value));
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigKolorSiatkiPoziom2Naprzemienny];
                if (configString != null)
                {
                    try
                    {
                        kolorSiatkiPoziom2Naprzemienny = Color.FromArgb(int.Parse(configString.Value));
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigKolorSiatkiPoziom2Zaznaczenie];
                if (configString != null)
                {
                    try
                    {
                        kolorSiatkiPoziom2Zaznaczenie = Color.FromArgb(int.Parse(configString.Value));
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigKolorSiatkiPoziom2ZaznaczenieTekst];
                if (configString != null)
                {
                    try
                    {
                        kolorSiatkiPoziom2ZaznaczenieTekst = Color.FromArgb(int.Parse(configString.Value));
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigRozmiarCzcionki];
                // An empty value counts as missing, because ZapiszUstawienia writes an empty
                // string when no size is set. This lets a null size survive a save and reload.
                if (configString != null && !string.IsNullOrEmpty(configString.Value))
                {
                    try
                    {

                        // Invariant culture matches how the size is written, so 10.5 reads as 10.5
                        // even where the local decimal separator is a comma.
                        rozmiarCzcionki = float.Parse(configString.Value, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                configString = settings[AppConfigAutoSprawaRobocza];
                if (configString != null)
                {
                    try
                    {
                        autoSprawaRobocza = bool.Parse(configString.Value);
                    }
                    catch
                    {
                        //jest, co jest
                    }
                }

                // Cached only after every entry is resolved, so the object holds whatever mix of
                // file values and defaults was found.
                aktualneUstawienia = new Ustawienia
                {
                    ConnectionString = connectionString,
                    DomyslnySposobPrezentacjiSpraw = domyslaPrezentacjaSpraw,
                    DomyslnyUzytkownik = domyslnyUzytkownik,
                    UzyjKolorowSystemowych = uzyjKolorowSystemowych,
                    KolorSiatkiPoziom1 = kolorSiatkiPoziom1,
                    KolorSiatkiPoziom1Naprzemienny = kolorSiatkiPoziom1Naprzemienny,
                    KolorNaglowkowSiatkiPoziom2 = kolorNaglowkowSiatkiPoziom2,
                    KolorSiatkiPoziom2 = kolorSiatkiPoziom2,
                    KolorSiatkiPoziom2Naprzemienny = kolorSiatkiPoziom2Naprzemienny,
                    KolorSiatkiPoziom2Zaznaczenie = kolorSiatkiPoziom2Zaznaczenie,
                    KolorSiatkiPoziom2ZaznaczenieTekst = kolorSiatkiPoziom2ZaznaczenieTekst,
                    RozmiarCzcionkiPt = rozmiarCzcionki,
                    AutomatycznieOznaczajRobocze = autoSprawaRobocza
                };

            }
            // Hands out a copy so that a caller's edits change neither the cache nor the values
            // other callers receive.
            return (Ustawienia)aktualneUstawienia.Clone();
        }

        /// <summary>
        /// Writes every property of ustawienia to the file, replacing the matching entries, then
        /// saves and invalidates the cache. Other appSettings keys are left as they were.
        /// </summary>
        public static void ZapiszUstawienia(Ustawienia ustawienia)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(PlikExe);
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;

            // Each key is removed before it is added, so the collection ends with a single entry
            // holding the new value.
            settings.Remove(AppConfigConnectionString);
            settings.Add(AppConfigConnectionString, ustawienia.ConnectionString);

            settings.Remove(AppConfigDomyslaPrezentacjaSpraw);
            settings.Add(AppConfigDomyslaPrezentacjaSpraw, ustawienia.DomyslnySposobPrezentacjiSpraw.ToString());

            settings.Remove(AppConfigDomyslnyUzytkownik);
            settings.Add(AppConfigDomyslnyUzytkownik, ustawienia.DomyslnyUzytkownik.ToString());

            settings.Remove(AppConfigUzyjKolorowSystemowych);
            settings.Add(AppConfigUzyjKolorowSystemowych, ustawienia.UzyjKolorowSystemowych.ToString());

            settings.Remove(AppConfigKolorSiatkiPoziom1);
            // ToArgb gives the integer form that the reader turns back into a colour with
            // int.Parse and FromArgb.
            settings.Add(AppConfigKolorSiatkiPoziom1, ustawienia.KolorSiatkiPoziom1.ToArgb().ToString());

            settings.Remove(AppConfigKolorSiatkiPoziom1Naprzemienny);
            settings.Add(AppConfigKolorSiatkiPoziom1Naprzemienny, ustawienia.KolorSiatkiPoziom1Naprzemienny.ToArgb().ToString());

            settings.Remove(AppConfigKolorNaglowkowSiatkiPoziom2);
            settings.Add(AppConfigKolorNaglowkowSiatkiPoziom2, ustawienia.KolorNaglowkowSiatkiPoziom2.ToArgb().ToString());

            settings.Remove(AppConfigKolorSiatkiPoziom2);
            settings.Add(AppConfigKolorSiatkiPoziom2, ustawienia.KolorSiatkiPoziom2.ToArgb().ToString());

            settings.Remove(AppConfigKolorSiatkiPoziom2Naprzemienny);
            settings.Add(AppConfigKolorSiatkiPoziom2Naprzemienny, ustawienia.KolorSiatkiPoziom2Naprzemienny.ToArgb().ToString());

            settings.Remove(AppConfigKolorSiatkiPoziom2Zaznaczenie);
            settings.Add(AppConfigKolorSiatkiPoziom2Zaznaczenie, ustawienia.KolorSiatkiPoziom2Zaznaczenie.ToArgb().ToString());

            settings.Remove(AppConfigKolorSiatkiPoziom2ZaznaczenieTekst);
            settings.Add(AppConfigKolorSiatkiPoziom2ZaznaczenieTekst, ustawienia.KolorSiatkiPoziom2ZaznaczenieTekst.ToArgb().ToString());

            settings.Remove(AppConfigRozmiarCzcionki);
            // A null size is saved as an empty string, which the reader treats as no size.
            string valueRozmiar = string.Empty;
            if (ustawienia.RozmiarCzcionkiPt.HasValue)
            {
                valueRozmiar = ustawienia.RozmiarCzcionkiPt
                    .Value.ToString(CultureInfo.InvariantCulture);
            }
            settings.Add(AppConfigRozmiarCzcionki, valueRozmiar);

            settings.Remove(AppConfigAutoSprawaRobocza);
            // Writes True or False, which bool.Parse reads back.
            settings.Add(AppConfigAutoSprawaRobocza, ustawienia.AutomatycznieOznaczajRobocze.ToString(CultureInfo.InvariantCulture));

            // The cache is cleared only after Save returns. If saving throws, the old cached
            // settings stay in place.
            config.Save();
            aktualneUstawienia = null;

        }
    }
}
