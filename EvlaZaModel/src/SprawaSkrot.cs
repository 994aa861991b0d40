using System;

namespace EvlaZa.Model
{
    /// <summary>
    /// Model danych sprawy
    /// </summary>
    public class SprawaSkrot
    {
        /// <summary>
        /// Identyfikator wewnętrzny sprawy
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Numer sprawy
        /// </summary>
        public string Numer { get; set; }


        /// <summary>
        /// Data sprawy
        /// </summary>
        public DateTime? Data { get; set; }

        /// <summary>
        /// Rodzaj sprawy
        /// </summary>
        public string RodzajSprawy { get; set; }

        /// <summary>
        /// Miejscowość zdarzenia
        /// </summary>
        public string Miejscowosc { get; set; }

        /// <summary>
        /// Zbiornik wodny
        /// </summary>
        public string ZbiornikWodny { get; set; }

        /// <summary>
        /// Społeczna Straż Rybacka
        ///</summary>
        public string SpolecznaEvlaZa { get; set; }

        /// <summary>
        ///nazwisko sprawcy
        /// </summary>
        public string NazwiskoOsoby { get; set; }
        /// <summary>
        ///imie sprawcy
        /// </summary>
        public string ImieOsoby { get; set; }
        /// <summary>
        ///pesel sprawcy
        /// </summary>
        public string PESELOsoby { get; set; }
        /// <summary>
        /// Flaga sprawy: R - robocza, W - ważna, RW - robocza i ważna, null - brak
        /// </summary>
        public string Flaga { get; set; }
        /// <summary>
        /// Identyfikator osoby sprawcy
        /// </summary>
        public int? IdOsoby { get; set; }

        /// <summary>
        /// Equality and hash by Id only, matching Sprawa, so a short record and a list of them
        /// dedupe by case id.
        /// </summary>
        public override bool Equals(object obj)
        {
            SprawaSkrot v = obj as SprawaSkrot;
            if (v == null)
            {
                return false;
            }

            return v.Id == this.Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
