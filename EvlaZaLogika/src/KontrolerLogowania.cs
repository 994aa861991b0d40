using System;
using EvlaZa.DostepDoDanychInt;
using EvlaZa.Model;

namespace EvlaZa.Logika
{
    /// <summary>
    /// Zalogowany użytkownik i szyfrowanie danych bieżącej sesji
    /// </summary>
    public static class KontrolerLogowania
    {
        /// <summary>
        /// Zalogowany użytkownik; null przed udanym logowaniem
        /// </summary>
        public static Uzytkownik ZalogowanyUzytkownik { get; private set; }

        /// <summary>
        /// Szyfrowanie danych; null gdy dane nie są szyfrowane
        /// </summary>
        public static KontolerSzyfrowania Szyfrowanie { get; private set; }

        /// <summary>
        /// Loguje użytkownika do bazy z bieżących ustawień (FabrykaBazyDanych musi mieć ustawioną fabrykę, baza musi mieć schemat).
        /// </summary>
        /// <param name="nazwa">Nazwa użytkownika (niepusta)</param>
        /// <param name="haslo">Hasło użytkownika</param>
        /// <param name="hasloSzyfrowania">Hasło szyfrowania danych; potrzebne tylko, gdy baza jest zaszyfrowana
        /// (MenedzerBazyDanych.CzyBazaDanychJestSzyfrowana), inaczej pomijane</param>
        /// <returns>
        /// true: ZalogowanyUzytkownik i Szyfrowanie ustawione. false (nic nie zmienione): pusta nazwa, zła nazwa lub hasło,
        /// albo baza zaszyfrowana a hasło szyfrowania puste lub złe. Gdy w bazie nie ma jeszcze żadnego użytkownika,
        /// podany użytkownik zostaje dodany z tym hasłem jako Administrator i zalogowany.
        /// Błędy połączenia z bazą przechodzą jako wyjątki.
        /// </returns>
        public static bool Zaloguj(string nazwa, string haslo, string hasloSzyfrowania)
        {
            if (string.IsNullOrEmpty(nazwa))
                return false;

            MenedzerBazyDanych menedzer = new MenedzerBazyDanych();
            KontolerSzyfrowania szyfrowanie = null;
            if (menedzer.CzyBazaDanychJestSzyfrowana() && !string.IsNullOrEmpty(hasloSzyfrowania))
                szyfrowanie = new KontolerSzyfrowania(hasloSzyfrowania);
            if (!menedzer.CzySzyfrowanieBazyDanychPoprawne(szyfrowanie))
                return false;

            Uzytkownik uzytkownik;
            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                if (bazaDanych.CzyIstniejaUzytkownicy())
                    uzytkownik = bazaDanych.DajUzytkownika(nazwa, haslo);
                else
                    uzytkownik = bazaDanych.DodajUzytkownika(new Uzytkownik { Nazwa = nazwa, Uprawnienia = Uprawnienia.Administrator, DataZmianyHasla = bazaDanych.DajDateSerwera() }, haslo);
            }

            if (uzytkownik == null)
                return false;

            ZalogowanyUzytkownik = uzytkownik;
            Szyfrowanie = szyfrowanie;
            return true;
        }

        /// <summary>
        /// Rzuca UnauthorizedAccessException, gdy nikt nie jest zalogowany lub zalogowany użytkownik ma niższe uprawnienia
        /// (Odczyt &lt; OdczytZapis &lt; Administrator)
        /// </summary>
        /// <param name="uprawnienie">Wymagane uprawnienie</param>
        public static void PotwierdzUprawnienie(Uprawnienia uprawnienie)
        {
            if (ZalogowanyUzytkownik == null || ZalogowanyUzytkownik.Uprawnienia < uprawnienie)
                throw new UnauthorizedAccessException("Brak uprawnienia: " + uprawnienie);
        }
    }
}
