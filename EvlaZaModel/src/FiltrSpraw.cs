/*
 * Holds case filter values: person and place strings, a DataSprawyOd/DataSprawyDo pair, a
 * RodzajSprawy value, FlagaSpraw, Swiadek and four int-array lists in Plus/Minus pairs.
 */
using System;
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class FiltrSpraw
    {

        /// <summary>
        /// The body runs after the null initializers, so eight of the nine strings start empty.
        /// FlagaSpraw is not set here and stays null, as do the dates and arrays.
        /// </summary>
        public FiltrSpraw()
        {
            ImieOsoby = string.Empty;
            NazwiskoOsoby = string.Empty;
            MiejscowoscOsoby = string.Empty;
            Miejscowosc = string.Empty;
            ZbiornikWodny = string.Empty;
            SpolecznaEvlaZa = string.Empty;
            PESELOsoby = string.Empty;
            RodzajSprawy = RodzajSprawy.Niezdefiniowane;
            Swiadek = string.Empty;
        }
        public string ImieOsoby { get; set; } = null;
        public string NazwiskoOsoby { get; set; } = null;
        public string MiejscowoscOsoby { get; set; } = null;
        public string PESELOsoby { get; set; } = null;
        public DateTime? DataSprawyOd { get; set; } = null;
        public DateTime? DataSprawyDo { get; set; } = null;
        public string Miejscowosc { get; set; } = null;
        public string ZbiornikWodny { get; set; } = null;
        public string SpolecznaEvlaZa { get; set; } = null;
        /// <summary>
        /// Set again in the constructor to the same value.
        /// </summary>
        public RodzajSprawy RodzajSprawy { get; set; } = RodzajSprawy.Niezdefiniowane;

        public string FlagaSpraw { get; set; } = null;
        public string Swiadek { get; set; } = null;
        /// <summary>
        /// Hidden from IntelliSense; a nullable char code kept beside RodzajSprawy.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] public char? _BazaRodzajSprawyKod { get; set; } = null;

        /// <summary>
        /// All four lists default to null rather than empty arrays.
        /// </summary>
        public int[] SposobyZalatwieniaPlus { get; set; } = null;
        public int[] SposobyZalatwieniaMinus { get; set; } = null;
        public int[] MiejscaSkierowaniaPlus { get; set; } = null;
        public int[] MiejscaSkierowaniaMinus { get; set; } = null;
    }
}
