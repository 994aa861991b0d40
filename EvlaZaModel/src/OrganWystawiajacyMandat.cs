using System.ComponentModel;

namespace EvlaZa.Model
{
    /// <summary>
    /// Body that issued a fine. Mandat.MandatOpis shows its Nazwa, and a Mandat with none set is
    /// described as issued by VELRIVIK. Equal by Id alone.
    /// </summary>
    public class OrganWystawiajacyMandat : INotifyPropertyChanged
    {
        int id;
        string nazwa;
        /// <summary>
        /// New items start active.
        /// </summary>
        bool czyAktywny = true;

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
            var o = obj as OrganWystawiajacyMandat;

            return o != null && o.Id == Id;
        }

        /// <summary>
        /// Hash uses Id only, matching Equals.
        /// </summary>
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
