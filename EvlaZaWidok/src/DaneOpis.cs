namespace EvlaZa.Widok
{
    /// <summary>
    /// An item of a combo box: the data it stands for and the text the combo shows.
    /// </summary>
    public class DaneOpis<T>
    {
        public DaneOpis(T dane, string opis)
        {
            Dane = dane;
            Opis = opis;
        }

        public T Dane { get; private set; }

        public string Opis { get; private set; }

        public override string ToString()
        {
            return Opis;
        }
    }
}
