/*
 * Holds one guard entry with a separate surname, first name and short name, plus an active flag,
 * and raises PropertyChanged from each setter. NazwiskoImie joins the surname and first name each
 * time it is read.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    /// <summary>
    /// Guard record. It equals another StraznikVELRIVIK only when Id matches. It never equals a
    /// StraznikSSR with the same Id, because the cast to StraznikVELRIVIK fails.
    /// </summary>
    public class StraznikVELRIVIK : INotifyPropertyChanged 
    {
        private bool czyAktywny = true;
        private int id;
        private string nazwisko;
        private string imie;
        private string nazwaSkr;

        public int Id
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
        public string NazwaSkr
        {
            get { return nazwaSkr; }
            set
            {
                nazwaSkr = value;
                OnPropertyChaged("NazwaSkr");
            }
        }
        public bool CzyAktywny
        {
            get { return czyAktywny; }
            set
            {
                czyAktywny = value;
                OnPropertyChaged("CzyAktywny");
            }
        }
		/// <summary>
		/// Computed on each read and never named in a PropertyChanged event, so changing Nazwisko
		/// or Imie announces only those two names. A null part joins as empty: Nazwisko "A" with
		/// Imie null gives "A ", and both null give a single space.
		/// </summary>
		public string NazwiskoImie { get { return Nazwisko + " " + Imie; } }

        public override bool Equals(object obj)
        {
            StraznikVELRIVIK s = obj as StraznikVELRIVIK;
            if (s == null) return false;
            return s.Id == this.Id;
        }

        /// <summary>
        /// Uses Id alone, matching Equals, so Id should stay fixed while the object is a key in a
        /// hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Fires on every set, even for an unchanged value.
        /// </summary>
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
