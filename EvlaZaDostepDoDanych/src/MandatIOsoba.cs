/*
 * Holds a MandatyDAO and an OsobyKontrolowaneDAO together as one settable pair.
 */
namespace EvlaZa.DostepDoDanych
{
    public class MandatIOsoba
    {
        public MandatyDAO Mandat { get; set; }
        public OsobyKontrolowaneDAO Osoba { get; set; }
    }
}
