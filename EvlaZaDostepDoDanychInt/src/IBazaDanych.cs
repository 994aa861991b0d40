/*
 * Declares the one data-access contract the program works through, grouped by entity: connection
 * handling, reference lists, controlled persons, cases with their tickets and seized items,
 * statistics, global parameters, users and authorization requests. Most reference groups share one
 * shape: Dodaj, Zmien and Usun take a whole model object, and a Daj method returns an array
 * narrowed by a boolean flag. Tickets, seized gear and seized fish are added, changed and removed
 * with the owning case's id passed next to the object. IFabrykaKlas hands out instances, and the
 * interface extends IDisposable, so holders end with Dispose.
 */
using System;
using EvlaZa.Model;

namespace EvlaZa.DostepDoDanychInt
{
	/// <summary>
	/// Dostęp do danych programu: każda publiczna metoda BazaDanych poza konstruktorami i Dispose.
	/// </summary>
	public interface IBazaDanych : IDisposable
	{
		/// <summary>
		/// Opening and closing are explicit calls. IFabrykaKlas has overloads with an
		/// otworzPolaczenie flag, so an instance may arrive open or closed, and nothing here lets a
		/// caller ask which.
		/// </summary>
		void OtworzPolaczenie();
		void ZamknijPolaczenie();
		void ZapiszZmiany();

		// Helpers
		DateTime DajDateSerwera();

		// Strazniv VELRIVIK
		void DodajStraznikaVELRIVIK(StraznikVELRIVIK straznik);
		void ZmienStraznikaVELRIVIK(StraznikVELRIVIK straznik);
		void UsunStraznikaVELRIVIK(StraznikVELRIVIK straznik);
		StraznikVELRIVIK[] DajStraznikowVELRIVIK(bool tylkoAktywni);

		// Straznicy SSR
		bool CzyIstniejeStraznikSSR(string nazwiskoImie);
		void DodajStraznikaSSR(StraznikSSR straznik);
		void ZmienStraznikaSSR(StraznikSSR straznik);
		void UsunStraznikaSSR(StraznikSSR straznik);
		StraznikSSR[] DajStraznikowSSR(bool tylkoAktywne);

		// Sprzet klusowniczy
		void DodajSprzetKlusowniczy(SprzetKlusowniczy sprzet);
		void ZmienSprzetKlusowniczy(SprzetKlusowniczy sprzet);
		void UsunSprzetKlusowniczy(SprzetKlusowniczy sprzet);
		SprzetKlusowniczy[] DajSprzetyKlusownicze(bool tylkoAktywne);

		// Gatunek ryby
		void DodajGatunekRyby(GatunekRyby gatunek);
		void ZmienGatunekRyby(GatunekRyby gatunek);
		void UsunGatunekRyby(GatunekRyby gatunek);
		GatunekRyby[] DajGatunkiRyby(bool tylkoAktywne);

