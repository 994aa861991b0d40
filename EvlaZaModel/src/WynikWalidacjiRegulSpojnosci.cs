/*
 * Collects the outcome of consistency checks. The caller sets the ticket flag and the map from
 * resolutions to missing referral places, and two read-only properties derive the link result and
 * the overall result.
 */
using System.Collections.Generic;


namespace EvlaZa.Model
{
    /// <summary>
    /// Klasa zawieraja wynik sprawdzenia regul spojnosci
    /// </summary>
    public class WynikWalidacjiRegulSpojnosci
    {
        public bool WarunekMandatSpelniony { get; set; }
        public Dictionary<SposobZalatwienia, MiejsceSkierowania[]> BrakujaceMiejscaSkierowania { get; set; }

        public bool WarunekPowiazanSpelniony
        {
            get
            {
               // Null or empty passes; any key fails, even one with an empty array.
               return  (BrakujaceMiejscaSkierowania == null || BrakujaceMiejscaSkierowania.Keys.Count == 0);
            }
        }

        public bool WszystkieWarunkiSpelnione
        {
            get
            {
                return (WarunekMandatSpelniony && WarunekPowiazanSpelniony);
            }
        }
    }
}
