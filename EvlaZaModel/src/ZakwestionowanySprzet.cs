/*
 * Holds one equipment entry: a reference to a SprzetKlusowniczy, a count and free text, and raises
 * PropertyChanged from each setter. SprzetuOpis builds a summary string from them on each read,
 * and equality uses Id alone.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class ZakwestionowanySprzet : INotifyPropertyChanged 
    {
        private int id;
        /// <summary>
        /// A plain int, so an unset count is 0, and SprzetuOpis still prints it.
        /// </summary>
        private int ilosc;
        private SprzetKlusowniczy sprzet;
        private string opis;

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChaged("Id");
            }
        }
        public int Ilosc
        {
            get { return ilosc; }
            set
            {
                ilosc = value;
                OnPropertyChaged("Ilosc");
            }
        }
        public SprzetKlusowniczy Sprzet
        {
            get { return sprzet; }
            set
            {
                sprzet = value;
                OnPropertyChaged("Sprzet");
            }
        }
        public string Opis
        {
            get { return opis; }
            set
            {
                opis = value;
                OnPropertyChaged("Opis");
            }
        }

        /// <summary>
        /// Unlike RybyOpis, this always includes the count: with Sprzet null, Ilosc 2 and a blank
        /// Opis it gives "Ilość: 2; ". A Sprzet whose Nazwa is null still adds a bare "; ".
        /// </summary>
        public string SprzetuOpis
        {
            get
            {
                string sprzetuOpis = "";

                if (Sprzet != null)
                {
                    sprzetuOpis += Sprzet.Nazwa + "; ";
                }

                sprzetuOpis += string.Format("Ilość: {0}; ", Ilosc);

                if (!string.IsNullOrWhiteSpace(Opis))
                {
                    sprzetuOpis += "Opis: " + Opis;
                }

                return sprzetuOpis;
            }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// Compares Id only. The Sprzet, Ilosc and Opis values do not affect the result.
        /// </summary>
        public override bool Equals(object obj)
        {
            ZakwestionowanySprzet s = obj as ZakwestionowanySprzet;
            if (s == null) return false;
            return s.Id == this.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
