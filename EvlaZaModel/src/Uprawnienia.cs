namespace EvlaZa.Model
{
    /// <summary>
    /// Uprawnienia użytkownika
    /// </summary>
    public enum Uprawnienia
    {
        /// <summary>
        /// Może ściągać i odczytywać informacje. Nie może edytować
        /// </summary>
        Odczyt = 0,
        /// <summary>
        /// Pierwszy poziom uprawnień do manipulowania
        /// </summary>
        OdczytZapis = 1,
        /// <summary>
        /// Pełne uprawnienia
        /// </summary>
        Administrator = 2
    }
}
