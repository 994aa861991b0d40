/*
 * Null-safe wrappers over IRaportPostepu: with a null reporter each call does nothing, so
 * long-running code can report without checking for one. Before starting, stepping or sending a
 * message, the wrappers ask CzyAnulowano and throw AnulujException if the user cancelled, so each
 * progress call is also a cancellation point. RaportKoniecPracyEx skips that check, so the end of
 * work is still reported. SprawdzAnulujEx only checks.
 */
using System;

namespace EvlaZa.Logika.Infralib
{
	/// <summary>
	/// Udostepnia implementacje Null Object dla interfejsu <see cref="IRaportPostepu"/>
	/// </summary>
	public static class RaportPostepuRozszerzenia
	{
		public static void RaportPoczatekPracyEx(this IRaportPostepu reporter, int liczbaKrokow)
		{
			if (reporter != null)
			{
			    if (reporter.CzyAnulowano())
			    { 
			        throw new AnulujException();
			    }
			    
			    reporter.RaportPoczatekPracy(liczbaKrokow);
			}
		}

		public static void RaportPostepEx(this IRaportPostepu reporter, int kroki)
		{
			if (reporter != null)
			{
                if (reporter.CzyAnulowano())
                { 
                    throw new AnulujException();
                }

                reporter.RaportPostep(kroki);
			}
		}

		public static void RaportWiadomoscEx(this IRaportPostepu reporter, string wiadomosc)
		{
			if (reporter != null)
			{
                if (reporter.CzyAnulowano())
                { 
                    throw new AnulujException();
                }

                reporter.RaportWiadomosc(wiadomosc);
			}
		}
		public static void RaportKoniecPracyEx(this IRaportPostepu reporter) 
		{
			if (reporter != null)
			{
                reporter.RaportKoniecPracy();
			}
		}
		public static void SprawdzAnulujEx(this IRaportPostepu reporter) 
		{
			if (reporter!=null && reporter.CzyAnulowano())
                throw new AnulujException();
		}
	}
}
