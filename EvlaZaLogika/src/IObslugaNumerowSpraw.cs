using System;
using System.Collections.Generic;

namespace EvlaZa.Logika
{
	///<summary>
	/// Interfejs usług związanych z obsługą numerów spraw. Odpowiedzialność po stronie tego 
	/// interfejsu obejmuje w szczególności: 
	/// <list type="bullet">
	/// <item><description>Precyzowanie formatu wyrażania numerów spraw</description></item>
	/// <item><description>Sprawdzanie poprawności numerów spraw z punktu widzenia formatu</description></item>
	/// <item><description>Interpretację numerów w sposób umożliwiający sortowanie i wyznaczanie 
	/// "dziur" w numeracji</description></item>
	/// </list>
	///</summary>
	public interface IObslugaNumerowSpraw
	{
		#region Sprawdzanie poprawności numeru

		/// <summary>
		/// Służy do sprawdzania czy numer jest poprawny z punktu widzenia zadeklarowanego formatu.
		/// </summary>
		bool CzyNumerPoprawny(string numer);

		#endregion

		#region Formatowanie numeru

		/// <summary>
		/// Udostępnia opis formatu numerów do wykorzystania na potrzeby interfejsu użytkownika.
		/// </summary>
		string OpisFormatuNumeru { get; }

		#endregion

		#region Sortowanie numerów

		/// <summary>
		/// Zwraca informację czy obsługa oferuje możliwość sortowania numerów zgodnie 
		/// z ich formatem (ignorując porządek określony przez ciągi znaków).
		/// </summary>
		bool ObslugujeSort { get; }

		/// <summary>
		/// Porównuje dwa numery i zwraca ujemną liczbę jeśli pierwszy numer występuje wcześniej
		/// niż drugi, zero jeśli numery są identyczne oraz dodatnią liczbę jeśli pierwszy numer
		/// występuje później niż drugi. Porównanie występowania odbywa się wg formatu numerów ale nie
		/// dotyczy kwestii identyczności ciągu znaków.
		/// </summary>
		int PorownajNumery(string numer1, string numer2);

		/// <summary>
		/// Zwraca obiekt do wykorzystania w sortowaniu (<see cref="IComparer{T}"/>) 
		/// zgodnie z formatem numerów spraw. Opcjonalnie sortowanie można odwrócić.
		/// </summary>
		IComparer<string> DajComparer(bool rosnaco);
		 
		#endregion

		#region Dziury w numeracji
		/// <summary>
		/// Zwraca informację czy obsługa oferuje możliwość znajdowania "dziur" w numeracji.
		/// </summary>
		bool ObslugujeZnajdowanieDziur { get; }

		/// <summary>
		/// Znajduje wszystkie "dziury" w podanym zestawie numerów. Zwraca tablicę, w której parzyste
		/// indeksy przechowują numer występujący przed "dziurą", a nieparzyste numer występujący
		/// bezpośrednio po niej. Przykład:
		/// <code>
		/// numery = ZnajdzDziury(new String[] {"1/08", "2/08", "4/08"});
		/// // numery[0] == "2/08"
		/// // numery[1] == "4/08"
		/// </code>
		/// </summary>
		string[] ZnajdzDziury(string[] numery);

		#endregion

		#region Powiązanie daty z numerem

		/// <summary>
		/// Zwraca informację czy obsługa oferuje możliwość powiązania daty 
		/// z numerem sprawy.
		/// </summary>
		bool ObslugujePowiazanieDatyZNumerem { get; }

		/// <summary>
		/// Służy do sprawdzania czy data sprawy jest zgodna z numerem. Na przykład numery sformatowane
		/// jako numer porządkowy/rok muszą pasować rokiem do daty sprawy.
		/// </summary>
		bool CzyDataZgodnaZNumerem(String numer, DateTime dataSprawy);

		#endregion

	}
}
