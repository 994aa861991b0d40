using System;
using EvlaZa.Model;
namespace EvlaZa.DostepDoDanych
{
    public static class UprawnieniaParser
    {
        /// <summary>
        /// Accepts only the three codes produced by DajKod for Uprawnienia (1, 2, 3); anything
        /// else, including 0, throws ArgumentException.
        /// </summary>
        public static Uprawnienia Parse(int kod)
        {
            if (kod == Uprawnienia.Brak.DajKod())
            {
                return Uprawnienia.Brak;
            }
            else if (kod == Uprawnienia.PrzeglądanieDanych.DajKod())
            {
                return Uprawnienia.PrzeglądanieDanych;
            }
            else if (kod == Uprawnienia.Wszystkie.DajKod())
            {
                return Uprawnienia.Wszystkie;
            }
            else
            {
                // The exception message is the parameter name, not the offending value.
                throw new ArgumentException(nameof(kod));
            }
        }
    }
}
