namespace EvlaZa.Model
{
    /// <summary>
    /// Rodzaj płatności mandatu
    /// </summary>
    public enum RodzajMandatu
    {
        /// <summary>
        /// brak określenia
        /// </summary>
        Niezdefiniowany = 0,
        /// <summary>
        /// Formę płatności określono na kredytową
        /// </summary>
        Kredytowy = 1,
        /// <summary>
        /// Forma płatności to gotówkowa
        /// </summary>
        Gotowkowy = 2
    }

}
