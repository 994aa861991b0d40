/*
 * Holds one fish entry: a species reference, an optional count, weight and value, and free text,
 * and raises PropertyChanged from each setter. RybyOpis turns the fields that are present into one
 * summary string on each read, and equality uses Id alone.
 */
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class ZakwestionowanaRyba : INotifyPropertyChanged 
    {
        private int id;
        private GatunekRyby gatunek;
        /// <summary>
        /// Nullable so that an unknown count, weight or value can be told apart from zero. RybyOpis
        /// skips nulls but prints zeros.
        /// </summary>
        private int? ilosc;
        private decimal? waga;
        private decimal? wartosc;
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
        public GatunekRyby Gatunek
        {
            get { return gatunek; }
            set
            {
                gatunek = value;
                OnPropertyChaged("Gatunek");
            }
        }
        public int? Ilosc
        {
            get { return ilosc; }
            set
            {
                ilosc = value;
                OnPropertyChaged("Ilosc");
            }
        }
        public decimal? Waga
        {
            get { return waga; }
            set
            {
                waga = value;
                OnPropertyChaged("Waga");
            }
        }
        public decimal? Wartosc
        {
            get { return wartosc; }
            set
            {
                wartosc = value;
                OnPropertyChaged("Wartosc");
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
        /// Appends each part only when it is present, and each part ends with "; " except Opis,
        /// which comes last. With Gatunek null, Ilosc 3, Waga 2.5 and the rest unset it returns
        /// "Ilość: 3; Waga: 2.5; ". With nothing set it returns an empty string. string.Format uses
        /// the current culture, so the decimal separator can differ. No PropertyChanged is raised
        /// under the name RybyOpis.
        /// </summary>
        public string RybyOpis
        {
            get
            {
                string rybyOpis = "";

                if (Gatunek != null)
                {
                    rybyOpis += "Gatunek " + Gatunek.Nazwa + "; ";
                }

                if (ilosc != null)
                {
                    rybyOpis += string.Format("Ilość: {0}; ", Ilosc.Value);
                }

                if (waga != null)
                {
                    rybyOpis += string.Format("Waga: {0}; ", Waga.Value);
                }

                if (wartosc != null)
                {
                    rybyOpis += string.Format("Wartość: {0}; ", Wartosc.Value);
                }

                // Text that is only whitespace counts as absent and is left out.
                if (!string.IsNullOrWhiteSpace(Opis))
                {
                    rybyOpis += "Opis: " + Opis;
                }

                return rybyOpis;
            }
            
        }

        public override bool Equals(object obj)
        {
            ZakwestionowanaRyba s = obj as ZakwestionowanaRyba;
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
        /// Fires on every set, even when the value is unchanged.
        /// </summary>
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
