using EvlaZa.Model;
using Infra.Formy;

namespace EvlaZa.Widok.Statystyki
{
    /// <summary>
    /// A detail column of RptStatystyki: the value of the named property of a Statystyka, the
    /// weight and the value formatted as in the report's summary, and left empty when zero.
    /// </summary>
    public class RaportStatystykKolumna : KolumnaWyliczana
    {
        public RaportStatystykKolumna(string nazwa, string pole) : base(nazwa, pole)
        {
        }

        public override string DajTekst(object rekord)
        {
            Statystyka statystyka = (Statystyka)rekord;
            switch (Pole)
            {
                case "Waga":
                    return statystyka.Waga == 0 ? "" : statystyka.Waga.ToString("0.000 'kg'");
                case "Wartosc":
                    return statystyka.Wartosc == 0 ? "" : statystyka.Wartosc.ToString("C");
                default:
                    return base.DajTekst(rekord);
            }
        }
    }
}
