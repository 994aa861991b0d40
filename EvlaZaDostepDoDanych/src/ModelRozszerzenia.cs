using System;
using EvlaZa.Model;
namespace EvlaZa.DostepDoDanych
{
    public static class ModelRozszerzenia
    {
        /// <summary>
        /// Niezdefiniowane maps to null so it is stored as an empty column; the mapping must stay in step with
        /// JakoRodzajSprawy.
        /// </summary>
        public static char? DajKod(this RodzajSprawy rodzaj)
        {
            switch (rodzaj)
            {
                case RodzajSprawy.Wykroczenie: return 'W';
                case RodzajSprawy.Karna: return 'K';
                case RodzajSprawy.Niezdefiniowane: return null;
                // Reached only for enum values outside the defined members, e.g. a cast integer.
                default: throw new ArgumentException(nameof(rodzaj));
            }
        }
        /// <summary>
        /// Null becomes Niezdefiniowane, the inverse of DajKod; unknown characters throw rather than falling
        /// back.
        /// </summary>
        public static RodzajSprawy JakoRodzajSprawy(this char? kod)
        {
            RodzajSprawy rodzaj = RodzajSprawy.Niezdefiniowane;
            if (kod.HasValue)
            {
                switch (kod.Value)
                {
                    case 'W': rodzaj = RodzajSprawy.Wykroczenie; break;
                    case 'K': rodzaj = RodzajSprawy.Karna; break;
                    default: throw new ArgumentException(nameof(kod));
                }
            }
            return rodzaj;
        }
        /// <summary>
        /// 'K' is also the code for RodzajSprawy.Karna; the two are told apart only by which column and
        /// parser read them.
        /// </summary>
        public static char? DajKod(this RodzajMandatu rodzaj)
        {
            switch (rodzaj)
            {
                case RodzajMandatu.Gotowkowy: return 'G';
                case RodzajMandatu.Kredytowy: return 'K';
                case RodzajMandatu.Niezdefiniowany: return null;
                default: throw new ArgumentException(nameof(rodzaj));
            }
        }
        /// <summary>
        /// Codes start at 1, so a zero in storage is not a valid permission and UprawnieniaParser
        /// rejects it.
        /// </summary>
        public static int DajKod(this Uprawnienia upr)
        {
            switch (upr)
            {
                case Uprawnienia.Odczyt: return 1;
                case Uprawnienia.OdczytZapis: return 2;
                case Uprawnienia.Administrator: return 3;
                default: throw new ArgumentException(nameof(upr));
            }
        }
        /// <summary>
        /// Null becomes Niezdefiniowany; unknown characters throw, whereas RodzajMandatuParser.Parse returns
        /// Niezdefiniowany for them.
        /// </summary>
        public static RodzajMandatu JakoRodzajMandatu(this char? kod)
        {
            RodzajMandatu rodzaj = RodzajMandatu.Niezdefiniowany;
            if (kod.HasValue)
            {
                switch (kod.Value)
                {
                    case 'G': rodzaj = RodzajMandatu.Gotowkowy; break;
                    case 'K': rodzaj = RodzajMandatu.Kredytowy; break;
                    default: throw new ArgumentException(nameof(kod));
                }
            }
            return rodzaj;
        }
    }
}
