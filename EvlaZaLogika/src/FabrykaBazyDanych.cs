using System.Data;
using EvlaZa.DostepDoDanychInt;

namespace EvlaZa.Logika
{
    /// <summary>
    /// Wspólna fabryka klas dostępu do danych; przekazuje każde wywołanie fabryce ustawionej przez UstawFabryke.
    /// </summary>
    public class FabrykaBazyDanych : IFabrykaKlas
    {
        private IFabrykaKlas fabryka;

        private FabrykaBazyDanych()
        {
        }

        /// <summary>
        /// Jedyna instancja fabryki
        /// </summary>
        public static FabrykaBazyDanych Instancja { get; } = new FabrykaBazyDanych();

        /// <summary>
        /// Ustawia fabrykę warstwy dostępu do danych (Program.Main, przed pierwszym użyciem)
        /// </summary>
        public void UstawFabryke(IFabrykaKlas fabryka)
        {
            this.fabryka = fabryka;
        }

        public IBazaDanych StworzBazeDanych() { return fabryka.StworzBazeDanych(); }
        public IBazaDanych StworzBazeDanych(string connectionString) { return fabryka.StworzBazeDanych(connectionString); }
        public IBazaDanych StworzBazeDanych(bool otworzPolaczenie) { return fabryka.StworzBazeDanych(otworzPolaczenie); }
        public IBazaDanych StworzBazeDanych(bool otworzPolaczenie, string connectionString) { return fabryka.StworzBazeDanych(otworzPolaczenie, connectionString); }
        public IBazaDanych StworzBazeDanych(IDbConnection polaczenie) { return fabryka.StworzBazeDanych(polaczenie); }
        public IKonfiguracjaBazyDanych StworzKonfiguracjeBazyDanych() { return fabryka.StworzKonfiguracjeBazyDanych(); }
    }
}
