/*
 * Groups a Mandat with an OsobaKontrolowana plus IdSprawy, NrSprawy and FlagaSprawy; IdSprawy
 * starts at 0.
 */
namespace EvlaZa.Model
{
    public class MandatZOsoba
    {
        public Mandat Mandat { get; set; } = null;
        public OsobaKontrolowana Osoba { get; set; } = null;
        public int IdSprawy { get; set; } = 0;
        public string NrSprawy { get; set; } = null;
        public string FlagaSprawy { get; set; } = null;
    }
}
