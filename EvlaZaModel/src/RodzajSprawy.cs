namespace EvlaZa.Model
{
    /// <summary>
    /// Rodzaje sprawy
    /// </summary>
    public enum RodzajSprawy
    {
        /// <summary>
        /// brak określenia
        /// </summary>
        Niezdefiniowane = 0,
        /// <summary>
        /// Wykroczenie - kodeks wykroczeń
        /// </summary>
        Wykroczenie = 1,
        /// <summary>
        /// Sprawa karna - kodeks karny
        /// </summary>
        Karna = 2

    }
}
