using EvlaZa.Model;

namespace EvlaZa.DostepDoDanychInt
{
	/// <summary>
	/// Konfiguracja bazy danych: test połączenia i schematu, tworzenie schematu, kopia bazy, dostęp na wyłączność.
	/// </summary>
	public interface IKonfiguracjaBazyDanych
	{
		bool TestPolaczenia(string connectionString);
		bool TestSchematuBazyDanych(string connectionString);
		void StworzSchematBazy(string connectionString);
		void StworzKopieBazyDanych(string connectionString, ParametryKopiiBazyDanych parametry);
		void WlaczDostepDoBazyNaWylacznosc(string connectionString);
		void WylaczDostepDoBazyNaWylacznosc(string connectionString);
	}
}
