/*
 * Holds one identity document type as a mutable record whose every setter raises PropertyChanged
 * with the property's name. Equality and hashing use only Id, so Id must not change while the
 * object sits in a hashed collection.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    /// <summary>
    /// Identity document type lookup item. Its Nazwa is shown in OsobaKontrolowana.Dowod1 and
    /// Dowod2. Equal by Id.
    /// </summary>
    public class RodzajDokumentuTozsamosci : INotifyPropertyChanged
    {
        int id;
        string nazwa;
        /// <summary>
        /// New items start active. The copy constructor carries the flag over.
        /// </summary>
        bool czyAktywny = true;

        public RodzajDokumentuTozsamosci()
        {
        }

        /// <summary>
        /// Copies id, nazwa and czyAktywny. A null argument throws NullReferenceException.
        /// </summary>
        public RodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj)
        {
            this.id = rodzaj.id;
            this.nazwa = rodzaj.nazwa;
            this.czyAktywny = rodzaj.czyAktywny;
        }

        public int Id
        {
            get { return id; }
            // The event fires on every assignment, even when the value is unchanged.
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
            var r = obj as RodzajDokumentuTozsamosci;

            // Null or another type gives false. Items with Id 3 but different Nazwa compare equal.
            return r != null && r.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChaged(string propertyName)
        {
            // With no subscribers, no event args are created.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
