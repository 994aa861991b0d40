/*
 * Pairs a case id with its description text.
 */
namespace EvlaZa.Model
{
    /// <summary>
    /// Opis sprawy
    /// </summary>
    public class SprawaOpis
    {
        /// <summary>
        /// Id sprawy
        /// </summary>
        public int IdSprawy { get; set; }

        /// <summary>
        /// Opis sprawy
        /// </summary>
        public string Opis { get; set; }

        /// <summary>
        /// Equality and the hash use IdSprawy only, so two objects with the same id but different
        /// Opis compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SprawaOpis v = obj as SprawaOpis;
            if (v == null)
            {
                return false;
            }

            return v.IdSprawy == this.IdSprawy;
        }

        public override int GetHashCode()
        {
            return this.IdSprawy.GetHashCode();
        }
    }
}
