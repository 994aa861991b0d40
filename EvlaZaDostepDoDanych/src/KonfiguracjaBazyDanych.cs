using System;
using System.Data.SqlClient;
using System.IO;
using EvlaZa.DostepDoDanychInt;
using EvlaZa.Model;

namespace EvlaZa.DostepDoDanych
{
	/// <summary>
	/// Konfiguracja bazy danych: test połączenia i schematu, tworzenie schematu, kopia bazy, dostęp na wyłączność.
	/// </summary>
	public class KonfiguracjaBazyDanych : IKonfiguracjaBazyDanych
	{
		#region Test

		/// <summary>
		/// Sprawdza, czy da się otworzyć połączenie z bazą; każdy błąd daje false.
		/// </summary>
		public bool TestPolaczenia(string connectionString)
		{
			try
			{
				using (var polaczenie = new SqlConnection(connectionString))
				{
					polaczenie.Open();
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Sprawdza, czy w bazie istnieje każda tabela mapowana przez EvlaZaDataContext.
		/// </summary>
		public bool TestSchematuBazyDanych(string connectionString)
		{
			using (var kontekst = new EvlaZaDataContext(connectionString))
			using (var polaczenie = new SqlConnection(connectionString))
			using (var polecenie = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @schemat AND TABLE_NAME = @tabela", polaczenie))
			{
				polaczenie.Open();
				foreach (var tabela in kontekst.Mapping.GetTables())
				{
					// Nazwa z atrybutu [Table] ma postać "dbo.Tabela".
					string[] nazwa = tabela.TableName.Split('.');
					polecenie.Parameters.Clear();
					polecenie.Parameters.AddWithValue("@schemat", nazwa[0]);
					polecenie.Parameters.AddWithValue("@tabela", nazwa[1]);
					if ((int)polecenie.ExecuteScalar() == 0)
					{
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region Schemat i kopia

		/// <summary>
		/// Tworzy tabele bazy skryptem SchematBazy.sql, dołączonym do biblioteki jako zasób.
		/// </summary>
		public void StworzSchematBazy(string connectionString)
		{
			using (var strumien = typeof(KonfiguracjaBazyDanych).Assembly.GetManifestResourceStream("EvlaZa.DostepDoDanych.SchematBazy.sql"))
			using (var czytnik = new StreamReader(strumien))
			{
				WykonajPolecenie(connectionString, czytnik.ReadToEnd());
			}
		}

		/// <summary>
		/// Zapisuje kopię bazy do pliku &lt;baza&gt;_rrrrMMdd_GGmmss.bak w katalogu parametry.KatalogKopiiDanych
		/// (katalog widziany przez serwer bazy).
		/// </summary>
		public void StworzKopieBazyDanych(string connectionString, ParametryKopiiBazyDanych parametry)
		{
			string plik = Path.Combine(parametry.KatalogKopiiDanych, new SqlConnectionStringBuilder(connectionString).InitialCatalog + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bak");
			WykonajPolecenie(connectionString, "BACKUP DATABASE " + NazwaBazy(connectionString) + " TO DISK = @plik", new SqlParameter("@plik", plik));
		}

		#endregion

		#region Dostep na wylacznosc

		/// <summary>
		/// Rozłącza innych użytkowników bazy; polecenie idzie połączeniem tego procesu (z puli),
		/// więc jego późniejsze połączenia nadal mają dostęp.
		/// </summary>
		public void WlaczDostepDoBazyNaWylacznosc(string connectionString)
		{
			WykonajPolecenie(connectionString, "ALTER DATABASE " + NazwaBazy(connectionString) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
		}

		public void WylaczDostepDoBazyNaWylacznosc(string connectionString)
		{
			WykonajPolecenie(connectionString, "ALTER DATABASE " + NazwaBazy(connectionString) + " SET MULTI_USER");
		}

		#endregion

		#region Implementacja

		/// <summary>
		/// Nazwa bazy z connection stringa w nawiasach kwadratowych (nazwy nie można przekazać parametrem).
		/// </summary>
		private static string NazwaBazy(string connectionString)
		{
			return "[" + new SqlConnectionStringBuilder(connectionString).InitialCatalog.Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Wykonuje polecenie bez limitu czasu (kopia i tworzenie schematu mogą trwać długo).
		/// </summary>
		private static void WykonajPolecenie(string connectionString, string tekst, params SqlParameter[] parametry)
		{
			using (var polaczenie = new SqlConnection(connectionString))
			using (var polecenie = new SqlCommand(tekst, polaczenie))
			{
				polecenie.CommandTimeout = 0;
				polecenie.Parameters.AddRange(parametry);
				polaczenie.Open();
				polecenie.ExecuteNonQuery();
			}
		}

		#endregion
	}
}
