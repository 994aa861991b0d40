/*
 * Produces case statistics for a filter. Each public method rejects filtering by a person's name,
 * opens a short-lived database object from the factory singleton, asks it for one count or a
 * grouped Statystyka array, and disposes it before any further processing. Grouped arrays are then
 * sorted in memory: by descending Ilosc through PorownajWgIlosci, or by ascending Nazwa through
 * PorownajWgNazwy for fish species. Results grouped by case kind also get display names filled in.
 * The methods share no state, so they can be called in any order, and a null filter is treated as
 * a fresh FiltrSpraw everywhere.
 */
using System;
using System.Linq;
using EvlaZa.Model;
using EvlaZa.DostepDoDanychInt;

namespace EvlaZa.Logika
{
    /// <summary>
    /// Obsługa statystyk spraw
    /// </summary>
    public class KontrolerStatystyk
    {
        #region Interfejs publiczny

        /// <summary>
        /// Zwraca liczbę spraw spełniających określone filtrowanie
        /// </summary>
        public int DajLiczbeSpraw(FiltrSpraw filtr)
        {
            // A null filter is replaced by a new FiltrSpraw, so the name check and the data layer
            // always get an object; the caller's own variable is not changed.
            if (filtr == null)
                filtr = new FiltrSpraw();

            // The name check runs before the factory is called, so a filter carrying a person's
            // name or surname throws ArgumentException without opening a database.
            ZapewnijBrakFiltraNazwiskoImie(filtr);

            // The database object lives only for this call; returning from inside the using block
            // still disposes it once the count has been read.
            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                return bazaDanych.DajLiczbeSpraw(filtr);
            }
        }

        /// <summary>
        /// Zwraca liczbę spraw spełniających określone filtrowanie, pogrupowaną wg rodzaju
        /// </summary>
        public Statystyka[] DajLiczbeSprawWgRodzaju(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // Only the query runs inside the using block; the array is kept in a local so the
                // sorting and naming below happen after the database object is disposed.
                wyniki = bazaDanych.DajLiczbeSprawWgRodzaju(filtr);
            }

            // PorownajWgIlosci negates the count comparison, so the largest groups come first:
            // counts 3, 7 and 5 end up ordered 7, 5, 3. Array.Sort is not stable, so groups with
            // equal counts may come back in any order.
            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            // przygotuj nazwy rodzajów
            foreach (Statystyka s in wyniki)
            {
                // ZrodloGrupy is cast to RodzajSprawy; a group whose value matches none of the
                // three cases keeps whatever Nazwa the data layer set. Naming after the sort does
                // not affect the order, because the order depends only on Ilosc.
                switch ((RodzajSprawy)s.ZrodloGrupy)
                {
                    case RodzajSprawy.Niezdefiniowane:
                        s.Nazwa = "Niezdefiniowany";
                        break;
                    case RodzajSprawy.Wykroczenie:
                        s.Nazwa = "Wykroczenie";
                        break;
                    case RodzajSprawy.Karna:
                        s.Nazwa = "Karna";
                        break;
                }
            }

