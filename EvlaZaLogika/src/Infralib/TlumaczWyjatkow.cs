/*
 * Turns an exception into a WynikTlumaczenia holding a Polish user message, an error kind and, for
 * two SQL Server errors, the table name parsed out of the server message. DajTlumaczenie is the
 * single entry point, and CzyZnanyWyjatek and DajWiadomosc each read one field of its result. A
 * SqlException goes to DajTlumaczenieSqlException, which switches on the error number and passes
 * any quoted table name through DajTabeleBezSchematu to drop the schema prefix. Other exceptions
 * keep their own message, get kind Nieznany and are marked untranslated.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace EvlaZa.Logika.Infralib
{
    public class TlumaczWyjatkow
    {
        /// <summary>
        /// The server error numbers are compared against SqlException.Number in the switch of
        /// DajTlumaczenieSqlException.
        /// </summary>
        const int SqlServerDuplikatKlucza = 2627; // jest rzucane przy mssql
        const int SqlServerCeDuplikatKlucza = 25016;// przy mssqlce
        const int SqlServerModyfikacjaPrzyReferencji = 547;
        const int SqlServerCeModyfikacjaPrzyReferencji = 25025;
        
        const string SqlServerPolecenieDelete = "DELETE";
        const string SqlServerPolecenieUpdate = "UPDATE"; 
        
        /// <summary>
        /// The messages are public, so other code can read or compare the exact text placed in
        /// Wiadomosc.
        /// </summary>
        public const string WiadomoscDuplikatKlucza = "Pozycja nie może być dopisana ponieważ istnieje już pozycja o tym identyfikatorze.";
        public const string WiadomoscModyfikacjaPrzyReferencji = "Pozycja nie może być zmodyfikowana ponieważ odwołują się do niej inne pozycje w bazie danych.";
        public const string WiadomoscUsuwaniePrzyReferencji = "Pozycja nie może być usunięta ponieważ odwołują się do niej inne pozycje w bazie danych.";

        public static bool CzyZnanyWyjatek(Exception ex)
        {
            // A null exception counts as not translated.
            return ex == null ? false : DajTlumaczenie(ex).CzyPrzetlumaczono;
        }

        /// <summary>
        /// Returns an empty string for null, the fixed Polish text for the two handled SQL numbers,
        /// and the exception's own Message otherwise.
        /// </summary>
        public static String DajWiadomosc(Exception ex)
        {
            return DajTlumaczenie(ex).Wiadomosc;
        }
        
        /// <summary>
        /// The branches are checked in order: null first, then the SqlException type test, then
        /// every other exception.
        /// </summary>
        public static WynikTlumaczenia DajTlumaczenie(Exception ex)
        {
            WynikTlumaczenia tlumacz;
            
            if (ex == null)
            {
                tlumacz = new WynikTlumaczenia();
                tlumacz.Wiadomosc = String.Empty;
                tlumacz.RodzajBledu = RodzajBleduDanych.Nieznany;
                tlumacz.CzyPrzetlumaczono = false;
            }
            else if (ex is SqlException)
            {
                tlumacz = DajTlumaczenieSqlException((SqlException)ex);
            }
            else
            {
                tlumacz = new WynikTlumaczenia();
                tlumacz.Wiadomosc = ex.Message;
                tlumacz.CzyPrzetlumaczono = false;
                tlumacz.RodzajBledu = RodzajBleduDanych.Nieznany;
            }

            
            return tlumacz; 
        }
        
        /// <summary>
        /// Only numbers 547 and 2627 are translated. Any other number keeps the raw message and is
        /// marked untranslated.
        /// </summary>
        private static WynikTlumaczenia DajTlumaczenieSqlException(SqlException ex)
        {
            WynikTlumaczenia tlumacz = new WynikTlumaczenia();
            Match tabelaMatch = null;

            switch (ex.Number)
            {
                case SqlServerModyfikacjaPrzyReferencji:
                    tlumacz.RodzajBledu = RodzajBleduDanych.ModyfikacjaPrzyReferencji;               
                    tlumacz.Wiadomosc = WiadomoscModyfikacjaPrzyReferencji;
                    
                    // The operation is treated as a delete if the text before the first
                    // double-quoted segment contains DELETE (case-sensitive). The third
                    // double-quoted segment is taken as the related table.
                    tabelaMatch = Regex.Match(ex.Message, "\".*?\"");
                    // For example, in the message The DELETE statement conflicted with the
                    // REFERENCE constraint "FK_X". The conflict occurred in database "Db", table
                    // "dbo.Sprawy", the first quoted segment is "FK_X" and the text before it
                    // contains DELETE. The third segment, "dbo.Sprawy", gives the related table
                    // Sprawy.
                    if (tabelaMatch.Success)
                    {
                        if (ex.Message.Substring(0, tabelaMatch.Index).Contains(SqlServerPolecenieDelete))
                        {
                            tlumacz.RodzajBledu = RodzajBleduDanych.UsuwaniePrzyReferencji;  
                            tlumacz.Wiadomosc = WiadomoscUsuwaniePrzyReferencji;
                        }
                        
                        // The match is advanced twice to reach the third segment. If the second
                        // segment is missing, the third is not attempted and tabelaMatch stays
                        // unsuccessful.
                        tabelaMatch = tabelaMatch.NextMatch();
                       
                        if (tabelaMatch.Success)
                        {
                            tabelaMatch = tabelaMatch.NextMatch();
                        }
                    }
                    
                    // If fewer than three quoted segments exist, a readable placeholder is stored
                    // instead of null.
                    if (tabelaMatch.Success)
                    {
                        // Trim removes double quotes only from the two ends, so any inner
                        // characters stay.
                        string powiazana = tabelaMatch.Value.Trim(new char[] {'"'});
                        tlumacz.TabelaPowiazana = DajTabeleBezSchematu(powiazana);
                    }
                    else
                    {
                        tlumacz.TabelaPowiazana = "Błąd: nie można rozpoznać tabeli";
                    }


                    break;
                    
                // For example, Violation of PRIMARY KEY constraint 'PK_Sprawy'. Cannot insert
                // duplicate key in object 'dbo.Sprawy'. has 'PK_Sprawy' as its first single-quoted
                // segment and 'dbo.Sprawy' as its second, which gives the main table Sprawy.
                case SqlServerDuplikatKlucza:
                    tlumacz.Wiadomosc = WiadomoscDuplikatKlucza;
                    
                    // The second single-quoted segment of the message is taken as the main table.
                    tabelaMatch = Regex.Match(ex.Message, "'.*?'");
                    if (tabelaMatch.Success)
                    {
                        tabelaMatch = tabelaMatch.NextMatch();
                    }
                    
                    if (tabelaMatch.Success)
                    {
                        string glowna = tabelaMatch.Value.Trim(new char[] {'\''});
                        // A duplicate key fills TabelaGlowna, while the reference case fills
                        // TabelaPowiazana.
                        tlumacz.TabelaGlowna = DajTabeleBezSchematu(glowna);
                    }
                    else
                    {
                        tlumacz.TabelaGlowna = "Błąd: nie można rozpoznać tabeli";
                    }
                                          
                    tlumacz.RodzajBledu = RodzajBleduDanych.DuplikatKlucza;      
                    
                    break;
                    
                default:
                    // The raw server text is passed through unchanged.
                    tlumacz.Wiadomosc = ex.Message;
                    tlumacz.CzyPrzetlumaczono = false;
                    break; 
            }

            
            
            return tlumacz;
            
        }

        /// <summary>
        /// Keeps the text after the last dot. For example, dbo.Sprawy gives Sprawy, and a name
        /// without a dot is returned unchanged.
        /// </summary>
        private static string DajTabeleBezSchematu(string tabela)
        {
            string wynik = tabela;

            // LastIndexOf returns -1 when there is no dot, which skips the cut. A trailing dot, as
            // in dbo., gives an empty string.
            int indeks = tabela.LastIndexOf('.');
            if (indeks >= 0)
            {
                wynik = tabela.Substring(indeks + 1);
            }

            return wynik;
        }
    }
}
