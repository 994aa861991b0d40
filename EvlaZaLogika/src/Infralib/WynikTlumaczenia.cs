/*
 * Mutable result holder with a success flag, a message, the main and related table names and an
 * error kind, each exposed by a plain get/set property with no checks.
 */
namespace EvlaZa.Logika.Infralib
{
    public class WynikTlumaczenia
    {
        /// <summary>
        /// Starts true, so a new result reads as translated until a caller sets it false;
        /// rodzajBledu starts as Nieznany.
        /// </summary>
        private bool czyPrzetlumaczono = true;
        public bool CzyPrzetlumaczono
        {
            get { return czyPrzetlumaczono; }
            set { czyPrzetlumaczono = value; }
        }
        
        private string wiadomosc;
        public string Wiadomosc
        {
            get { return wiadomosc; }
            set { wiadomosc = value; }
        }
        
        private string tabelaGlowna;
        public string TabelaGlowna
        {
            get { return tabelaGlowna; }
            set { tabelaGlowna = value; }
        }

        private string tabelaPowiazana;
        public string TabelaPowiazana
        {
            get { return tabelaPowiazana; }
            set { tabelaPowiazana = value; }
        }
        
        private RodzajBleduDanych rodzajBledu;
        public RodzajBleduDanych RodzajBledu
        {
            get { return rodzajBledu; }
            set { rodzajBledu = value; }
        }
    }
}