            return wyniki;
        }

        /// <summary>
        /// Zwraca liczbę spraw spełniających określone filtrowanie, pogrupowaną wg Sposobu Załatwienia
        /// </summary>
        public Statystyka[] DajLiczbeSprawWgSposobuZalatwienia(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajLiczbeSprawWgSposobuZalatwienia(filtr);
            }

            // Same largest-count-first order as the other grouped statistics; no names are
            // assigned here, so Nazwa stays as the data layer returned it.
            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            return wyniki;
        }

        /// <summary>
        /// Zwraca liczbę spraw spełniających określone filtrowanie, pogrupowaną wg Organu Skierującego Sprawę
        /// </summary>
        public Statystyka[] DajLiczbeSprawWgMiejscaSkierowania(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajLiczbeSprawWgMiejscaSkierowania(filtr);
            }

            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            return wyniki;
        }

        /// <summary>
        /// Zwraca liczbę spraw spełniających określone filtrowanie, pogrupowaną wg Miejscowości Popełnienia Czynu
        /// </summary>
        public Statystyka[] DajLiczbeSprawWgMiejscowosciPopelnieniaCzyny(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajLiczbeSprawWgMiejscowosciPopelnieniaCzynu(filtr);
            }

            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            return wyniki;
        }

        /// <summary>
        /// Zwraca liczbę spraw spełniających określone filtrowanie, pogrupowaną wg Zbiornika Wodnego
        /// </summary>
        public Statystyka[] DajLiczbeSprawWgZbiornikaWodnego(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajLiczbeSprawWgZbiornikaWodnego(filtr);
            }

            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            return wyniki;
        }

        /// <summary>
        /// Zwraca liczbę spraw spełniających określone filtrowanie, pogrupowaną wg SSR
        /// </summary>
        public Statystyka[] DajLiczbeSprawWgSpolecznejStrazyRybackiej(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajLiczbeSprawWgSpolecznejStrazyRybackiej(filtr);
            }

            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            return wyniki;
        }

        /// <summary>
        /// Zwraca liczbę spraw, z mandatami wystawionymi przez różne organy spełniających określone filtrowanie
        /// </summary>
        public Statystyka[] DajMandatyWgOrganuWystawiajacego(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajMandatyWgOrganuWystawiajacego(filtr);
            }

            // Groups of tickets per issuing body, largest count first.
            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            return wyniki;
        }

        /// <summary>
        /// Zwraca liczbę i łączną kwotę mandatów
        /// </summary>
        public Statystyka DajLiczbeKwoteMandatow(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka wynik;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // A single aggregate, so there is nothing to sort; the value is returned
                // unchanged, unlike DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow,
                // which replaces null with an empty Statystyka.
                wynik = bazaDanych.DajLiczbeKwoteMandatow(filtr);
            }

            return wynik;
        }

        /// <summary>
        /// Zwraca liczbę i łączną kwotę mandatów VELRIVIK
        /// </summary>
        public Statystyka DajLiczbeKwoteMandatowVELRIVIK(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka wynik;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // Same shape as DajLiczbeKwoteMandatow with a different data-layer query; the
                // result is neither sorted nor checked for null.
                wynik = bazaDanych.DajLiczbeKwoteMandatowVELRIVIK(filtr);
            }

            return wynik;
        }

        /// <summary>
        /// Zwraca liczbę spraw, które mają mandaty z datami spoza okresu spraw ale wewnątrz okresu mandatów
        /// </summary>
        public int DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // The count comes straight from the data layer; no date comparison between case
                // periods and ticket periods is done in this class.
                return bazaDanych.DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(filtr);
            }
        }

        /// <summary>
        /// Zwraca ilość mandatów i sumę kwot mandatów, które mają sprawy z datami spoza okresu spraw ale wewnątrz okresu mandatów
        /// </summary>
        public Statystyka DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // A null result is replaced by an empty Statystyka, so callers of this method
                // never receive null.
                return bazaDanych.DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(filtr) ?? new Statystyka();
            }
        }

        /// <summary>
        /// Zwraca łączną sumę sprzętu zakwestionowanego w sprawie
        /// </summary>
        public int DajLiczbeZakwestionowanegoSprzetuSuma(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // Reuses the per-name grouping query and adds up Ilosc in memory: groups of 4, 2
                // and 1 give 7, and an empty array gives 0. Enumerable.Sum over int is checked, so
                // a total above int.MaxValue throws OverflowException.
                return bazaDanych.DajLiczbeZakwestionowanegoSprzetuWgNazwy(filtr).Sum(s => s.Ilosc);
            }
        }

        /// <summary>
        /// Zwraca ilość sprzętu zakwestionowanego w sprawie, pogrupowaną wg nazwy
        /// </summary>
        public Statystyka[] DajLiczbeZakwestionowanegoSprzetuWgNazwy(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajLiczbeZakwestionowanegoSprzetuWgNazwy(filtr);
            }

            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgIlosci));

            return wyniki;
        }

        /// <summary>
        /// Zwraca ilość różnych gatunków zakwestionowanej ryby
        /// </summary>
        public Statystyka[] DajLiczbeZakwestionowanejRybyWgGatunku(FiltrSpraw filtr)
        {
            if (filtr == null)
                filtr = new FiltrSpraw();

            ZapewnijBrakFiltraNazwiskoImie(filtr);

            Statystyka[] wyniki;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                wyniki = bazaDanych.DajLiczbeZakwestionowanejRybyWgGatunku(filtr);
            }

            // Fish species are ordered alphabetically by Nazwa instead of by count;
            // string.CompareTo follows the current culture's rules.
            Array.Sort<Statystyka>(wyniki, new Comparison<Statystyka>(PorownajWgNazwy));

            return wyniki;
        }

        #endregion

        #region Implementacja

        /// <summary>
        /// Raportuje wyjątek, jeśli w filtrze znajdują się filtry imienia / nazwiska osoby
        /// </summary>
        private void ZapewnijBrakFiltraNazwiskoImie(FiltrSpraw filtr)
        {
            // The null test lets this method be called on its own; every caller in this class has
            // already replaced null with a new filter.
            if (filtr != null)
            {
                // Null and empty strings both count as no filter; any non-empty name or surname,
                // even one made only of spaces, is rejected.
                if (!string.IsNullOrEmpty(filtr.NazwiskoOsoby) || !string.IsNullOrEmpty(filtr.ImieOsoby))
                    throw new ArgumentException("Funkcje statystyczne nie mogą filtrować spraw po imieniu / nazwisku osoby");
            }
        }

        private int PorownajWgIlosci(Statystyka s1, Statystyka s2)
        {
            // Negating CompareTo gives descending order: for Ilosc 7 and 3, CompareTo returns a
            // positive value and the negation places 7 before 3.
            return -s1.Ilosc.CompareTo(s2.Ilosc);
        }

        private int PorownajWgNazwy(Statystyka s1, Statystyka s2)
        {
            // Ascending order by name, used only for fish species.
            return s1.Nazwa.CompareTo(s2.Nazwa);
        }

        #endregion
    }
}
