/*
 * Holds one case record: its scalar data, references to the place, water body, group and offender,
 * and lists of guards, resolutions, referrals, tickets and seized fish and gear. Each property
 * ending in TXT is marked JsonIgnore, so Newtonsoft.Json skips it. Each one builds a display
 * string from its source property and shows "(brak)" when the value is missing; RodzajSprawyTXT
 * shows an empty string instead. Equality and hashing use Id alone. SprawaFlaga converts between
 * the Flaga codes "R", "W", "RW" or null and a pair of working/important booleans, and can switch
 * one part on or off without changing the other.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace EvlaZa.Model
{
    /// <summary>
    /// Model danych sprawy
    /// </summary>
    public class Sprawa : ICloneable
    {


        /// <summary>
        /// Konstruktor
        /// </summary>
        public Sprawa()
        {
            // Every list starts empty, so callers can add items straight away; a setter can still
            // put null back, which is why each list's TXT getter checks for null before looping.
            this.Straznicy = new List<StraznikVELRIVIK>();
            this.SposobyZalatwienia = new List<SposobZalatwienia>();
            this.SkierowaniaSprawy = new List<MiejsceSkierowania>();
            this.Mandaty = new List<Mandat>();
            ZakwestionowanySprzet = new List<ZakwestionowanySprzet>();
            this.ZakwestionowaneRyby = new List<ZakwestionowanaRyba>();
        }

        /// <summary>
        /// Identyfikator wewnętrzny sprawy
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Numer sprawy
        /// </summary>
        public string Numer { get; set; }

      
        /// <summary>
        /// Data sprawy
        /// </summary>
        public DateTime? Data { get; set; }
        /// <summary>
        /// Data sprawy w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string DataTXT
        {
            get
            {
                if (Data == null)
                {
                    return "(brak)";
                }

                // ToShortDateString follows the current thread culture, so the same date can print
                // in a different format on differently configured machines.
                return Data.Value.ToShortDateString();
            }
        }
        /// <summary>
        /// Rodzaj sprawy
        /// </summary>
        public RodzajSprawy? RodzajSprawy { get; set; }
        /// <summary>
        /// Rodzaj sprawy w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string RodzajSprawyTXT
        {
            get
            {
                // A null kind gives an empty string here, not the "(brak)" used by the other TXT
                // properties, so a blank cell means the kind is unknown.
                if (RodzajSprawy == null)
                {
                    return "";
                }

                // Concatenating with "" turns the enum into its member name, so RodzajSprawy.Karna
                // gives "Karna"; a value outside the enum prints as its number.
                return "" + RodzajSprawy;
            }
        }

        /// <summary>
        /// Miejscowość sprawy
        /// </summary>
        public Miejscowosc Miejscowosc { get; set; }

        /// <summary>
        /// Miejscowość sprawy w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string MiejscowoscTXT
        {
            get
            {
                if (Miejscowosc == null)
                {
                    return "(brak)";
                }

                return Miejscowosc.Nazwa;
            }
        }

        /// <summary>
        /// Zbiornik wodny
        /// </summary>
        public ZbiornikWodny ZbiornikWodny { get; set; }
        /// <summary>
        /// Zbiornik wodny w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string ZbiornikWodnyTXT
        {
            get
            {
                if (ZbiornikWodny == null)
                {
                    return "(brak)";
                }

                return ZbiornikWodny.Nazwa;
            }
        }

        /// <summary>
        /// Społeczna Straż Rybacka
        ///</summary>
        public SpolecznaEvlaZa SpolecznaEvlaZa { get; set; }
        /// <summary>
        /// Nazwa Społecznej Straży Rybackiej w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string SpolecznaEvlaZaTXT
        {
            get
            {
                if (SpolecznaEvlaZa == null)
                {
                    return "(brak)";
                }

                return SpolecznaEvlaZa.Nazwa;
            }
        }

        /// <summary>
        /// Sprawca sprawy
        /// </summary>
        public OsobaKontrolowana Sprawca { get; set; }

       
        /// <summary>
        /// Sprawca sprawy w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string SprawcaTXT
        {
            get
            {
                if (Sprawca == null)
                {
                    return "(brak)";
                }

                // Each missing part of the offender is replaced on its own by the brak field, so a
                // partial record still yields the full layout; with only Imie set to X the result
                // starts "X (brak); Imiona rodziców: (brak)". The ?. on MiejsceUrodzenia keeps a
                // missing birthplace from throwing.
                return (Sprawca.Imie ?? brak) + " " + (Sprawca.Nazwisko ?? brak)
                     + "; Imiona rodziców: " + (Sprawca.ImionaRodzicow ?? brak)
                     + "; Nazwisko rodowe: " + (Sprawca.NazwiskoRodowe ?? brak)
                     + "; Urodzony " + (Sprawca.DataUrodzeniaStr ?? brak)
                     + " w " + (Sprawca.MiejsceUrodzenia?.Nazwa ?? brak);
            }
        }


        /// <summary>
        /// Opis sprawy
        /// </summary>
        public string Opis { get; set; }

        /// <summary>
        /// Placeholder text read by SprawcaTXT; as a private field without an attribute, it is left
        /// out by Newtonsoft.Json's default serialization.
        /// </summary>
        private string brak = "(brak)";

        /// <summary>
        /// Sposób(y) zakończenia sprawy
        /// </summary>
        public List<SposobZalatwienia> SposobyZalatwienia { get; set; }
        /// <summary>
        /// Sposób(y) zakończenia sprawy w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string SposobZalatwieniaTXT
        {
            get
            {
                if (SposobyZalatwienia == null)
                {
                    return "(brak)";
                }

                string otxt = "";
                foreach (var m in SposobyZalatwienia)
                {
                    // The separator is added only once otxt already holds text, so names are
                    // joined by a blank line (two NewLines) with nothing before the first; names
                    // "A" and "B" give "A", NewLine, NewLine, "B".
                    if (otxt != "")
                    {
                        otxt += Environment.NewLine + Environment.NewLine;
                    }
                    otxt += m.Nazwa;
                }

                // An empty list leaves otxt empty, and so do items whose names are all null or
                // empty; either case falls back to "(brak)".
                if (otxt == "")
                {
                    otxt = "(brak)";
                }

                return otxt;
            }
        }

        /// <summary>
        /// Opis sposobu(ów) zakończenia sprawy 
        /// </summary>
        public string OpisSposobuZalatwienia { get; set; }

        /// <summary>
        /// Straznicy
        ///</summary>
        public List<StraznikVELRIVIK> Straznicy { get; set; }

        /// <summary>
        /// Straznicy w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string StraznicyTXT
        {
            get
            {
                if (Straznicy == null)
                {
                    return "(brak)";
                }

                string otxt = "";
                // Same joining as SposobZalatwieniaTXT, using each guard's NazwiskoImie, with a
                // blank line between guards.
                foreach (var m in Straznicy)
                {
                    if (otxt != "")
                    {
                        otxt += Environment.NewLine + Environment.NewLine;
                    }
                    otxt += m.NazwiskoImie;
                }

                // No guards, or guards whose NazwiskoImie values are all empty, show as "(brak)".
                if (otxt == "")
                {
                    otxt = "(brak)";
                }

                return otxt;
            }
        }

        /// <summary>
        /// Dane pozostałych świadków
        /// </summary>
        public string SwiadkowieInni { get; set; }
        /// <summary>
        /// Świadkowie inni w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string SwiadkowieInniTXT
        {
            get
            {
                // IsNullOrWhiteSpace means a value made only of spaces or line breaks also shows
                // as "(brak)"; any other value is returned as stored, untrimmed.
                if (string.IsNullOrWhiteSpace(SwiadkowieInni))
                {
                    return "(brak)";
                }
                return SwiadkowieInni;
            }
        }

        /// <summary>
        /// Zakwestionowane inne niewymienione w tabeli. W razie zakwestionowanych ryb i sprzętu systemowego należy ich dodać przez pola ZakwestionowaneRyby i ZakwestionowanySprzet
        /// </summary>
        public string ZakwestionowanoInne { get; set; }

        /// <summary>
        /// Zakwestionowane inne w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string ZakwestionowanoInneTXT
        {
            get
            {
                // Same rule as SwiadkowieInniTXT: whitespace-only text counts as missing, and any
                // other text is returned unchanged.
                if (string.IsNullOrWhiteSpace(ZakwestionowanoInne))
                {
                    return "(brak)";
                }
                return ZakwestionowanoInne;
            }
        }

        public bool CzyImport { get; set; }

        /// <summary>
        /// Flaga sprawy: R - robocza, W - ważna, RW - robocza i ważna, null - brak
        /// </summary>
        public string Flaga { get; set; }
        /// <summary>
        /// Operator zakładający
        /// </summary>
        public string OperZaloz { get; set; }
        /// <summary>
        /// Data i czas operacji zakładającej
        /// </summary>
        public DateTime? DataCzasZaloz { get; set; }
        /// <summary>
        /// Operator modyfikujący
        /// </summary>
        public string Oper { get; set; }
        /// <summary>
        /// Data i czas operacji modyfikującej
        /// </summary>
        public DateTime? DataCzas { get; set; }

        /// <summary>
        /// Miejsca skierowania sprawy
        /// </summary>
        public List<MiejsceSkierowania> SkierowaniaSprawy { get; set; }
        /// <summary>
        /// Miejsca skierowania sprawy w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string SkierowaniaSprawyTXT
        {
            get
            {
                if (SkierowaniaSprawy == null)
                {
                    return "(brak)";
                }

                string otxt = "";
                // Referral places are joined by a blank line from their Nazwa values, in list
                // order.
                foreach (var m in SkierowaniaSprawy)
                {
                    if (otxt != "")
                    {
                        otxt += Environment.NewLine + Environment.NewLine;
                    }
                    otxt += m.Nazwa;
                }

                // An empty list, or places with empty names only, give "(brak)".
                if (otxt == "")
                {
                    otxt = "(brak)";
                }

                return otxt;
            }
        }
        /// <summary>
        /// Lista mandatów powiązanych ze sprawą
        /// </summary>
        public List<Mandat> Mandaty { get; set; }

        /// <summary>
        /// Mandaty w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string MandatyTXT
        {
            get
            {
                if (Mandaty == null)
                {
                    return "(brak)";
                }

                string otxt = "";
                // Each ticket contributes its MandatOpis, and tickets are separated by a blank
                // line in list order.
                foreach (var m in Mandaty)
                {
                    if (otxt != "")
                    {
                        otxt += Environment.NewLine + Environment.NewLine;
                    }
                    otxt += m.MandatOpis;
                }

                // No tickets, or tickets whose descriptions are all empty, give "(brak)".
                if (otxt == "")
                {
                    otxt = "(brak)";
                }

                return otxt;
            }
        }
        /// <summary>
        /// Lista zakwestionowanych ryb
        /// </summary>
        public List<ZakwestionowanaRyba> ZakwestionowaneRyby { get; set; }
        /// <summary>
        /// Zakwestionowanych Ryby w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string ZakwestionowaneRybyTXT
        {
            get
            {
                if (ZakwestionowaneRyby == null)
                {
                    return "(brak)";
                }

                string otxt = "";
                // Each seized-fish entry contributes its RybyOpis, and entries are joined in the
                // same blank-line format as the other lists.
                foreach (var m in ZakwestionowaneRyby)
                {
                    if (otxt != "")
                    {
                        otxt += Environment.NewLine + Environment.NewLine;
                    }
                    otxt += m.RybyOpis;
                }

                if (otxt == "")
                {
                    otxt = "(brak)";
                }

                return otxt;
            }
        }
        /// <summary>
        /// Lista zakwestionowanego sprzętu
        /// </summary>
        public List<ZakwestionowanySprzet> ZakwestionowanySprzet { get; set; }
        /// <summary>
        /// Zakwestionowany sprzęt w postaci łańcucha
        /// </summary>
        [JsonIgnore]
        public string ZakwestionowanySprzetTXT
        {
            get
            {
                if (ZakwestionowanySprzet == null)
                {
                    return "(brak)";
                }

                string otxt = "";
                // Each seized-gear entry contributes its SprzetuOpis, and entries are joined in
                // the same blank-line format as the other lists.
                foreach (var m in ZakwestionowanySprzet)
                {
                    if (otxt != "")
                    {
                        otxt += Environment.NewLine + Environment.NewLine;
                    }
                    otxt += m.SprzetuOpis;
                }

                // An empty gear list, or entries with empty descriptions only, fall back to
                // "(brak)".
                if (otxt == "")
                {
                    otxt = "(brak)";
                }

                return otxt;
            }
        }

        /// <summary>
        /// Metoda deklarowana by spełnić wymogi interfejsu ICloneable 
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. The clone shares the same list instances and
            // referenced objects with the original, so adding to the clone's Mandaty also changes
            // the original's list; only value-type and string properties are separate.
            return MemberwiseClone();
        }

        /// <summary>
        /// Two cases are equal when their Id values match, whatever their other fields hold; for
        /// example, two new records that both still have Id 0 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Sprawa v = obj as Sprawa;
            if (v == null)
            {
                return false;
            }

            return v.Id == this.Id;

        }

        /// <summary>
        /// The hash comes from Id alone to match Equals, so a Sprawa stored as a dictionary key or
        /// HashSet item must not have its Id changed while it is stored.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    /// <summary>
    /// Static helpers for the Flaga string, which is expected to be one of the three constants or
    /// null, meaning neither part is set.
    /// </summary>
    public class SprawaFlaga
    {
        public const string FlagaRobocza = "R";
        public const string FlagaWazna = "W";
        public const string FlagaRoboczaWazna = "RW";

        /// <summary>
        /// Maps the two booleans to a code: (true, false) gives "R", (false, true) gives "W",
        /// (true, true) gives "RW", and (false, false) passes all three tests and returns null.
        /// </summary>
        public static string DajFlage(bool robocza, bool wazna)
        {
            if (robocza && !wazna)
            {
                return FlagaRobocza;
            }

            if (!robocza & wazna)
            {
                return FlagaWazna;
            }

            if (robocza & wazna)
            {
                return FlagaRoboczaWazna;
            }

            return null;
        }

        /// <summary>
        /// A flag counts as working when it is "R" or "RW". The comparison is exact and
        /// case-sensitive, so "r", "WR" or null give false.
        /// </summary>
        public static bool CzyFlagaRobocza(string flaga)
        {
            return flaga == FlagaRobocza ||
                flaga == FlagaRoboczaWazna;
        }

        /// <summary>
        /// A flag counts as important when it is "W" or "RW". The comparison is exact, so null or
        /// any other string gives false.
        /// </summary>
        public static bool CzyFlagaWazna(string flaga)
        {
            return flaga == FlagaWazna ||
                flaga == FlagaRoboczaWazna;
        }

        public static bool CzyFlagaRoboczaIWazna(string flaga)
        {
            return flaga == FlagaRoboczaWazna;
        }

        /// <summary>
        /// Sets or clears the working part and keeps the important part. Turning it on changes "W"
        /// to "RW" and null to "R"; turning it off changes "RW" to "W" and "R" to null. A flag that
        /// already matches the request is returned unchanged.
        /// </summary>
        public static string ZmienFlageRobocza(string flaga, bool czyNaRobocza)
        {
            if (czyNaRobocza)
            {
                if (!CzyFlagaRobocza(flaga))
                {
                    if (flaga == FlagaWazna)
                    {
                        flaga = FlagaRoboczaWazna;
                    }
                    else
                    {
                        // Any value that is neither working nor "W", including null or an
                        // unrecognized string, is replaced by "R".
                        flaga = FlagaRobocza;
                    }

                }

            }
            else
            {
                // When clearing, a value other than "R" or "RW" is returned as it came, whether
                // that is "W", null or an unrecognized string.
                if (CzyFlagaRobocza(flaga))
                {
                    if (flaga == FlagaRoboczaWazna)
                    {
                        flaga = FlagaWazna;
                    }
                    else
                    {
                        flaga = null;
                    }

                }
            }
            return flaga;
        }


        /// <summary>
        /// Mirror of ZmienFlageRobocza for the important part. Turning it on changes "R" to "RW"
        /// and null or any other value to "W"; turning it off changes "RW" to "R" and "W" to null,
        /// and leaves other values unchanged.
        /// </summary>
        public static string ZmienFlageWazna(string flaga, bool czyNaWazna)
        {
            if (czyNaWazna)
            {
                if (!CzyFlagaWazna(flaga))
                {
                    if (flaga == FlagaRobocza)
                    {
                        flaga = FlagaRoboczaWazna;
                    }
                    else
                    {
                        flaga = FlagaWazna;
                    }

                }

            }
            else
            {
                if (CzyFlagaWazna(flaga))
                {
                    if (flaga == FlagaRoboczaWazna)
                    {
                        flaga = FlagaRobocza;
                    }
                    else
                    {
                        flaga = null;
                    }

                }
            }

            return flaga;
        }
    }
}
