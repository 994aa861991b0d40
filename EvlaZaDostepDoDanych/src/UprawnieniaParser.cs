/*
 * Turns a stored integer permission code back into Uprawnienia by comparing it with DajKod of each
 * value, so the two mappings stay in step.
 */
using System;
using EvlaZa.Model;
namespace EvlaZa.DostepDoDanych
{
    public static class UprawnieniaParser
    {
        public static Uprawnienia Parse(int kod)
        {
            if (kod == Uprawnienia.Odczyt.DajKod())
            {
                return Uprawnienia.Odczyt;
            }
            else if (kod == Uprawnienia.OdczytZapis.DajKod())
            {
                return Uprawnienia.OdczytZapis;
            }
            else if (kod == Uprawnienia.Administrator.DajKod())
            {
                return Uprawnienia.Administrator;
            }
            else
            {
                // Any other code, such as 0 or 4, throws rather than falling back to a default.
                throw new ArgumentException(nameof(kod));
            }
        }
    }
}
