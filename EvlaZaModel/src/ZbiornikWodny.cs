/*
 * Holds one entry with an Id, a name and an active flag, and raises PropertyChanged from each
 * setter. Equals and GetHashCode use only Id, so the name does not affect equality.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class ZbiornikWodny : INotifyPropertyChanged
    {
        /// <summary>
        /// True for every new instance until a caller clears it.
        /// </summary>
        private bool czyAktywny = true;
        private int id;
        private string nazwa;

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChaged("Id");
            }
        }
        public string Nazwa
        {
            get { return nazwa; }
            set
            {
                nazwa = value;
                OnPropertyChaged("Nazwa");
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
        /// Returns false for null and for any other type, including other model classes with the
        /// same Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            ZbiornikWodny s = obj as ZbiornikWodny;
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
        /// Called by each setter even when the value does not change.
        /// </summary>
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
