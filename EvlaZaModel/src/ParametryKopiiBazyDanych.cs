/*
 * Holds two directory strings and two integer counts, both starting at 0.
 */
namespace EvlaZa.Model
{
    public class ParametryKopiiBazyDanych
    {
        public string KatalogKopiiDanych { get; set; } = null;
        public string KatalogKopiiRaportow { get; set; } = null;
        public int LiczbaMiesiecyArchiwizacji { get; set; } = 0;
        public int LiczbaDniDoPrzypominania { get; set; } = 0;

    }
}
