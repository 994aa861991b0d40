using System;

namespace EvlaZa.Model
{
    /// <summary>
    /// Model użytkownika systemu
    /// </summary>
    public class Uzytkownik
    {
        /// <summary>
        ///Nazwa użytkownika (login), unikalne
        /// </summary>
        public string Nazwa { get; set; }

        /// <summary>
        /// Uprawnienia użytkownika
        /// </summary>
        public Uprawnienia Uprawnienia { get; set; }

        /// <summary>
        /// Data ostatniej zmiany hasła
        /// </summary>
        public DateTime? DataZmianyHasla { get; set; }

        /// <summary>
        /// Users are identified by login alone; two null names compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Uzytkownik v = obj as Uzytkownik;
            if (v == null)
            {
                return false;
            }

            return v.Nazwa == this.Nazwa;
        }

        /// <summary>
        /// Throws NullReferenceException when Nazwa is null, so a user must have a login before it
        /// goes into a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Nazwa.GetHashCode();
        }
    }
}
