/*
 * Holds a postal address, and every setter raises PropertyChanged even when the value is
 * unchanged. The copy constructor gives an independent copy whose two Miejscowosc references are
 * new objects, so editing the copy's places does not touch the source. CzyJestWypelniony tells
 * whether any part is set, and AdresText renders the parts as three display lines that Newtonsoft
 * serialization skips.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class Adres : INotifyPropertyChanged
    {
        string ulica = null;
        string nrDomu = null;
        string nrLokalu = null;
        Miejscowosc miejscowosc = null;
        Miejscowosc poczta = null;
        string kodPocztowy = null;

        public Adres()
        {
        }

        /// <summary>
        /// Requires a non-null adres. Subscribers to the source's PropertyChanged are not carried
        /// over. The copied places reset CzyAktywny to true, because the Miejscowosc copy
        /// constructor does not copy it.
        /// </summary>
        public Adres(Adres adres)
        {
            this.ulica = adres.ulica;
            this.nrDomu = adres.nrDomu;
            this.nrLokalu = adres.nrLokalu;
            this.miejscowosc = adres.miejscowosc != null ? new Miejscowosc(adres.miejscowosc) : null;
            this.poczta = adres.poczta != null ? new Miejscowosc(adres.poczta) : null;
            this.kodPocztowy = adres.kodPocztowy;
        }

        public bool CzyJestWypelniony()
        {
            // True as soon as any single part is present. Whitespace-only text counts as filled,
            // so a street of " " alone makes the address filled.
            return !string.IsNullOrEmpty(this.Ulica) ||
                   !string.IsNullOrEmpty(this.NrDomu) ||
                   !string.IsNullOrEmpty(this.NrLokalu) ||
                   !string.IsNullOrEmpty(this.kodPocztowy) ||
                   this.miejscowosc != null ||
                   this.poczta != null;
        }

        public string Ulica
        {
            get { return ulica; }
            set { ulica = value; OnPropertyChaged("Ulica"); }
        }
        public string NrDomu
        {
            get { return nrDomu; }
            set { nrDomu = value; OnPropertyChaged("NrDomu"); }
        }
        public string NrLokalu
        {
            get { return nrLokalu; }
            set { nrLokalu = value; OnPropertyChaged("NrLokalu"); }
        }
        public Miejscowosc Miejscowosc
        {
            get { return miejscowosc; }
            set { miejscowosc = value; OnPropertyChaged("Miejscowosc"); }
        }
        public Miejscowosc Poczta
        {
            get { return poczta; }
            set { poczta = value; OnPropertyChaged("Poczta"); }
        }
        public string KodPocztowy
        {
            get { return kodPocztowy; }
            set { kodPocztowy = value; OnPropertyChaged("KodPocztowy"); }
        }

        [JsonIgnore]
        public string AdresText
        {
            get
            {
                try
                {
                    // Null parts become empty text. Example: Ulica "A", NrDomu "5", NrLokalu "2",
                    // KodPocztowy "K", a Miejscowosc named "M" and no Poczta give "A 5 /2", "K M"
                    // and "Poczta: " on three lines.
                    return Ulica + " " + nrDomu + " " +
                        (string.IsNullOrWhiteSpace(NrLokalu) ? string.Empty : "/" + nrLokalu) + Environment.NewLine +
                        KodPocztowy + " " + this.Miejscowosc?.Nazwa + Environment.NewLine +
                        "Poczta: " + Poczta?.Nazwa;
                }
                catch
                {
                    return "(brak)";
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
