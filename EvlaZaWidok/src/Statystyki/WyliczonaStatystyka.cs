using System;
using System.Linq;
using EvlaZa.Logika;
using EvlaZa.Model;

namespace EvlaZa.Widok.Statystyki
{
    /// <summary>
    /// A statistic computed for one filter: the chosen grouping and the totals RptStatystyki
    /// prints, each from the KontrolerStatystyk method of the same meaning.
    /// </summary>
    public class WyliczonaStatystyka
    {
        public WyliczonaStatystyka(KontrolerStatystyk kontroler, FiltrSpraw filtr, Func<FiltrSpraw, Statystyka[]> grupowanie)
        {
            ZastosowanyFiltr = filtr;
            StatystykiGrupy = grupowanie(filtr);
            LiczbaSprawLaczenie = kontroler.DajLiczbeSpraw(filtr);
            StatystykaMandatVELRIVIK = kontroler.DajLiczbeKwoteMandatowVELRIVIK(filtr);
            IloscMandatowZeSprawamiOkresMandtowPozaOkresSpraw = kontroler.DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(filtr);
            IloscSprawZMandatamiOkresSprawPozaOkresMandat = kontroler.DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(filtr);
            IloscSprzetu = kontroler.DajLiczbeZakwestionowanegoSprzetuSuma(filtr);
            // There is no total for fish, so it is summed over the species.
            Statystyka[] ryby = kontroler.DajLiczbeZakwestionowanejRybyWgGatunku(filtr);
            StatystykaRyba = new Statystyka
            {
                Ilosc = ryby.Sum(r => r.Ilosc),
                Waga = ryby.Sum(r => r.Waga),
                Wartosc = ryby.Sum(r => r.Wartosc)
            };
        }

        public FiltrSpraw ZastosowanyFiltr { get; private set; }
        public Statystyka[] StatystykiGrupy { get; private set; }
        public int LiczbaSprawLaczenie { get; private set; }
        public Statystyka StatystykaMandatVELRIVIK { get; private set; }
        public Statystyka IloscMandatowZeSprawamiOkresMandtowPozaOkresSpraw { get; private set; }
        public int IloscSprawZMandatamiOkresSprawPozaOkresMandat { get; private set; }
        public int IloscSprzetu { get; private set; }
        public Statystyka StatystykaRyba { get; private set; }
    }
}
