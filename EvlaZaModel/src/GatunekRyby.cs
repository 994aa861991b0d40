/*
 * Holds one entry of a named list that can be switched on or off, with change notification on
 * every setter. Equals and GetHashCode use Id alone, so two instances with the same Id but
 * different Nazwa or CzyAktywny count as equal, and unsaved instances that all have Id 0 collide.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class GatunekRyby : INotifyPropertyChanged
    {
        int id;
        string nazwa;
        /// <summary>
        /// New instances start active.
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
            var c = obj as GatunekRyby;

            return c != null && c.Id == Id;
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
