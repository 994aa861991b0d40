/*
 * Holds one equipment entry with an Id, a name and an active flag, and raises PropertyChanged from
 * each property setter. Equality and hashing both use only Id.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class SprzetKlusowniczy : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts true, so a new instance counts as active until a caller sets it false.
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
        /// Nazwa and CzyAktywny play no part, so two instances with equal Id are equal even when
        /// their names differ. Id should stay unchanged while an instance sits in a hashed
        /// collection.
        /// </summary>
        public override bool Equals(object obj)
        {
            SprzetKlusowniczy s = obj as SprzetKlusowniczy;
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
        /// Runs on every set, even when the new value equals the old one. With no subscribers it
        /// does nothing.
        /// </summary>
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
