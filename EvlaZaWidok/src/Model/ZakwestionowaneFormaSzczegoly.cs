/*
 * Wraps ZakwestionowanaRyba and ZakwestionowanySprzet objects as list rows whose properties give
 * ready-to-show values. Each row keeps its source object and reads it again on every property
 * access. A missing reference or an empty numeric value becomes null instead of throwing, and
 * numbers are formatted with units using the current culture. Equality and hash code pass through
 * to the source, so two rows wrapping equal sources count as the same row.
 */
using System;
using Infra.Narzedzia;
using Infra.Reflection;
using EvlaZa.Model;

namespace EvlaZa.Widok.Model
{
    public class ZakwestionowanaRybaDoListy
    {
        /// <summary>
        /// Set only by the constructor; every property reads through it, so the row shows the
        /// source's current values.
        /// </summary>
        public readonly ZakwestionowanaRyba Zrodlo;

        public ZakwestionowanaRybaDoListy(ZakwestionowanaRyba zrodlo)
        {
            this.Zrodlo = zrodlo;
        }

        public string Gatunek
        {
            get
            {
                String nazwa = null;
                // A source with no Gatunek yields null rather than an exception.
                if (Zrodlo.Gatunek != null)
                {
                    nazwa = Zrodlo.Gatunek.Nazwa;
                }
                return nazwa;
            }
        }

        public string Ilosc
        {
            get
            {
                String wynik = null;
                if (Zrodlo.Ilosc.HasValue)
                {
                    // Quoted text is copied literally, so a count of 12 shows as "12 szt.".
                    wynik = Zrodlo.Ilosc.Value.ToString("0 'szt.'");
                }
                return wynik;
            }
        }

        public string Waga
        {
            get
            {
                String wynik = null;
                if (Zrodlo.Waga.HasValue)
                {
                    // Always three decimals with the current culture's separator, e.g. 2.5 becomes
                    // "2.500 kg" or "2,500 kg".
                    wynik = Zrodlo.Waga.Value.ToString("0.000 'kg'");
                }
                return wynik;
            }
        }

        public string Wartosc
        {
            get
            {
                String wynik = null;
                if (Zrodlo.Wartosc.HasValue)
                {
                    // Currency format of the current culture, so the symbol and separators follow
                    // the machine's regional settings.
                    wynik = Zrodlo.Wartosc.Value.ToString("C");
                }
                return wynik;
            }
        }

        public string Opis
        {
            get
            {
                return Zrodlo.Opis;
            }
        }

        //Object methods
        public override bool Equals(object obj)
        {
            // Rows are equal when their wrapped objects are, and the hash code is the wrapped
            // object's, so both depend on its Equals and GetHashCode.
            ZakwestionowanaRybaDoListy inny = obj as ZakwestionowanaRybaDoListy;
            return inny != null && this.Zrodlo.Equals(inny.Zrodlo);
        }

        public override int GetHashCode()
        {
            return this.Zrodlo.GetHashCode();
        }
    }

    public class ZakwestionowanySprzetDoListy
    {
        public readonly ZakwestionowanySprzet Zrodlo;

        public ZakwestionowanySprzetDoListy(ZakwestionowanySprzet zrodlo)
        {
            this.Zrodlo = zrodlo;
        }

        public string Nazwa
        {
            get
            {
                String nazwa = null;
                if (Zrodlo.Sprzet != null)
                {
                    nazwa = Zrodlo.Sprzet.Nazwa;
                }
                return nazwa;
            }
        }

        /// <summary>
        /// Unlike the fish row, this count is returned as a plain number, with no null case or
        /// unit.
        /// </summary>
        public Int32 Ilosc
        {
            get
            {
                return Zrodlo.Ilosc;
            }
        }

        public string Opis
        {
            get
            {
                return Zrodlo.Opis;
            }
        }

        //Object methods
        public override bool Equals(object obj)
        {
            ZakwestionowanySprzetDoListy inny = obj as ZakwestionowanySprzetDoListy;
            // A null or a row of another type is never equal.
            return inny != null && this.Zrodlo.Equals(inny.Zrodlo);
        }

        public override int GetHashCode()
        {
            return this.Zrodlo.GetHashCode();
        }
    }

}
