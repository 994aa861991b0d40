/*
 * Holds one entry of a named list that can be switched on or off, with change notification on
 * every setter. Equality and hash use Id only, so two instances loaded with the same Id match in
 * lists and sets whatever their Nazwa or CzyAktywny.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class SpolecznaEvlaZa : INotifyPropertyChanged
    {
        int id;
        string nazwa;
        /// <summary>
        /// New instances start active until CzyAktywny is set to false.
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
            var s = obj as SpolecznaEvlaZa;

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
