/*
 * Holds four settings with value equality over all of them, plus a shared PoziomPodwyzszony
 * preset.
 */
namespace EvlaZa.Model
{
    public class ParametryZabezpieczen
    {
        public ParametryZabezpieczen()
        {
            // Repeats the property initializer's value.
            this.ZlozonoscHasla = PoziomZabezpieczen.Nieokreslony;
        }

        public PoziomZabezpieczen ZlozonoscHasla { get; set; } = PoziomZabezpieczen.Nieokreslony;
        public int WaznoscHaslaDni { get; set; } = 0;
        public int PrzypominacHasloDni { get; set; } = 0;
        public bool WymuszacZmianeHasla { get; set; } = false;

        /// <summary>
        /// A single shared instance with public setters, so a change made through it is seen by all
        /// code reading PoziomPodwyzszony.
        /// </summary>
        public static readonly ParametryZabezpieczen PoziomPodwyzszony = new ParametryZabezpieczen() {ZlozonoscHasla =  PoziomZabezpieczen.Podwyzszony, WaznoscHaslaDni = 30, PrzypominacHasloDni = 3, WymuszacZmianeHasla = true  } ;

        public override bool Equals(object obj)
        {
            if (obj is ParametryZabezpieczen pz)
                return (pz.ZlozonoscHasla == ZlozonoscHasla) && (pz.WaznoscHaslaDni == WaznoscHaslaDni) && (pz.PrzypominacHasloDni == PrzypominacHasloDni) && (pz.WymuszacZmianeHasla == WymuszacZmianeHasla);
            return false;
        }

        public override int GetHashCode()
        {
            // Sums the field hashes, so equal objects get equal hashes. Different settings can
            // collide: swapping 30 and 3 between the two day counts gives the same sum.
            return this.ZlozonoscHasla.GetHashCode() + WaznoscHaslaDni.GetHashCode() + PrzypominacHasloDni.GetHashCode() + WymuszacZmianeHasla.GetHashCode();
        }
    }
}
