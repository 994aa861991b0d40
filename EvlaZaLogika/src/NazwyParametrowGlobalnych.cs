namespace EvlaZa.Logika
{
    /// <summary>
    /// Przechowuje nazwy parametrów globalnych systemu
    /// </summary>
    internal class NazwyParametrowGlobalnych
    {
        /// <summary>
        /// Docelowy katalog kopii danych
        /// </summary>
        public const string ParamKopiaDanychKatalog = "KOPIA_DANYCH_KATALOG";

        /// <summary>
        /// Ilość miesięcy danych kopiowanych do bazy archijwum
        /// </summary>
        public const string ParamKopiaDanychLiczbaMiesiecyArchiwum = "KOPIA_DANYCH_LICZBA_MIESIECY_ARCHIWUM";

        /// <summary>
        /// Data ostatniego wykonania kopii danych w uniwersalnym formacie sortowalnym
        /// </summary>
        public const string ParamKopiaDanychOstatnioWykonana = "KOPIA_DANYCH_OSTATNIE_URUCHOMIENIE";

        /// <summary>
        /// Liczba dni powyżej ostatniego wykonania kopii danych, od których występuje przypominanie
        /// </summary>
        public const string ParamKopiaLiczbaDniDoPrzypominania = "KOPIA_DANYCH_LICZBA_DNI_PRZYPOMINANIA";

        /// <summary>
        /// Ważność mierzona w dniach hasła użytkownika
        /// </summary>
        public const string ParamZasadyZabezpieczenWaznoscHasla = "ZASADY_ZABEZPIECZEN_WAZNOSC_HASLA";

        /// <summary>
        /// Złożoność hasła użytkownika
        /// </summary>
        public const string ParamZasadyZabezpieczenZlozonoscHasla = "ZASADY_ZABEZPIECZEN_ZLOZONOSC_HASLA";

        /// <summary>
        /// Czy wyświetlać przypominanie o nie zmienianym haśle
        /// </summary>
        public const string ParamZasadyZabezpieczenCzyPrzypominacZmianaHasla = "ZASADY_ZABEZPIECZEN_CZY_PRZYPOMINAC_ZMIANA_HASLA";

        /// <summary>
        /// Czy wymagać zmiany hasła po wygaśnięciu obecnego
        /// </summary>
        public const string ParamZasadyZabezpieczenWymagajZmianyHasla = "ZASADY_ZABEZPIECZEN_WYMAGAJ_ZMIANY_HASLA";

        /// <summary>
        /// Parametr przechowujący dane do testu szyfrowania danych
        /// </summary>
        public const string ParamSzyfrowanieDanychTest = "SZYFROWANIE_DANYCH_TEST";
    }
}