		// Rodzaj dokumentu tozsamosci
		void DodajRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj);
		void ZmienRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj);
		void UsunRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj);
		/// <summary>
		/// Two plain bool flags in a row, one for ordering by usage and one for the active filter,
		/// so swapping them at a call site still compiles.
		/// </summary>
		RodzajDokumentuTozsamosci[] DajRodzajeDokumentuTozsamosci(bool sortujWgWykorzystania, bool tylkoAktywne);

		// Miejsce skierowania
		void DodajMiejsceSkierowania(MiejsceSkierowania miejsce);
		void ZmienMiejsceSkierowania(MiejsceSkierowania miejsce);
		void UsunMiejsceSkierowania(MiejsceSkierowania miejsce);
		MiejsceSkierowania[] DajMiejscaSkierowania(bool sortujWgWykorzystania, bool tylkoAktywne);
		/// <summary>
		/// Overload narrowed to one RodzajSprawy, with the same two trailing flags in the same
		/// order.
		/// </summary>
		MiejsceSkierowania[] DajMiejscaSkierowania(RodzajSprawy rodzajSprawy, bool sortujWgWykorzystania, bool tylkoAktywne);

		// Sposob zalatwienia
		void DodajSposobZalatwienia(SposobZalatwienia sposob);
		void ZmienSposobZalatwienia(SposobZalatwienia sposob);
		void UsunSposobZalatwienia(SposobZalatwienia sposob);
		SposobZalatwienia[] DajSposobyZalatwienia(bool sortujWgWykorzystania, bool tylkoAktywne);
		SposobZalatwienia[] DajSposobyZalatwienia(RodzajSprawy rodzajSprawy, bool sortujWgWykorzystania, bool tylkoAktywne);

		// Miejscowosc
		void DodajMiejscowosc(Miejscowosc miejscowosc);
		void ZmienMiejscowosc(Miejscowosc miejscowosc);
		void UsunMiejscowosc(Miejscowosc miejscowosc);
		Miejscowosc[] DajMiejscowosci(bool tylkoAktywne);

		// Ulica
		string[] DajUlice();

		// Zbiornik wodny
		void DodajZbiornikWodny(ZbiornikWodny zbiornik);
		void ZmienZbiornikWodny(ZbiornikWodny zbiornik);
		void UsunZbiornikWodny(ZbiornikWodny zbiornik);
		ZbiornikWodny[] DajZbiornikiWodne(bool tylkoAktywne);

		// OrganWystawiajacyMandat
		void DodajOrganWystawiajacyMandat(OrganWystawiajacyMandat organ);
		void ZmienOrganWystawiajacyMandat(OrganWystawiajacyMandat organ);
		void UsunOrganWystawiajacyMandat(OrganWystawiajacyMandat organ);
		OrganWystawiajacyMandat[] DajOrganyWystawiajaceMandaty(bool tylkoAktywne);

		// PowiazaniaZalatwienieSkierowania
		MiejsceSkierowania[] DajMiejscaSkierowaniaPowiazaneZZalatwieniem(SposobZalatwienia zalatwienie, bool tylkoAktywne);
		SposobZalatwienia[] DajSposobyZalatwieniaPowiazaneZeSkierowaniem(MiejsceSkierowania skierowanie, bool tylkoAktywne);
		/// <summary>
		/// Takes the whole array of places for one settling method in a single call, not one link
		/// at a time.
		/// </summary>
		void UstawPowiazanieZalatwieniazMiejscaSkierowania(SposobZalatwienia zalatwienie, MiejsceSkierowania[] skierowania);

		// OsobaKontrolowana
		void DodajOsobeKontrolowana(OsobaKontrolowana osoba);
		void ZmienOsobeKontrolowana(OsobaKontrolowana osoba);
		void UsunOsobeKontrolowana(OsobaKontrolowana osoba);
		/// <summary>
		/// Looks a person up by int id, while Dodaj, Zmien and Usun take the whole object.
		/// </summary>
		OsobaKontrolowana DajOsobeKontrolowana(int id);
		OsobaKontrolowana[] DajOsobyKontrolowane();
		OsobaKontrolowanaSkrot[] DajOsobyKontrolowaneSkrot(bool czyTylkoZeSprawami);
		OsobaKontrolowanaSkrot[] DajOsobyKontrolowaneSkrotFiltrSpraw(FiltrSpraw filtr);

		// Sprawa
		void DodajSprawe(Sprawa sprawa);
		/// <summary>
		/// Cases have only Dodaj and Zmien here; deletion goes through UsunSprawy, which takes an
		/// array of ids.
		/// </summary>
		void ZmienSprawe(Sprawa sprawa);

		// Mandat
		void DodajMandatDoSprawy(int idSprawy, Mandat mandat);
		/// <summary>
		/// Every ticket change needs idSprawy beside the Mandat, so a ticket is always handled
		/// within one case.
		/// </summary>
		void UsunMandatZeSprawy(int idSprawy, Mandat mandat);
		void ZmienMandat(int idSprawy, Mandat mandat);
		Mandat[] DajMandatySprawy(int idSprawy);
		/// <summary>
		/// The only ticket query not tied to one case: FiltrMandatow selects the rows and each row
		/// carries its person.
		/// </summary>
		MandatZOsoba[] DajMandatyZOsobaWgFiltra(FiltrMandatow filtrMandatow);

		// ZakwestionowanySprzet
		void DodajZakwestionowanySprzetDoSprawy(int idSprawy, ZakwestionowanySprzet sprzet);
		void UsunZakwestionowanySprzetZeSprawy(int idSprawy, ZakwestionowanySprzet sprzet);
		void ZmienZakwestinonowanySprzet(int idSprawy, ZakwestionowanySprzet sprzet);
		ZakwestionowanySprzet[] DajZakwestionowaneSprzetySprawy(int idSprawy);

		// ZakwestionowanaRyba
		void DodajZakwestionowanaRybeDoSprawy(int idSprawy, ZakwestionowanaRyba ryba);
		void UsunZakwestionowanaRybeZeSprawy(int idSprawy, ZakwestionowanaRyba ryba);
		void ZmienZakwestinonowanaRybe(int idSprawy, ZakwestionowanaRyba ryba);
		ZakwestionowanaRyba[] DajZakwestionowanaRybeSprawy(int idSprawy);

		// SprawaSkrot
		SprawaSkrot[] DajSprawySkrot();
		SprawaSkrot[] DajSprawySkrot(FiltrSpraw filtr);
		SprawaSkrot[] DajSprawySkrotOsoby(int idOsoby);
		SprawaSkrot[] DajSprawySkrotBezOsoby();
		/// <summary>
		/// idOsoby is nullable, so this query can be called without a person id.
		/// </summary>
		SprawaSkrot[] DajSprawySkrotOsobyFiltr(int? idOsoby, FiltrSpraw filtrSpraw);

		// SprawaOpis
		SprawaOpis[] DajSprawyIOpisy();
		void ZmienSpraweIOpis(SprawaOpis sprawaOpis);

		// Ogolne
		int DajLiczbeSprawOsoby(int idOsoby);
		int DajLiczbeSprawBezOsoby();
		/// <summary>
		/// idDoPominiecia is nullable, so the number check can be asked with or without a case id
		/// to leave out.
		/// </summary>
		bool CzyIstniejeNumerSprawy(string numer, int? idDoPominiecia);
		Sprawa DajSprawe(int id);
		/// <summary>
		/// Bulk deletion by ids, unlike the per-object Usun methods elsewhere.
		/// </summary>
		void UsunSprawy(int[] idSpraw);
		int DajLiczbeSpraw(FiltrSpraw filtr);
		Statystyka[] DajLiczbeSprawWgRodzaju(FiltrSpraw filtr);
		Statystyka[] DajLiczbeSprawWgSposobuZalatwienia(FiltrSpraw filtr);
		Statystyka[] DajLiczbeSprawWgMiejscaSkierowania(FiltrSpraw filtr);
		Statystyka[] DajLiczbeSprawWgMiejscowosciPopelnieniaCzynu(FiltrSpraw filtr);
		Statystyka[] DajLiczbeSprawWgZbiornikaWodnego(FiltrSpraw filtr);
		Statystyka[] DajLiczbeSprawWgSpolecznejStrazyRybackiej(FiltrSpraw filtr);
		Statystyka[] DajMandatyWgOrganuWystawiajacego(FiltrSpraw filtr);
		/// <summary>
		/// Returns a single Statystyka, not an array: one total for the whole filter.
		/// </summary>
		Statystyka DajLiczbeKwoteMandatow(FiltrSpraw filtr);
		Statystyka DajLiczbeKwoteMandatowVELRIVIK(FiltrSpraw filtr);
		/// <summary>
		/// Returns a bare int, while the mirrored query below returns a Statystyka.
		/// </summary>
		int DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(FiltrSpraw filtr);
		Statystyka DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(FiltrSpraw filtr);
		Statystyka[] DajLiczbeZakwestionowanegoSprzetuWgNazwy(FiltrSpraw filtr);
		Statystyka[] DajLiczbeZakwestionowanejRybyWgGatunku(FiltrSpraw filtr);

		// Parametr globalny
		string DajParametrGlobalny(string nazwa);
		/// <summary>
		/// Keyed by nazwa with plain string values; parameters have no separate Dodaj method.
		/// </summary>
		void ZmienDopiszParametrGlobalny(string nazwa, string wartosc);
		void UsunParametrGlobalny(string nazwa);

		// Uzytkownik
		Uzytkownik DajUzytkownika(string nazwa, string haslo);
		Uzytkownik DajUzytkownika(string nazwa);
		bool CzyIstniejaUzytkownicy();
		bool CzyIstniejeUzytkownik(string nazwa);
		/// <summary>
		/// Unlike every other Dodaj, takes the password apart from the object and returns a
		/// Uzytkownik instead of void.
		/// </summary>
		Uzytkownik DodajUzytkownika(Uzytkownik uzytkownik, string haslo);
		void UsunUzytkownika(Uzytkownik uzytkownik);
		/// <summary>
		/// The password changes through its own call; ZmienUzytkownika takes no password.
		/// </summary>
		void ZmienUzytkownikaHaslo(Uzytkownik uzytkownik, string noweHaslo);
		void ZmienUzytkownika(Uzytkownik uzytkownik);
		Uzytkownik[] DajUzytkownikow();

		// ZadaniaAutoryzacji
		void DodajZadanieAutoryzacji(ZadaniaAutoryzacji zadanie);
		void ZmienZadanieAutoryzacji(ZadaniaAutoryzacji zadanie);
		void UsunZadanieAutoryzacji(ZadaniaAutoryzacji zadanie);
		/// <summary>
		/// Authorization requests are filtered by tylkoNierozpatrzone instead of the active flag
		/// used by the reference lists.
		/// </summary>
		ZadaniaAutoryzacji[] DajZadaniaAutoryzacji(bool tylkoNierozpatrzone);

		// SpolecznaEvlaZa
		void DodajSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa);
		void ZmienSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa);
		void UsunSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa);
		SpolecznaEvlaZa[] DajSpoleczneStrazeRybackie(bool tylkoAktywne);
	}
}
