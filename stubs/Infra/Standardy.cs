// Stands in for Infra.Standardy of the maker's library Infra (not to be had here): the error
// trace and the progress report that RaportPostepuDialog hands to its work.
using System;
using System.Diagnostics;

namespace Infra.Standardy
{
    public static class KonsolaBledow
    {
        public static void WypiszBladNaTrace(string tekst, Exception ex)
        {
            Trace.WriteLine(tekst + ": " + ex);
        }
    }

    public interface IRaportPostepu
    {
        /// <summary>Shows a message in the progress dialog.</summary>
        void RaportWiadomosc(string wiadomosc);

        /// <summary>True once the user has asked to cancel.</summary>
        bool CzyAnulowano();
    }
}
