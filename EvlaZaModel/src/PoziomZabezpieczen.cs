namespace EvlaZa.Model
{
    /// <summary>
    /// Poziom zabezpieczen
    /// </summary>
    public enum PoziomZabezpieczen
    {
        /// <summary>
        /// Poziom nieokreślony
        /// </summary>
        Nieokreslony = 0,
        /// <summary>
        /// Poziom podstawowy
        /// </summary>
        Podstawowy = 10,
        /// <summary>
        /// Poziom podwyższony
        /// </summary>
        Podwyzszony = 20,
        /// <summary>
        /// Poziom wysoki
        /// </summary>
        Wysoki = 30,

        /// <summary>
        /// Value 99 sits apart from the 10-step scale; code that compares levels numerically will
        /// rank it above Wysoki.
        /// </summary>
        Uzytkownika = 99,
    }
}
