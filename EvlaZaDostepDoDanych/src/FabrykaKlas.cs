/*
 * Implements IFabrykaKlas so callers obtain IBazaDanych and IKonfiguracjaBazyDanych through the
 * interface; each StworzBazeDanych overload passes its arguments unchanged to the matching
 * BazaDanych constructor.
 */
using EvlaZa.DostepDoDanychInt;
using System.Data;
using System.Data.SqlClient;

namespace EvlaZa.DostepDoDanych
{
    public class FabrykaKlas : IFabrykaKlas
    {
        /// <summary>
        /// Every call returns a new instance; the factory keeps no state or cache.
        /// </summary>
        public IBazaDanych StworzBazeDanych() { return new BazaDanych(); }
        public IBazaDanych StworzBazeDanych(string connectionString) { return new BazaDanych(connectionString); }
        public IBazaDanych StworzBazeDanych(bool otworzPolaczenie) { return new BazaDanych(otworzPolaczenie); }
        public IBazaDanych StworzBazeDanych(bool otworzPolaczenie, string connectionString) { return new BazaDanych(otworzPolaczenie, connectionString); }
        public IBazaDanych StworzBazeDanych(IDbConnection polaczenie) { return new BazaDanych(polaczenie); }
        public IKonfiguracjaBazyDanych StworzKonfiguracjeBazyDanych() { return new KonfiguracjaBazyDanych(); }
    }
}
