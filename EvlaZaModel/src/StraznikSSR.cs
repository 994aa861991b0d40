/*
 * Holds one guard entry with an Id, a single combined name string and an active flag, and raises
 * PropertyChanged from each setter. Equality and hashing use Id alone.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class StraznikSSR : INotifyPropertyChanged 
    {
        /// <summary>
        /// Defaults to true for every new instance.
        /// </summary>
        private bool czyAktywny = true;
        private int id;
        private string nazwiskoImie;
        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChaged("Id");
            }
        }
        public string NazwiskoImie
        {
            get { return nazwiskoImie; }
            set
            {
                nazwiskoImie = value;
                OnPropertyChaged("NazwiskoImie");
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
        /// Compares only Id. A StraznikVELRIVIK with the same Id is not equal, because the as-cast
        /// yields null and the method returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            StraznikSSR s = obj as StraznikSSR;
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
        /// Invoked by every setter whether or not the value changed.
        /// </summary>
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
