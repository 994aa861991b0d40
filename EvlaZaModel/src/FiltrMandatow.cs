/*
 * Holds optional mandate filter values: a nullable issue-date pair, a nullable IdPodmiotu and a
 * RodzajMandatu value.
 */
using System;
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class FiltrMandatow
    {
        public FiltrMandatow()
        {
            // Property initializers run first, so this assignment is the value a new filter starts
            // with.
            RodzajMandatu = RodzajMandatu.Niezdefiniowany;

        }
        public DateTime? DataWystawieniaOd { get; set; } = null;
        public DateTime? DataWystawieniaDo { get; set; } = null;
        public int? IdPodmiotu { get; set; } = null;
        public RodzajMandatu RodzajMandatu { get; set; }
        /// <summary>
        /// Hidden from IntelliSense; a nullable char code kept beside the RodzajMandatu enum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] public char? _BazaRodzajMandatuKod { get; set; } = null;
    }
}
