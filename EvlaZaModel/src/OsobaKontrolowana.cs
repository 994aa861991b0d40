/*
 * Holds a checked person's personal data, two addresses and up to two identity documents, with
 * change notification on every stored property and equality by Id. The birth date is stored as
 * text in FormatDatyUrodzeniaStr form, and DataUrodzenia converts to and from that text.
 * DataUrodzenia and the other derived text properties are marked JsonIgnore, so Newtonsoft
 * serialization writes only stored values. The copy constructor builds fresh nested places,
 * addresses and document kinds, and the text properties give display strings with "(brak)" where
 * data is missing.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class OsobaKontrolowana : INotifyPropertyChanged
    {
        /// <summary>
        /// The DataUrodzenia getter and setter share this format, so a stored string must match it
        /// exactly to parse back.
        /// </summary>
        public const string FormatDatyUrodzeniaStr = "yyyy-MM-dd";

        int id;
        string nazwisko;
        string imie;
        string pesel;
        string imionaRodzicow;
        string nazwiskoRodowe;
        string dataUrodzeniaStr;
        Miejscowosc miejsceUrodzenia;
        Adres adresZameldowania;
        Adres adresZamieszkania;
        string seriaINumerDokumentuToz;
        RodzajDokumentuTozsamosci rodzajDokumentuToz;
        string seriaINumerDokumentuToz2;
        RodzajDokumentuTozsamosci rodzajDokumentuToz2;
        string operZaloz;
        DateTime? dataCzasZaloz;
        string oper;
        DateTime? dataCzas;

        public OsobaKontrolowana()
        {
        }

        /// <summary>
        /// Requires a non-null osoba. Strings, Id and the nullable dates are copied as values. The
        /// nested objects are rebuilt through their own copy constructors, so edits to the copy's
        /// addresses or places leave the source untouched. Event subscribers are not copied.
        /// </summary>
        public OsobaKontrolowana(OsobaKontrolowana osoba)
        {
            id = osoba.id;
            nazwisko = osoba.nazwisko;
            imie = osoba.imie;
            pesel = osoba.pesel;
            imionaRodzicow = osoba.imionaRodzicow;
            nazwiskoRodowe = osoba.nazwiskoRodowe;
            dataUrodzeniaStr = osoba.dataUrodzeniaStr;
            miejsceUrodzenia = osoba.miejsceUrodzenia != null ? new Miejscowosc(osoba.miejsceUrodzenia) : null;
            adresZameldowania = osoba.adresZameldowania != null ? new Adres(osoba.adresZameldowania) : null;
            adresZamieszkania = osoba.adresZamieszkania != null ? new Adres(osoba.adresZamieszkania) : null;
            seriaINumerDokumentuToz = osoba.seriaINumerDokumentuToz;
            rodzajDokumentuToz = osoba.rodzajDokumentuToz != null ? new RodzajDokumentuTozsamosci(osoba.rodzajDokumentuToz) : null;
            seriaINumerDokumentuToz2 = osoba.seriaINumerDokumentuToz2;
            rodzajDokumentuToz2 = osoba.rodzajDokumentuToz2 != null ? new RodzajDokumentuTozsamosci(osoba.rodzajDokumentuToz2) : null;
            operZaloz = osoba.operZaloz;
            dataCzasZaloz = osoba.dataCzasZaloz;
            oper = osoba.oper;
            dataCzas = osoba.dataCzas;
        }

        public int Id
        {
            get { return id; }
            set { id = value; OnPropertyChaged("Id"); }
        }

        public string Nazwisko
        {
            get { return nazwisko; }
            set { nazwisko = value; OnPropertyChaged("Nazwisko"); }
        }

        public string Imie
        {
            get { return imie; }
            set { imie = value; OnPropertyChaged("Imie"); }
        }

        [JsonIgnore]
        public string ImieNazwisko
        {
            // Null parts become empty, so Imie "Jan" with no Nazwisko gives "Jan " with a trailing
            // space.
            get { return Imie + " " + Nazwisko; }
        }

        public string PESEL
        {
            get { return pesel; }
            set { pesel = value; OnPropertyChaged("PESEL"); }
        }

        public string ImionaRodzicow
        {
            get { return imionaRodzicow; }
            set { imionaRodzicow = value; OnPropertyChaged("ImionaRodzicow"); }
        }

        public string NazwiskoRodowe
        {
            get { return nazwiskoRodowe; }
            set { nazwiskoRodowe = value; OnPropertyChaged("NazwiskoRodowe"); }
        }

        /// <summary>
        /// W formacie "yyyy-MM-dd"
        /// </summary>
        public string DataUrodzeniaStr
        {
            get { return dataUrodzeniaStr; }
            set { dataUrodzeniaStr = value; OnPropertyChaged("DataUrodzeniaStr"); }
        }

        [JsonIgnore]
        public DateTime? DataUrodzenia
        {
            get
            {
                DateTime? result = null;

                // Null or empty text gives null without any attempt to parse.
                if (!string.IsNullOrEmpty(dataUrodzeniaStr))
                {
                    try
                    {
                        // A null provider means the current culture is used. Text in any other
                        // shape, or an impossible date such as "1980-02-30", throws; the catch
                        // swallows it and null is returned.
                        result = DateTime.ParseExact(dataUrodzeniaStr, FormatDatyUrodzeniaStr, null);
                    }
                    catch
                    {}
                }
                
                return result;
            }

            set {
                // Only the date part is kept: a value of 1980-02-03 14:00 is stored as
                // "1980-02-03".
                if (value.HasValue)
                {
                    dataUrodzeniaStr = value.Value.ToString(FormatDatyUrodzeniaStr);
                }
                else
                {
                    // Clearing the date sets the stored text to null, so DataUrodzeniaStr reads
                    // null afterwards.
                    dataUrodzeniaStr = null;
                }

                OnPropertyChaged("DataUrodzenia"); 
            }
        }

        public Miejscowosc MiejsceUrodzenia
        {
            get { return miejsceUrodzenia; }
            set { miejsceUrodzenia = value; OnPropertyChaged("MiejsceUrodzenia"); }
        }

        public Adres AdresZameldowania
        {
            get { return adresZameldowania; }
            set { adresZameldowania = value; OnPropertyChaged("AdresZameldowania"); }
        }

        [JsonIgnore]
        public string AdresZameldowaniaText
        {
            get
            {
                // Returns "(brak)" only when there is no address object. An address with every
                // part empty still goes through AdresText.
                if (AdresZameldowania != null)
                    return AdresZameldowania.AdresText;

                return "(brak)";
            }
        }

        public Adres AdresZamieszkania
        {
            get { return adresZamieszkania; }
            set { adresZamieszkania = value; OnPropertyChaged("AdresZamieszkania"); }
        }

        [JsonIgnore]
        public string AdresZamieszkaniaText
        {
            get
            {
                if (AdresZamieszkania != null)
                    return AdresZamieszkania.AdresText;

                return "(brak)";
            }
        }

        public string SeriaINumerDokumentuToz
        {
            get { return seriaINumerDokumentuToz; }
            set { seriaINumerDokumentuToz = value; OnPropertyChaged("SeriaINumerDokumentuToz"); }
        }

        [JsonIgnore]
        public string Dowod1
        {
            get
            {
                // With no RodzajDokumentuToz, reading Nazwa throws NullReferenceException and the
                // catch supplies the fallback. Example: a kind named "D" with series "X1" gives
                // "D: X1".
                try
                {
                    return RodzajDokumentuToz.Nazwa + ": " + SeriaINumerDokumentuToz;
                }
                catch
                {
                    // In the fallback an empty series gives "(brak)" and a null series returns
                    // null. Any other series is returned bare, so "X1" stays "X1".
                    return SeriaINumerDokumentuToz == "" ? "(brak)" : SeriaINumerDokumentuToz;
                }
            }
        }

        [JsonIgnore]
        public string Dowod2
        {
            get
            {
                // Works like Dowod1, but for the second document kind and series.
                try
                {
                    return RodzajDokumentuToz2.Nazwa + ": " + SeriaINumerDokumentuToz2;
                }
                catch
                {
                    return SeriaINumerDokumentuToz2 == "" ? "(brak)" : SeriaINumerDokumentuToz2;
                }
            }
        }

        public RodzajDokumentuTozsamosci RodzajDokumentuToz
        {
            get { return rodzajDokumentuToz; }
            set { rodzajDokumentuToz = value; OnPropertyChaged("RodzajDokumentuToz"); }
        }

        public string SeriaINumerDokumentuToz2
        {
            get { return seriaINumerDokumentuToz2; }
            set { seriaINumerDokumentuToz2 = value; OnPropertyChaged("SeriaINumerDokumentuToz2"); }
        }

        public RodzajDokumentuTozsamosci RodzajDokumentuToz2
        {
            get { return rodzajDokumentuToz2; }
            set { rodzajDokumentuToz2 = value; OnPropertyChaged("RodzajDokumentuToz2"); }
        }

        /// <summary>
        /// OperZaloz, DataCzasZaloz, Oper and DataCzas are plain stored values that the copy
        /// constructor carries over unchanged.
        /// </summary>
        public string OperZaloz
        {
            get { return operZaloz; }
            set { operZaloz = value; OnPropertyChaged("OperZaloz"); }
        }

        public DateTime? DataCzasZaloz
        {
            get { return dataCzasZaloz; }
            set { dataCzasZaloz = value; OnPropertyChaged("DataCzasZaloz"); }
        }

        public string Oper
        {
            get { return oper; }
            set { oper = value; OnPropertyChaged("Oper"); }
        }

        public DateTime? DataCzas
        {
            get { return dataCzas; }
            set { dataCzas = value; OnPropertyChaged("DataCzas"); }
        }

        /// <summary>
        /// Because equality uses Id alone, a copy made by the copy constructor compares equal to
        /// its source.
        /// </summary>
        public override bool Equals(object obj)
        {
            var c = obj as OsobaKontrolowana;

            return c != null && c.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
