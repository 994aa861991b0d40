using EvlaZa.Model;
namespace EvlaZa.DostepDoDanych
{
    public static class RodzajSprawyParser
    {
        /// <summary>
        /// Null input yields null, but any unrecognised code yields Niezdefiniowane rather than an error,
        /// unlike JakoRodzajSprawy, which throws on unknown characters.
        /// </summary>
        public static RodzajSprawy? Parse(char? kod)
        {
            RodzajSprawy? rodzaj = null;
            if (kod.HasValue)
            {
                // Codes come from DajKod, so a code change there is picked up here without edits.
                if (kod == RodzajSprawy.Wykroczenie.DajKod())
                {
                    rodzaj = RodzajSprawy.Wykroczenie;
                }
                else if (kod == RodzajSprawy.Karna.DajKod())
                {
                    rodzaj = RodzajSprawy.Karna;
                }
                else
                {
                    rodzaj = RodzajSprawy.Niezdefiniowane;
                }
            }
            return rodzaj;
        }
    }
}
