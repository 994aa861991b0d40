/*
 * Handles case numbers written as sequence/year, such as 4/2008: it checks their format, orders
 * them, finds gaps and matches the year with a case date. Validation, comparison, gap search and
 * date matching all parse through PotnijNumer, which splits on '/' and reports whether both parts
 * are integers. Ordering uses one combined key, and both the nested comparer and the gap search
 * reuse PorownajNumery. The class holds no state beyond a constant separator.
 */
using System;
using System.Collections.Generic;

namespace EvlaZa.Logika
{
    /// <summary>
    /// Obsługuje numery spraw w formacie Numer/Rok
    /// </summary>
    public class ObslugaNumerowSprawNumerRok : IObslugaNumerowSpraw
    {
        const char Separator = '/';
        
        #region Implementacja IObslugaNumeropSpraw

        public bool CzyNumerPoprawny(string numer)
        {
            int rok, liczba;
            return PotnijNumer(numer, out rok, out liczba);
        }
        
        public string OpisFormatuNumeru
        {
            get { return "Numer porządkowy / Rok"; }
        }

        public bool ObslugujeSort
        {
            get { return true; }
        }

        public int PorownajNumery(string numer1, string numer2)
        {
            int wynik;
            
            int rok1, rok2, nr1, nr2;
            
            if (PotnijNumer(numer1, out rok1, out nr1) &&
                PotnijNumer(numer2, out rok2, out nr2))
            {
                // Key is year times 10000 plus sequence: 5/2008 gives 20080005 and 12/2007 gives
                // 20070012, so the earlier year sorts first whatever its sequence.
                wynik = (rok1 * 10000 + nr1).CompareTo(rok2 * 10000 + nr2);
            }
            else
            {
                // If either text fails to parse, the comparison falls back to plain string order.
                wynik = String.Compare(numer1, numer2);
            }
            
            return wynik;
        }

        public IComparer<string> DajComparer(bool rosnaco)
        {
            return new NumerRokComparer(rosnaco, this);
        }
            

        public bool ObslugujeZnajdowanieDziur
        {
            get { return true; }
        }

        public string[] ZnajdzDziury(string[] numery)
        {
            List<string> dziury = new List<string>();
            int nrPoprzedni = 0, rokPoprzedni = 0;
            int nrBiezacy = 0, rokBiezacy = 0;
            
            // Sorting a clone leaves the caller's array in its original order.
            string[] numeryKopia = (string[])numery.Clone();
            
            Array.Sort(numeryKopia, PorownajNumery);

            for (int i = 0; i < numeryKopia.Length; i++)
            {
                string biezacy = numeryKopia[i];

                if (i == 0)
                {
                    // The first number only seeds the previous year and sequence; any unparsable
                    // number aborts the search with ArgumentException.
                    if (! PotnijNumer(biezacy, out rokPoprzedni, out nrPoprzedni))
                    {
                        throw new ArgumentException("Numer sprawy: " + biezacy + " jest niepoprawny");
                    }
                }
                else
                {
                    if (! PotnijNumer(biezacy, out rokBiezacy, out nrBiezacy))
                    {
                        throw new ArgumentException("Numer sprawy: " + biezacy + " jest niepoprawny");
                    }
                    
                    // jeśli przechodzimy z roku na rok to numer musi być pierwszym w roku
                    if (rokPoprzedni == rokBiezacy && nrPoprzedni != nrBiezacy - 1)
                    {
                        // Within one year, a sequence that is not previous plus one is a gap:
                        // 2/2008 then 4/2008 adds that pair, and a repeated 2/2008 is reported
                        // too.
                        string poprzedni = numeryKopia[i - 1];
                        
                        dziury.Add(poprzedni);
                        dziury.Add(biezacy);
                    }
                    else if (rokPoprzedni != rokBiezacy && nrBiezacy != 1) 
                    {
                        // Across a year boundary only the new year's start is checked: 7/2007 then
                        // 3/2008 is a gap, 7/2007 then 1/2008 is not.
                        string poprzedni = numeryKopia[i - 1];
                        
                        dziury.Add(poprzedni);
                        dziury.Add(biezacy);
                    }
                    
                    // Shifting current into previous keeps each test between sorted neighbours; an
                    // empty input returns an empty array.
                    rokPoprzedni = rokBiezacy;
                    nrPoprzedni = nrBiezacy;
                }
            }
            
            return dziury.ToArray();
        }

        public bool ObslugujePowiazanieDatyZNumerem
        {
            get { return true; }
        }

        public bool CzyDataZgodnaZNumerem(String numer, DateTime dataSprawy)
        {
            bool wynik = false;
            
            int rok;
            int liczba;
            
            if (PotnijNumer(numer, out rok, out liczba))
            {
                // The year part is compared exactly as parsed, with no century added, so 3/2008
                // matches any date in 2008; an unparsable number gives false.
                if (dataSprawy.Year == rok)
                {
                    wynik = true;
                }
            }
            
            return wynik;
        }
        #endregion
        
        #region prywatne
        private bool PotnijNumer(String numerSprawy, out int rok, out int numer)
        {
            bool wynik = false;
            
            rok = 0;
            numer = 0;
            
            try
            {
                // Exactly two parts are needed; null input, non-numeric text or int overflow
                // throws inside the try and ends as false, though numer keeps its value if only
                // the year fails.
                string[] skladniki = numerSprawy.Split(new char[] {Separator});
                
                if (skladniki.Length == 2)
                {
                    numer = Int32.Parse(skladniki[0]);
                    rok = Int32.Parse(skladniki[1]);
                    
                    wynik = true;
                }
            }
            catch (Exception)
            {
            }
            
            return wynik;
        }
        #endregion
        
        #region nested types
        private class NumerRokComparer : IComparer<string>
        {
            /// <summary>
            /// Plus or minus one; multiplying the comparison by it reverses the order when rosnaco
            /// is false.
            /// </summary>
            private int mnoznik;
            private ObslugaNumerowSprawNumerRok obsluga;
            
            public NumerRokComparer(bool rosnaco, ObslugaNumerowSprawNumerRok obsluga)
            {
                if (rosnaco)
                {
                    mnoznik = 1;
                }
                else
                {
                    mnoznik = -1;
                }
                
                this.obsluga = obsluga;
            }
            
            public int Compare(string x, string y)
            {
                return mnoznik * obsluga.PorownajNumery(x, y);
            }
        }
        #endregion
    }
}
