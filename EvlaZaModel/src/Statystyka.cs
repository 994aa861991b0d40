namespace EvlaZa.Model
{
    /// <summary>
    /// Model danych wynikowych statystyki
    /// </summary>
    public class Statystyka
    {
        /// <summary>
        /// Ewentualny model danych przypisanych do danego wersza statystyki
        /// </summary>
        public object ZrodloGrupy { get; set; }
        /// <summary>
        /// Główny rodzaj 
        /// </summary>
        public string Nazwa { get; set; }
        /// <summary>
        /// Ilość zdarzeń w grupie
        /// </summary>
        public int Ilosc { get; set; }
        /// <summary>
        /// Łączna waga zdarzeń w grupie (podstawa najczęściej obliczeń)
        /// </summary>
        public decimal Waga { get; set; }
        /// <summary>
        /// Łączna wartość zdarzeń w grupie (pomocnicze obliczenia)
        /// </summary>
        public decimal Wartosc { get; set; }
    }
}
