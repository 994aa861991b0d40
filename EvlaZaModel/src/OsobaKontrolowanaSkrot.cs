/*
 * Holds a person's identity and document strings. The birth date is stored as yyyy-MM-dd text, and
 * DataUrodzenia gives a parsed nullable DateTime over that text. Equality and hashing use only Id,
 * so two instances with the same Id match in sets and dictionaries even when their other fields
 * differ.
 */
using System;

namespace EvlaZa.Model
{
    public class OsobaKontrolowanaSkrot
    {
        public const string FormatDatyUrodzeniaStr = "yyyy-MM-dd";

        public OsobaKontrolowanaSkrot() { }

        /// <summary>
        /// Copy constructor. A null argument throws.
        /// </summary>
        public OsobaKontrolowanaSkrot(OsobaKontrolowanaSkrot osoba)
        {
            // Copies every stored field. NazwiskoImie and DataUrodzenia are computed, so copying
            // DataUrodzeniaStr also carries the date.
            this.Id = osoba.Id;
            this.Nazwisko = osoba.Nazwisko;
            this.Imie = osoba.Imie;
            this.PESEL = osoba.PESEL;
            this.ImionaRodzicow = osoba.ImionaRodzicow;
            this.NazwiskoRodowe = osoba.NazwiskoRodowe;
            this.MiejscowoscZamieszkania = osoba.MiejscowoscZamieszkania;
            this.SeriaINumerDokumentuToz = osoba.SeriaINumerDokumentuToz;
            this.RodzajDokumentuToz = osoba.RodzajDokumentuToz;
            this.DataUrodzeniaStr = osoba.DataUrodzeniaStr;
        }


        public int Id { get; set; } = 0;

        /// <summary>
        /// Read-only in effect, because the setter discards what it gets. Trim drops the separator
        /// when a part is missing: Nazwisko "Abc" with a null Imie gives "Abc ", which trims to
        /// "Abc".
        /// </summary>
        public string NazwiskoImie
        {
            get { return (Nazwisko + " " + Imie).Trim(); }
            set { }
        }

        public DateTime? DataUrodzenia
        {
            get
            {
                DateTime? result = null;
                // Null or empty text gives null. Text not in exact yyyy-MM-dd form, such as a
                // one-digit month, throws inside the try, the catch swallows it, and the result is
                // also null.
                if (!string.IsNullOrEmpty(DataUrodzeniaStr))
                    try
                    {
                        // A null provider makes ParseExact use the current culture.
                        result = DateTime.ParseExact(DataUrodzeniaStr, FormatDatyUrodzeniaStr, null);
                    }
                    catch { }
                return result;
            }
            set
            {
                // Clearing the date also clears the text. Otherwise the text is written in the
                // same format, so the getter can parse it back.
                if (value == null)
                    DataUrodzeniaStr = null;
                else
                    DataUrodzeniaStr = value.Value.ToString(FormatDatyUrodzeniaStr);
            }
        }

        public string DataUrodzeniaStr { get; set; } = null;

        public string Nazwisko { get; set; } = null;
        public string Imie { get; set; } = null;
        public string PESEL { get; set; } = null;
        public string ImionaRodzicow { get; set; } = null;
        public string NazwiskoRodowe { get; set; } = null;
        public string MiejscowoscZamieszkania { get; set; } = null;

        public string SeriaINumerDokumentuToz { get; set; } = null;
        public string RodzajDokumentuToz { get; set; } = null;

        /// <summary>
        /// Only Id is compared, so every instance still holding the default Id 0 equals every other
        /// such instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OsobaKontrolowanaSkrot ok)
                return ok.Id == this.Id;
            else
                return false;
        }

        /// <summary>
        /// Matches Equals: the same Id gives the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

    }
}
