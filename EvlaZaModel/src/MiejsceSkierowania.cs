/*
 * Holds one named choice tied to a RodzajSprawy that can be switched on or off, with change
 * notification on each setter. Equality and hash use Id only, so RodzajSprawy, Nazwa and
 * CzyAktywny do not affect comparisons or dictionary keys.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class MiejsceSkierowania : INotifyPropertyChanged
    {
        int id;
        string nazwa;
        /// <summary>
        /// New instances start active.
        /// </summary>
        bool czyAktywny = true;

        RodzajSprawy rodzajSprawy;

        public int Id
        {
            get { return id; }
            set { id = value; OnPropertyChaged("Id"); }
        }

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; OnPropertyChaged("Nazwa"); }
        }

        public bool CzyAktywny
        {
            get { return czyAktywny; }
            set { czyAktywny = value; OnPropertyChaged("CzyAktywny"); }
        }

        public RodzajSprawy RodzajSprawy
        {
            get { return rodzajSprawy; }
            set { rodzajSprawy = value; OnPropertyChaged("RodzajSprawy"); }
        }

        /// <summary>
        /// Equals and GetHashCode both use Id only. Changing Id while the object is in a hash set
        /// or is a dictionary key leaves it unfindable.
        /// </summary>
        public override bool Equals(object obj)
        {
            var r = obj as MiejsceSkierowania;

            return r != null && r.Id == Id;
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
