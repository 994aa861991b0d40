using EvlaZa.Model;
namespace EvlaZa.DostepDoDanych
{
    public static class RodzajMandatuParser
    {
        /// <summary>
        /// Null input yields null; any unrecognised code maps to Niezdefiniowany instead of throwing, unlike
        /// JakoRodzajMandatu.
        /// </summary>
        public static RodzajMandatu? Parse(char? kod)
        {
            RodzajMandatu? rodzaj = null;
            if (kod.HasValue)
            {
                // Gotówkowy and Kredytowy codes are compared via DajKod, keeping this parser in
                // step with the extension mapping.
                if (kod == RodzajMandatu.Gotowkowy.DajKod())
                {
                    rodzaj = RodzajMandatu.Gotowkowy;
                }
                else if (kod == RodzajMandatu.Kredytowy.DajKod())
                {
                    rodzaj = RodzajMandatu.Kredytowy;
                }
                else
                {
                    rodzaj = RodzajMandatu.Niezdefiniowany;
                }
            }
            return rodzaj;
        }
    }
}
