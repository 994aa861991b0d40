/*
 * Hands out IBazaDanych instances, optionally with a connection string, an open-on-create flag or
 * an existing IDbConnection, plus an IKonfiguracjaBazyDanych.
 */
using System.Data;

namespace EvlaZa.DostepDoDanychInt
{
	/// <summary>
	/// Tworzy obiekty dostępu do danych.
	/// </summary>
	public interface IFabrykaKlas
	{
		IBazaDanych StworzBazeDanych();
		IBazaDanych StworzBazeDanych(string connectionString);
		IBazaDanych StworzBazeDanych(bool otworzPolaczenie);
		IBazaDanych StworzBazeDanych(bool otworzPolaczenie, string connectionString);
		IBazaDanych StworzBazeDanych(IDbConnection polaczenie);
		IKonfiguracjaBazyDanych StworzKonfiguracjeBazyDanych();
	}
}
