/*
 * Holds one record with a string Id, name and phone fields, PIN and AuthKey strings, a creation
 * timestamp, and a nullable outcome with its own nullable date. Every property except Uzytkownik
 * raises PropertyChanged from its setter. Equality and hashing use the string Id.
 */
using System;
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class ZadaniaAutoryzacji : INotifyPropertyChanged 
    {
        private string id;
        /// <summary>
        /// Starts as true rather than null, so a new instance reads true until it is set otherwise.
        /// The type also allows null alongside true and false.
        /// </summary>
        private bool? rozpatrzonePozytywnie = true;
        private string nazwisko;
        private string imie;
        private string nrTel;
        private string pin;
        private string authKey;
        /// <summary>
        /// Non-nullable, so an unset instance holds DateTime.MinValue, while DataRozpatrzenia stays
        /// null until it is assigned.
        /// </summary>
        private DateTime dataZadania;
        private DateTime? dataRozpatrzenia;

        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChaged("Id");
            }
        }
        public string Nazwisko
        {
            get { return nazwisko; }
            set
            {
                nazwisko = value;
                OnPropertyChaged("Nazwisko");
            }
        }
        public string Imie
        {
            get { return imie; }
            set
            {
                imie = value;
                OnPropertyChaged("Imie");
            }
        }
        public string NrTel
        {
            get { return nrTel; }
            set
            {
                nrTel = value;
                OnPropertyChaged("NrTel");
            }
        }
        public string PIN
        {
            get { return pin; }
            set
            {
                pin = value;
                OnPropertyChaged("PIN");
            }
        }
        public string AuthKey
        {
            get { return authKey; }
            set
            {
                authKey = value;
                OnPropertyChaged("AuthKey");
            }
        }
        public DateTime DataZadania
        {
            get { return dataZadania; }
            set
            {
                dataZadania = value;
                OnPropertyChaged("DataZadania");
            }
        }
        public DateTime? DataRozpatrzenia
        {
            get { return dataRozpatrzenia; }
            set
            {
                dataRozpatrzenia = value;
                OnPropertyChaged("DataRozpatrzenia");
            }

        }
        public bool? RozpatrzonePozytywnie
        {
            get { return rozpatrzonePozytywnie; }
            set
            {
                rozpatrzonePozytywnie = value;
                OnPropertyChaged("RozpatrzonePozytywnie");
            }
        }
        //zupelnie nie INotofyPropertuChanged

        public Uzytkownik Uzytkownik { get; set; }

        /// <summary>
        /// Uses string ==, which compares the characters, so two distinct strings with the same
        /// text match. Two instances whose Id is null also compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ZadaniaAutoryzacji s = obj as ZadaniaAutoryzacji;
            if (s == null) return false;
            return s.Id == this.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Runs on every set, including one that leaves the value unchanged.
        /// </summary>
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
