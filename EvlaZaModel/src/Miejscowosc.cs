/*
 * Holds a named place with change notification and equality by Id. Adres and OsobaKontrolowana
 * copy it through its copy constructor when they clone themselves.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class Miejscowosc : INotifyPropertyChanged
    {
        int id;
        string nazwa;
        bool czyAktywny = true;

        public Miejscowosc()
        {
        }

        /// <summary>
        /// Copies only Id and Nazwa, writing the fields directly, so no PropertyChanged fires. The
        /// copy's CzyAktywny is true from the field initializer even when the source is inactive.
        /// Requires a non-null source.
        /// </summary>
        public Miejscowosc(Miejscowosc miejscowosc)
        {
            id = miejscowosc.id;
            nazwa = miejscowosc.nazwa;
        }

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

        public override bool Equals(object obj)
        {
            var m = obj as Miejscowosc;

            return m != null && m.Id == Id;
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
