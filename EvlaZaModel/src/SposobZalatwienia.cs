/*
 * Holds one named option tied to a RodzajSprawy that can be switched on or off, with a
 * WymaganyMandat flag and change notification on every setter. Equality and hash use Id only.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class SposobZalatwienia : INotifyPropertyChanged
    {
        int id;
        string nazwa;
        bool czyAktywny = true;

        RodzajSprawy rodzajSprawy;
        /// <summary>
        /// Starts false as a bool field, while czyAktywny starts true.
        /// </summary>
        bool wymaganyMandat;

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

        public RodzajSprawy RodzajSprawy
        {
            get { return rodzajSprawy; }
            set { rodzajSprawy = value; OnPropertyChaged("RodzajSprawy"); }
        }

        public bool WymaganyMandat
        {
            get { return wymaganyMandat; }
            set { wymaganyMandat = value; OnPropertyChaged("WymaganyMandat"); }
        }

        public bool CzyAktywny
        {
            get { return czyAktywny; }
            set { czyAktywny = value; OnPropertyChaged("CzyAktywny"); }
        }

        /// <summary>
        /// Two options with the same Id are equal even if their RodzajSprawy or WymaganyMandat
        /// differ, so a changed record still matches its older instance in a list.
        /// </summary>
        public override bool Equals(object obj)
        {
            var s = obj as SposobZalatwienia;

            return s != null && s.Id == Id;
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
