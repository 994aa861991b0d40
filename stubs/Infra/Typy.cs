// Stands in for Infra.Typy of the maker's library Infra (not to be had here): a code with its
// description.
namespace Infra.Typy
{
    public class KodOpis
    {
        public KodOpis(string kod, string opis)
        {
            Kod = kod;
            Opis = opis;
        }

        public string Kod { get; private set; }
        public string Opis { get; private set; }
    }
}
