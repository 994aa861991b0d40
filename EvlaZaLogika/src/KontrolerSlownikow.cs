using EvlaZa.DostepDoDanychInt;
using EvlaZa.Model;
using EvlaZa.Logika.Infralib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Threading.Tasks;

namespace EvlaZa.Logika
{
    /// <summary>
    /// Kontroler danych słownikowych
    /// </summary>
    public class KontrolerSlownikow
    {
        #region pola
        /// <summary>
        /// Klasa do tworzenia klas do pracy z bazą danych
        /// </summary>
        private IFabrykaKlas fabryka;
        #endregion

        #region konstruktory
        /// <summary>
        /// Domyślny konstruktor
        /// </summary>
        public KontrolerSlownikow()
        {
            // The parameterless constructor uses the shared factory instance; the other
            // constructor lets tests pass in their own.
            fabryka = FabrykaBazyDanych.Instancja;
        }

        /// <summary>
        /// Konstruktor ze wstrzykiwaniem zależności.
        /// </summary>
        /// <param name="fabryka">Fabrykda tworzca klasy do pracy z bazą danych</param>
        public KontrolerSlownikow(IFabrykaKlas fabryka)
        {
            this.fabryka = fabryka;
        }
        #endregion

        #region metody publiczne
        #region straznicy VELRIVIK

        /// <summary>
        /// Dodaje straznika VELRIVIK.
        /// </summary>
        /// <param name="straznik">Straznik.</param>
        public void DodajStraznikaVELRIVIK(StraznikVELRIVIK straznik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajStraznikaVELRIVIK(straznik);
        }

        /// <summary>
        /// Zmiennia straznika VELRIVIK.
        /// </summary>
        /// <param name="straznik">Straznik.</param>
        public void ZmienStraznikaVELRIVIK(StraznikVELRIVIK straznik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienStraznikaVELRIVIK(straznik);
        }

        /// <summary>
        /// Usuwa straznika VELRIVIK.
        /// </summary>
        /// <param name="straznik">Straznik.</param>
        public void UsunStraznikaVELRIVIK(StraznikVELRIVIK straznik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunStraznikaVELRIVIK(straznik);
        }

        /// <summary>
        /// Zwraca straznikow VELRIVIK.
        /// </summary>
        /// <param name="tylkoAktywni">Gdy ma być zwrócony tyko aktywnych.</param>
        /// <returns>Tablica straznikow.</returns>
        public StraznikVELRIVIK[] DajStraznikowVELRIVIK(bool tylkoAktywni)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajStraznikowVELRIVIK(tylkoAktywni);
        }

        /// <summary>
        /// Zwraca skróconą nazwę straznika VELRIVIK na podstawie nazwiska i imienia.
        /// </summary>
        /// <param name="nazwisko">Nazwisko.</param>
        /// <param name="imie">Imię.</param>
        /// <returns>Skrócona nazwa.</returns>
        public string ZaproponujNazweSkrStraznikaVELRIVIK(string nazwisko, string imie)
        {
            // Builds a short name from the first letter of the first name and the surname, cut to
            // five characters and upper-cased. For example "Kowalski","Jan" gives "JKOWA". With
            // both empty, the result is an empty string.
            string propozycjaSkrNazwy = string.Empty;

            if (!string.IsNullOrEmpty(imie))
                propozycjaSkrNazwy = imie[0].ToString();

            if (!string.IsNullOrEmpty(nazwisko))
                propozycjaSkrNazwy += nazwisko;

            // Math.Min keeps Substring in range when the text is shorter than five characters.
            propozycjaSkrNazwy = propozycjaSkrNazwy.Substring(0, Math.Min(propozycjaSkrNazwy.Length, 5));

            return propozycjaSkrNazwy.ToUpper();
        }
        #endregion

        #region straznicy SSR

        /// <summary>
        /// Czy istnieje straznik o danej nazwie
        /// </summary>        
        /// <param name="nazwiskoImie">Nazwa straznika</param>
        /// <returns>Czy istnieje straznik o danej nazwie</returns>
        public bool CzyIstniejeStraznikSSR(string nazwiskoImie)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.CzyIstniejeStraznikSSR(nazwiskoImie);
        }

        /// <summary>
        /// Dodaje straznika SSR.
        /// </summary>
        /// <param name="straznik">Straznik.</param>
        public void DodajStraznikaSSR(StraznikSSR straznik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajStraznikaSSR(straznik);
        }

        /// <summary>
        /// Zmiennia straznika SSR.
        /// </summary>
        /// <param name="straznik">Straznik.</param>
        public void ZmienStraznikaSSR(StraznikSSR straznik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienStraznikaSSR(straznik);
        }

        /// <summary>
        /// Usuwa straznika SSR.
        /// </summary>
        /// <param name="straznik">Straznik.</param>
        public void UsunStraznikaSSR(StraznikSSR straznik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunStraznikaSSR(straznik);
        }

        /// <summary>
        /// Zwraca straznikow SSR.
        /// </summary>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        /// <returns>Tablica straznikow.</returns>
        public StraznikSSR[] DajStraznikowSSR(bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajStraznikowSSR(tylkoAktywne);
        }
        #endregion

        #region sprzęt kłusowniczy

        /// <summary>
        /// Dodaje sprzet kłusowniczy
        /// </summary>
        /// <param name="sprzet">Sprzęt</param>
        public void DodajSprzetKlusowniczy(SprzetKlusowniczy sprzet)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajSprzetKlusowniczy(sprzet);
        }

        /// <summary>
        /// Zmienia sprzet kłusowniczy
        /// </summary>
        /// <param name="sprzet">Sprzęt</param>
        public void ZmienSprzetKlusowniczy(SprzetKlusowniczy sprzet)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienSprzetKlusowniczy(sprzet);
        }

        /// <summary>
        /// Usuwa sprzet kłusowniczy
        /// </summary>
        /// <param name="sprzet">Sprzęt</param>
        public void UsunSprzetKlusowniczy(SprzetKlusowniczy sprzet)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunSprzetKlusowniczy(sprzet);
        }

        /// <summary>
        /// Zwraca sprzety kłusownicze.
        /// </summary>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        /// <returns>Tablica sprzetow.</returns>
        public SprzetKlusowniczy[] DajSprzetyKlusownicze(bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajSprzetyKlusownicze(tylkoAktywne);
        }
        #endregion

        #region gatunki ryb

        /// <summary>
        /// Dodaje gatunek ryb
        /// </summary>
        /// <param name="gatunek">Gatunek Ryby</param>
        public void DodajGatunekRyby(GatunekRyby gatunek)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajGatunekRyby(gatunek);
        }

        /// <summary>
        /// Zmienia gatunek ryb
        /// </summary>
        /// <param name="gatunek">Gatunek Ryby</param>
        public void ZmienGatunekRyby(GatunekRyby gatunek)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienGatunekRyby(gatunek);
        }

        /// <summary>
        /// Usuwa gatunek ryb
        /// </summary>
        /// <param name="gatunek">Gatunek Ryby</param>
        public void UsunGatunekRyby(GatunekRyby gatunek)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunGatunekRyby(gatunek);
        }

        /// <summary>
        /// Zwraca gatunki ryb
        /// </summary>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public GatunekRyby[] DajGatunkiRyby(bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajGatunkiRyby(tylkoAktywne);
        }

        #endregion

        #region rodzaje dokumentu tożsamości

        /// <summary>
        /// Dodaje rodzaj dokumentu tożsamości
        /// </summary>
        /// <param name="rodzaj">Rodzaj dokumentu tożsamości</param>
        public void DodajRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajRodzajDokumentuTozsamosci(rodzaj);
        }

        /// <summary>
        /// Zmienia rodzaj dokumentu tożsamości
        /// </summary>
        /// <param name="rodzaj">Rodzaj dokumentu tożsamości</param>
        public void ZmienRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienRodzajDokumentuTozsamosci(rodzaj);
        }

        /// <summary>
        /// Usuwa rodzaj dokumentu tożsamości
        /// </summary>
        /// <param name="rodzaj">Rodzaj dokumentu tożsamości</param>
        public void UsunRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunRodzajDokumentuTozsamosci(rodzaj);
        }

        /// <summary>
        /// Zwraca rodzaje dokumentu tożsamości
        /// </summary>
        /// <param name="sortujWgWykorzystania">Czy sortować wg wykorzystania</param>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public RodzajDokumentuTozsamosci[] DajRodzajeDokumentuTozsamosci(bool sortujWgWykorzystania, bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajRodzajeDokumentuTozsamosci(sortujWgWykorzystania, tylkoAktywne);
        }
        #endregion

        #region miejsca skierowania

        /// <summary>
        /// Dodaje miejsce skierowania
        /// </summary>        
        /// <param name="miejsce">Miejsce skierowania</param>
        public void DodajMiejsceSkierowania(MiejsceSkierowania miejsce)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajMiejsceSkierowania(miejsce);
        }

        /// <summary>
        /// Zmienia miejsce skierowania
        /// </summary>        
        /// <param name="miejsce">Miejsce skierowania</param>
        public void ZmienMiejsceSkierowania(MiejsceSkierowania miejsce)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienMiejsceSkierowania(miejsce);
        }

        /// <summary>
        /// Usuwa miejsce skierowania z bazy danych lub oznacza je jako nieaktywne
        /// </summary>        
        /// <param name="miejsce">Miejsce skierowania</param>
        public void UsunMiejsceSkierowaniaLubDeaktywuj(MiejsceSkierowania miejsce)
        {
            // Tries a real delete first. If the database refuses because other rows still point at
            // this place, the catch turns the delete into deactivation.
            try
            {
                using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                using (TransactionScope transakcja = new TransactionScope())
                {
                    bazyDanych.OtworzPolaczenie();
                    // Before deleting, the place is taken out of every linked way of settlement by
                    // rewriting each link list without it. Links held by other places stay.
                    foreach (var sposobZalatwienia in bazyDanych.DajSposobyZalatwieniaPowiazaneZeSkierowaniem(miejsce, true))
                    {
                        var skierowaniaPowiazane = bazyDanych.DajMiejscaSkierowaniaPowiazaneZZalatwieniem(sposobZalatwienia, true);
                        // Except relies on the equality of MiejsceSkierowania to recognise this
                        // place among the loaded ones.
                        skierowaniaPowiazane = skierowaniaPowiazane.Except(new MiejsceSkierowania[] { miejsce }).ToArray();
                        bazyDanych.UstawPowiazanieZalatwieniazMiejscaSkierowania(sposobZalatwienia, skierowaniaPowiazane);
                    }

                    // The delete, link changes and save run in one TransactionScope; if the delete
                    // fails, the link changes roll back with it.
                    bazyDanych.UsunMiejsceSkierowania(miejsce);
                    bazyDanych.ZapiszZmiany();
                    // A scope disposed without Complete rolls back. The using closes the connection
                    // after the scope (closing it inside makes the scope throw on Mono).
                    transakcja.Complete();
                }
            }
            catch (Exception ex)
            {
                WynikTlumaczenia info = null;
                // Only a translated reference-violation error falls back to deactivation; any
                // other exception, or one the translator does not know, is rethrown unchanged.
                if (TlumaczWyjatkow.CzyZnanyWyjatek(ex)) info = TlumaczWyjatkow.DajTlumaczenie(ex);
                if (info != null && info.RodzajBledu == RodzajBleduDanych.UsuwaniePrzyReferencji)
                {
                    // A new database object and transaction are opened because the first scope has
                    // already rolled back, including the link removal, so the links are removed
                    // again here.
                    using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                    using (TransactionScope transakcja = new TransactionScope())
                    {
                        bazyDanych.OtworzPolaczenie();
                        foreach (var sposobZalatwienia in bazyDanych.DajSposobyZalatwieniaPowiazaneZeSkierowaniem(miejsce, true))
                        {
                            var skierowaniaPowiazane = bazyDanych.DajMiejscaSkierowaniaPowiazaneZZalatwieniem(sposobZalatwienia, true);
                            skierowaniaPowiazane = skierowaniaPowiazane.Except(new MiejsceSkierowania[] { miejsce }).ToArray();
                            bazyDanych.UstawPowiazanieZalatwieniazMiejscaSkierowania(sposobZalatwienia, skierowaniaPowiazane);
                        }

                        // The caller's object is changed as well, so after the call it shows as
                        // inactive.
                        miejsce.CzyAktywny = false;
                        bazyDanych.ZmienMiejsceSkierowania(miejsce);
                        bazyDanych.ZapiszZmiany();
                        transakcja.Complete();
                    }
                }
                else throw;
            }
        }

        /// <summary>
        /// Zwraca miejsca skierowania
        /// </summary>
        /// <param name="sortujWgWykorzystania">Czy sortować wg wykorzystania</param>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public MiejsceSkierowania[] DajMiejscaSkierowania(bool sortujWgWykorzystania, bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajMiejscaSkierowania(sortujWgWykorzystania, tylkoAktywne);
        }

        /// <summary>
        /// Zwraca miejsca skierowania
        /// </summary>
        /// <param name="rodzajSprawy">Umożliwia filtrowanie wg rodzaju sprawy</param>
        /// <param name="sortujWgWykorzystania">Czy sortować wg wykorzystania</param>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public MiejsceSkierowania[] DajMiejscaSkierowania(RodzajSprawy rodzajSprawy, bool sortujWgWykorzystania, bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajMiejscaSkierowania(rodzajSprawy, sortujWgWykorzystania, tylkoAktywne);
        }
        #endregion

        #region sposoby załatwienia

        /// <summary>
        /// Dodaje sposób załatwienia
        /// </summary>
        /// <param name="sposob">Sposób załatwienia</param>
        public void DodajSposobZalatwienia(SposobZalatwienia sposob)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajSposobZalatwienia(sposob);
        }

        /// <summary>
        /// Zmienia sposób załatwienia
        /// </summary>
        /// <param name="sposob">Sposób załatwienia</param>
        public void ZmienSposobZalatwienia(SposobZalatwienia sposob)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienSposobZalatwienia(sposob);
        }

        /// <summary>
        /// Usuwa lub deaktywuje sposób załatwienia
        /// </summary>
        /// <param name="sposob">Sposób załatwienia</param>
        public void UsunSposobZalatwieniaLubDeaktywuj(SposobZalatwienia sposob)
        {
            try
            {
                // Same delete-or-deactivate pattern as for places: all links to places are cleared
                // first, then a delete is tried.
                using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                using (TransactionScope transakcja = new TransactionScope())
                {
                    bazyDanych.OtworzPolaczenie();
                    var powiazaneSkierowania = bazyDanych.DajMiejscaSkierowaniaPowiazaneZZalatwieniem(sposob, true);
                    // An empty array clears all links. The call is skipped when there are none, so
                    // nothing is rewritten needlessly.
                    if (powiazaneSkierowania != null && powiazaneSkierowania.Length > 0) bazyDanych.UstawPowiazanieZalatwieniazMiejscaSkierowania(sposob, new MiejsceSkierowania[0]);
                    bazyDanych.UsunSposobZalatwienia(sposob);
                    bazyDanych.ZapiszZmiany();
                    transakcja.Complete();
                }
            }
            catch (Exception ex)
            {
                WynikTlumaczenia info = null;
                if (TlumaczWyjatkow.CzyZnanyWyjatek(ex)) info = TlumaczWyjatkow.DajTlumaczenie(ex);
                if (info != null && info.RodzajBledu == RodzajBleduDanych.UsuwaniePrzyReferencji)
                {
                    // The first transaction rolled back the cleared links, so they are cleared
                    // again before the way of settlement is marked inactive.
                    using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                    using (TransactionScope transakcja = new TransactionScope())
                    {
                        bazyDanych.OtworzPolaczenie();
                        var powiazaneSkierowania = bazyDanych.DajMiejscaSkierowaniaPowiazaneZZalatwieniem(sposob, true);
                        if (powiazaneSkierowania != null && powiazaneSkierowania.Length > 0) bazyDanych.UstawPowiazanieZalatwieniazMiejscaSkierowania(sposob, new MiejsceSkierowania[0]);
                        sposob.CzyAktywny = false;
                        bazyDanych.ZmienSposobZalatwienia(sposob);
                        bazyDanych.ZapiszZmiany();
                        transakcja.Complete();
                    }
                    // Returns so that the rethrow below is reached only for errors other than a
                    // reference violation.
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Zwraca sposoby załatwienia
        /// </summary>
        /// <param name="sortujWgWykorzystania">Czy sortować wg wykorzystania</param>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public SposobZalatwienia[] DajSposobyZalatwienia(bool sortujWgWykorzystania, bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajSposobyZalatwienia(sortujWgWykorzystania, tylkoAktywne);
        }

        /// <summary>
        /// Zwraca sposoby załatwienia
        /// </summary>        
        /// <param name="rodzajSprawy">Umożliwia filtrowanie wg rodzaju sprawy</param>
        /// <param name="sortujWgWykorzystania">Czy sortować wg wykorzystania</param>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public SposobZalatwienia[] DajSposobyZalatwienia(RodzajSprawy rodzajSprawy, bool sortujWgWykorzystania, bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajSposobyZalatwienia(rodzajSprawy, sortujWgWykorzystania, tylkoAktywne);
        }
        #endregion

        #region miejscowości

        /// <summary>
        /// Dodaje miejscowość
        /// </summary>
        /// <param name="miejscowosc">Miejscowość</param>
        public void DodajMiejscowosc(Miejscowosc miejscowosc)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajMiejscowosc(miejscowosc);
        }

        /// <summary>
        /// Zmienia miejscowość
        /// </summary>
        /// <param name="miejscowosc">Miejscowość</param>
        public void ZmienMiejscowosc(Miejscowosc miejscowosc)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienMiejscowosc(miejscowosc);
        }

        /// <summary>
        /// Usuwa miejscowośc
        /// </summary>
        /// <param name="miejscowosc">Miejscowość</param>
        public void UsunMiejscowosc(Miejscowosc miejscowosc)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunMiejscowosc(miejscowosc);
        }

        /// <summary>
        /// Zwraca miejscowości
        /// </summary>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public Miejscowosc[] DajMiejscowosci(bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajMiejscowosci(tylkoAktywne);
        }

        /// <summary>
        /// Zwraca ulice
        /// </summary>        
        public string[] DajUlice()
        {
            // Streets are decrypted, sorted and cleared of duplicates here in code, because
            // encrypted values cannot be sorted or compared by the database.
            List<string> ulice = null;
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                var tabWszystkie = bazyDanych.DajUlice();

                var szyfrowanie = KontrolerLogowania.Szyfrowanie;
                if (szyfrowanie != null)
                {
                    for (int i = 0; i < tabWszystkie.Length; i++)
                        tabWszystkie[i] = szyfrowanie.OdszyfrujTekst(tabWszystkie[i]);
                }

                // Sorting after decryption puts equal streets next to each other, so one pass that
                // remembers the last street added removes duplicates. For example "A","B","A"
                // becomes "A","A","B" and then "A","B".
                Array.Sort(tabWszystkie);

                ulice = new List<string>(tabWszystkie.Length);
                string ostUlica = "";
                for (int i = 0; i < tabWszystkie.Length; i++)
                {
                    var ulica = tabWszystkie[i];
                    // Null, empty and blank names are skipped; comparison is exact, so names
                    // differing only in case stay separate.
                    if (!string.IsNullOrWhiteSpace(ulica) && ostUlica != ulica)
                    {
                        ulice.Add(ulica);
                        ostUlica = ulica;
                    }
                }
            }

            return ulice.ToArray();
        }
        #endregion

        #region zbiorniki wodne

        /// <summary>
        /// Dodaje zbiornik wodny
        /// </summary>
        /// <param name="zbiornik">Zbiornik wodny</param>
        public void DodajZbiornikWodny(ZbiornikWodny zbiornik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajZbiornikWodny(zbiornik);
        }

        /// <summary>
        /// Zmienia zbiornik wodny
        /// </summary>
        /// <param name="zbiornik">Zbiornik wodny</param>
        public void ZmienZbiornikWodny(ZbiornikWodny zbiornik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienZbiornikWodny(zbiornik);
        }

        /// <summary>
        /// Usuwa zbiornik wodny
        /// </summary>
        /// <param name="zbiornik">Zbiornik wodny</param>
        public void UsunZbiornikWodny(ZbiornikWodny zbiornik)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunZbiornikWodny(zbiornik);
        }

        /// <summary>
        /// Zwraca zbiorniki wodne
        /// </summary>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public ZbiornikWodny[] DajZbiornikiWodne(bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajZbiornikiWodne(tylkoAktywne);
        }
        #endregion

        #region społeczne straże rybackie

        /// <summary>
        /// Dodaje społeczną straż rybacką
        /// </summary>
        /// <param name="spolecznaEvlaZa">Społeczna Straż Rybacka</param>
        public void DodajSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajSpolecznaEvlaZa(spolecznaEvlaZa);
        }

        /// <summary>
        /// Zmienia społeczną straź rybacką
        /// </summary>
        /// <param name="spolecznaEvlaZa">Społeczna Straż Rybacka</param>
        public void ZmienSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienSpolecznaEvlaZa(spolecznaEvlaZa);
        }

        /// <summary>
        /// Usuwa społeczną straź rybacką
        /// </summary>
        /// <param name="spolecznaEvlaZa">Społeczna Straż Rybacka</param>
        public void UsunSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunSpolecznaEvlaZa(spolecznaEvlaZa);
        }

        /// <summary>
        /// Zwraca społeczne straże rybackie.
        /// </summary>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public SpolecznaEvlaZa[] DajSpoleczneStrazeRybackie(bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajSpoleczneStrazeRybackie(tylkoAktywne);
        }
        #endregion

        #region osoby kontrolowane

        /// <summary>
        /// Dodaje osobę kontrolowaną
        /// </summary>
        /// <param name="osoba">Osoba kontrolowana</param>
        public void DodajOsobeKontrolowana(OsobaKontrolowana osoba)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                // Creator and modifier are both set to the logged-in user and the server time, so
                // the creation and change stamps match on a new record and do not depend on the
                // client clock.
                osoba.OperZaloz = KontrolerLogowania.ZalogowanyUzytkownik.Nazwa;
                osoba.DataCzasZaloz = bazyDanych.DajDateSerwera();
                osoba.Oper = osoba.OperZaloz;
                osoba.DataCzas = osoba.DataCzasZaloz;

                // An encrypted copy is saved, so the id the database assigns is copied back to the
                // caller's object.
                var toSave = SzyfrujOsobe(osoba);
                bazyDanych.DodajOsobeKontrolowana(toSave);
                osoba.Id = toSave.Id;
            }
        }

        /// <summary>
        /// Zmienia osobę kontrolowaną
        /// </summary>
        /// <param name="osoba">Osoba kontrolowana</param>
        public void ZmienOsobeKontrolowana(OsobaKontrolowana osoba)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                // Only the modifier and time are updated; the creation stamps are kept from the
                // object passed in.
                osoba.Oper = KontrolerLogowania.ZalogowanyUzytkownik.Nazwa;
                osoba.DataCzas = bazyDanych.DajDateSerwera();
                bazyDanych.ZmienOsobeKontrolowana(SzyfrujOsobe(osoba));
            }
        }

        /// <summary>
        /// Usuwa osobę kontrolowaną
        /// </summary>        
        /// <param name="osoba">Osoba kontrolowana</param>
        public void UsunOsobeKontrolowana(OsobaKontrolowana osoba)
        {
            // Removal passes the object as is, without encryption.
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunOsobeKontrolowana(osoba);
        }

        /// <summary>
        /// Zwraca jedną osobę skontrolowaną
        /// </summary>
        /// <param name="id">Identyfikator</param>        
        public OsobaKontrolowana DajOsobeKontrolowana(int id)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return OdszyfrujOsobe(bazyDanych.DajOsobeKontrolowana(id));
        }

        /// <summary>
        /// Zwraca wszystkich osoby kontrolowane
        /// </summary>        
        public OsobaKontrolowana[] DajOsobyKontrolowane()
        {
            OsobaKontrolowana[] wynik;
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                wynik = bazyDanych.DajOsobyKontrolowane();
                // Each index is written by one iteration only, so filling the array in parallel
                // needs no locking.
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujOsobe(wynik[i]));
                return wynik;
            }
        }

        /// <summary>
        /// Zwraca wszystkich osoby kontrolowane
        /// </summary>
        /// <param name="czyTylkoZeSprawami">Czy zwracać tylko te osoby, które mają sprawy</param>
        public OsobaKontrolowanaSkrot[] DajOsobyKontrolowaneSkrot(bool czyTylkoZeSprawami)
        {
            OsobaKontrolowanaSkrot[] wynik;
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                wynik = bazyDanych.DajOsobyKontrolowaneSkrot(czyTylkoZeSprawami);
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujOsobe(wynik[i]));
                return wynik;
            }
        }

        /// <summary>
        /// Zwraca wszystkich osoby kontrolowane
        /// </summary>
        /// <param name="filtr">filtr na podstawie którego mają być dobrane osoby</param>        
        public OsobaKontrolowanaSkrot[] DajOsobyKontrolowaneSkrotFiltrSpraw(FiltrSpraw filtr)
        {
            // With no filter, only persons who have cases are returned.
            if (filtr == null) 
                return DajOsobyKontrolowaneSkrot(true);
            
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                var wynik = bazyDanych.DajOsobyKontrolowaneSkrotFiltrSpraw(filtr);
                // Each slot is written by exactly one iteration, so the parallel loop needs no
                // locking.
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujOsobe(wynik[i]));
                // Filtering by name, first name and PESEL happens here, after decryption, because
                // those fields are stored encrypted and cannot be matched in the database query.
                // The database only narrows by the remaining criteria.
                return wynik.Where(o => CzyOsobaSpelniaFiltr(o, filtr)).ToArray();
            }
        }
        #endregion

        #region sprawy
        /// <summary>
        /// Dodaje sprawy
        /// </summary>        
        /// <param name="sprawyDoDodawania">Sprawy do dodania</param>
        public void DodajSprawy(Sprawa[] sprawyDoDodawania)
        {
            // Each case is saved in its own transaction, so a failure part way through keeps the
            // cases already added.
            foreach (var sprawa in sprawyDoDodawania)
            {
                sprawa.OperZaloz = KontrolerLogowania.ZalogowanyUzytkownik.Nazwa;
                sprawa.Oper = sprawa.OperZaloz;

                var toSave = SzyfrujSprawe(sprawa);
                // The database object is created with true, unlike the single-call methods.
                using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych(true))
                using (var transakcja = new TransactionScope())
                {
                    // Server time is read inside the transaction and copied to both the caller's
                    // case and the encrypted copy, so both carry the same stamps.
                    sprawa.DataCzasZaloz = bazyDanych.DajDateSerwera();
                    sprawa.DataCzas = sprawa.DataCzasZaloz;
                    toSave.DataCzasZaloz = sprawa.DataCzasZaloz;
                    toSave.DataCzas = sprawa.DataCzas;

                    bazyDanych.DodajSprawe(toSave);
                    // The new id is needed before the fines, gear and fish are added, since each
                    // of them is stored under the case id.
                    sprawa.Id = toSave.Id;
                    // Child items are read from the caller's case, not the encrypted copy; only
                    // the description is encrypted.
                    foreach (var item in sprawa.Mandaty)
                        bazyDanych.DodajMandatDoSprawy(sprawa.Id, item);

                    foreach (var item in sprawa.ZakwestionowanySprzet)
                        bazyDanych.DodajZakwestionowanySprzetDoSprawy(sprawa.Id, item);

                    foreach (var item in sprawa.ZakwestionowaneRyby)
                        bazyDanych.DodajZakwestionowanaRybeDoSprawy(sprawa.Id, item);

                    transakcja.Complete();
                }
            }
        }

        /// <summary>
        /// Zmienia sprawy
        /// </summary>
        /// <param name="sprawyDoZmiany">Sprawy do zmiany</param>
        public void ZmienSprawy(Sprawa[] sprawyDoZmiany)
        {
            foreach (var sprawa in sprawyDoZmiany)
            {
                sprawa.Oper = KontrolerLogowania.ZalogowanyUzytkownik.Nazwa;
                // The stored version is loaded before the transaction and compared with the new
                // one to work out which child items to add, change or remove.
                var stara = DajSprawe(sprawa.Id);
                var toSave = SzyfrujSprawe(sprawa);

                using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych(true))
                using (var transakcja = new TransactionScope())
                {
                    sprawa.DataCzas = bazyDanych.DajDateSerwera();
                    toSave.DataCzas = sprawa.DataCzas;

                    // Except and Intersect depend on the equality defined for fines, gear and
                    // fish (by Id); items matched as equal are updated, not added again. New items
                    // all have Id 0 and equal each other, so they are picked with Where, not with
                    // Except (which keeps distinct items only). The queries are lazy and run in the
                    // loops below.
                    var mandatyDoDodania = sprawa.Mandaty.Where(m => !stara.Mandaty.Contains(m));
                    var mandatyDoZmiany = sprawa.Mandaty.Intersect(stara.Mandaty);
                    var mandatyDoUsuniecia = stara.Mandaty.Except(sprawa.Mandaty);

                    var sprzetDoDodania = sprawa.ZakwestionowanySprzet.Where(z => !stara.ZakwestionowanySprzet.Contains(z));
                    var sprzetDoZmiany = sprawa.ZakwestionowanySprzet.Intersect(stara.ZakwestionowanySprzet);
                    var sprzetDoUsuniecia = stara.ZakwestionowanySprzet.Except(sprawa.ZakwestionowanySprzet);

                    var rybyDoDodania = sprawa.ZakwestionowaneRyby.Where(r => !stara.ZakwestionowaneRyby.Contains(r));
                    var rybyDoZmiany = sprawa.ZakwestionowaneRyby.Intersect(stara.ZakwestionowaneRyby);
                    var rybyDoUsuniecia = stara.ZakwestionowaneRyby.Except(sprawa.ZakwestionowaneRyby);

                    // The case row is saved before its child items, and all of it completes or
                    // rolls back together in this transaction.
                    bazyDanych.ZmienSprawe(toSave);

                    foreach (var item in mandatyDoDodania)
                        bazyDanych.DodajMandatDoSprawy(sprawa.Id, item);
                    foreach (var item in mandatyDoZmiany)
                        bazyDanych.ZmienMandat(sprawa.Id, item);
                    foreach (var item in mandatyDoUsuniecia)
                        bazyDanych.UsunMandatZeSprawy(sprawa.Id, item);

                    foreach (var item in sprzetDoDodania)
                        bazyDanych.DodajZakwestionowanySprzetDoSprawy(sprawa.Id, item);
                    foreach (var item in sprzetDoZmiany)
                        bazyDanych.ZmienZakwestinonowanySprzet(sprawa.Id, item);
                    foreach (var item in sprzetDoUsuniecia)
                        bazyDanych.UsunZakwestionowanySprzetZeSprawy(sprawa.Id, item);

                    foreach (var item in rybyDoDodania)
                        bazyDanych.DodajZakwestionowanaRybeDoSprawy(sprawa.Id, item);
                    foreach (var item in rybyDoZmiany)
                        bazyDanych.ZmienZakwestinonowanaRybe(sprawa.Id, item);
                    foreach (var item in rybyDoUsuniecia)
                        bazyDanych.UsunZakwestionowanaRybeZeSprawy(sprawa.Id, item);

                    transakcja.Complete();
                }
            }
        }

        /// <summary>
        /// Ustawia flagę roboczą (tymczasą) dla wszystkich dowodów spraw z przesłanej listy
        /// </summary>
        /// <param name="idSpraw">Identyfikatory dowodów tymczasowych</param>
        /// <param name="ustawicRobocza">Czy ustawić w robocze (potem w nieroboczy)</param>
        /// <param name="reporter">Obiekt do komunikowania o wykonaniu operacji</param>
        public void UstawFlageRoboczaSpraw(int[] idSpraw, bool ustawicRobocza, IRaportPostepu reporter)
        {
            if (idSpraw != null)
            {
                try
                {
                    // The database is opened before the scope, as in DodajSprawy: every read and
                    // write below shares its connection (ad-hoc contexts in a scope throw on Mono).
                    using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych(true))
                    using (var transakcja = new TransactionScope())
                    {
                        // The reporter must not be null once ids are given. Start, one step per
                        // case and end are reported; the end is reported even after cancelling.
                        reporter.RaportPoczatekPracyEx(idSpraw.Length);
                        foreach (var idSprawy in idSpraw)
                        {
                            // Each case is loaded as stored (its description stays encrypted),
                            // its working flag and user are set and it is written back; all
                            // cases are saved together when the scope completes.
                            var dowod = bazyDanych.DajSprawe(idSprawy);
                            dowod.Flaga = SprawaFlaga.ZmienFlageRobocza(dowod.Flaga, ustawicRobocza);
                            dowod.Oper = KontrolerLogowania.ZalogowanyUzytkownik.Nazwa;
                            bazyDanych.ZmienSprawe(dowod);
                            reporter.RaportPostepEx(1);
                        }

                        transakcja.Complete();
                    }
                }
                catch (AnulujException)
                {

                }

                reporter.RaportKoniecPracyEx();
            }
        }

        /// <summary>
        /// Usuwa sprawę.
        /// </summary>
        /// <param name="idSpraw">Identyfikatory spraw</param>
        public void UsunSprawy(int[] idSpraw)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunSprawy(idSpraw);
        }

        /// <summary>
        /// Zwraca informacje o sprawie
        /// </summary>
        /// <param name="idSprawy">Identyfikator sprawy/dowodu potwierdzenia wystąpienia spraw jako MP</param>        
        public Sprawa DajSprawe(int idSprawy)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                // The case is decrypted first, then its fines, gear and fish are added to the
                // lists of the returned copy.
                var wynik = OdszyfrujSprawe(bazyDanych.DajSprawe(idSprawy));
                wynik.Mandaty.AddRange(bazyDanych.DajMandatySprawy(idSprawy));
                wynik.ZakwestionowanySprzet.AddRange(bazyDanych.DajZakwestionowaneSprzetySprawy(idSprawy));
                wynik.ZakwestionowaneRyby.AddRange(bazyDanych.DajZakwestionowanaRybeSprawy(idSprawy));
                // A case may have no person; only a present person is decrypted.
                if (wynik.Sprawca != null) wynik.Sprawca = OdszyfrujOsobe(wynik.Sprawca);
                return wynik;
            }
        }

        /// <summary>
        /// Zwraca sprawy
        /// </summary>
        public SprawaSkrot[] DajSprawySkrot()
        {
            SprawaSkrot[] wynik;
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                wynik = bazyDanych.DajSprawySkrot();
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujSprawe(wynik[i]));
                return wynik;
            }
        }

        /// <summary>
        /// Zwraca sprawy
        /// </summary>
        public SprawaSkrot[] DajSprawySkrot(FiltrSpraw filtr)
        {
            if (filtr == null)
                return DajSprawySkrot();

            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                var wynik = bazyDanych.DajSprawySkrot(filtr);
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujSprawe(wynik[i]));
                // Name and PESEL criteria are applied in memory on the decrypted values, for the
                // same reason as with persons.
                return wynik.Where(s => CzySprawaSpelniaFiltr(s, filtr)).ToArray();
            }
        }

        /// <summary>
        /// Zwraca streszczenie informacji o sprawach
        /// </summary>
        /// <param name="idOsoby">Identyfikator osoby dla której mają zostać wyszukane sprawy</param>        
        public SprawaSkrot[] DajSprawySkrotOsoby(int idOsoby)
        {
            SprawaSkrot[] wynik;
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                wynik = bazyDanych.DajSprawySkrotOsoby(idOsoby);
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujSprawe(wynik[i]));
                return wynik;
            }
        }

        /// <summary>
        /// Zwrappca streszczenie informacji o dowodach wystapienia spraw bez MP
        /// </summary>
        public SprawaSkrot[] DajSprawySkrotBezOsoby()
        {
            SprawaSkrot[] wynik;
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                wynik = bazyDanych.DajSprawySkrotBezOsoby();
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujSprawe(wynik[i]));
                return wynik;
            }
        }

        /// <summary>
        /// Zwraca streszczenie informacji o sprawach osoby (lub bez osoby) spełniających filtr
        /// </summary>
        public SprawaSkrot[] DajSprawySkrotOsobyFiltr(int? idOsoby, FiltrSpraw filtrSpraw)
        {
            // With no filter, a given id returns that person's cases and a missing id returns the
            // cases with no person.
            if (filtrSpraw == null)
                if (idOsoby.HasValue)
                    return DajSprawySkrotOsoby(idOsoby.Value);
                else
                    return DajSprawySkrotBezOsoby();

            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                var wynik = bazyDanych.DajSprawySkrotOsobyFiltr(idOsoby, filtrSpraw);
                Parallel.For(0, wynik.Length, i => wynik[i] = OdszyfrujSprawe(wynik[i]));
                // Matching on person data is done after decryption; the database result may hold
                // more rows than are returned.
                return wynik.Where(s => (idOsoby.HasValue || s.IdOsoby == null) && CzySprawaSpelniaFiltr(s, filtrSpraw)).ToArray();
            }
        }

        /// <summary>
        /// Zwraca sprawy wraz z opisami.
        /// </summary>        
        internal SprawaOpis[] DajSprawyIOpisy()
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajSprawyIOpisy();
        }

        /// <summary>
        /// Zmienia sprawą i opis.
        /// </summary>        
        /// <param name="sprawaOpis">Sprawa i opis.</param>
        internal void ZmienSpraweIOpis(SprawaOpis sprawaOpis)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienSpraweIOpis(sprawaOpis);
        }

        /// <summary>
        /// Zwraca liczbę spraw bez osoby
        /// </summary>        
        public int DajLiczbeSprawBezOsoby()
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajLiczbeSprawBezOsoby();
        }

        /// <summary>
        /// Zwraca liczbę spraw danej osoby
        /// </summary>        
        public int DajLiczbeSprawOsoby(int idOsoby)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajLiczbeSprawOsoby(idOsoby);
        }

        /// <summary>
        /// Czy istnieje sprawa o podanym numerze
        /// </summary>
        /// <param name="numer">Numer sprawy</param>
        /// <param name="idDoPominiecia">Sprawa użyjąca danego numeru może zostać pominięta</param>
        public bool CzyIstniejeNumerSprawy(string numer, int? idDoPominiecia)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.CzyIstniejeNumerSprawy(numer, idDoPominiecia);
        }


        /// <summary>
        /// Dodaje organ wystawiający mandat
        /// </summary>
        /// <param name="organ">Organ wystawiający mandat</param>
        public void DodajOrganWystawiajacyMandat(OrganWystawiajacyMandat organ)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.DodajOrganWystawiajacyMandat(organ);
        }

        /// <summary>
        /// Zmienia organ wystawiający mandat
        /// </summary>
        /// <param name="organ">Organ wystawiający mandat</param>
        public void ZmienOrganWystawiajacyMandat(OrganWystawiajacyMandat organ)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.ZmienOrganWystawiajacyMandat(organ);
        }

        /// <summary>
        /// Usuwa organ wystawiający mandat
        /// </summary>
        /// <param name="organ">Organ wystawiający mandat</param>
        public void UsunOrganWystawiajacyMandat(OrganWystawiajacyMandat organ)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                bazyDanych.UsunOrganWystawiajacyMandat(organ);
        }

        /// <summary>
        /// Zwraca organy wystawiające mandaty
        /// </summary>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public OrganWystawiajacyMandat[] DajOrganyWystawiajaceMandaty(bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajOrganyWystawiajaceMandaty(tylkoAktywne);
        }

        /// <summary>
        /// Zwraca mandaty wraz z osobami, wybrane wg filtra
        /// </summary>
        /// <param name="filtr">Filtr mandatów</param>
        public MandatZOsoba[] DajMandatyIOsoby(FiltrMandatow filtr)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            {
                // A null filter is replaced by an empty one, so all fines are returned.
                if (filtr == null) filtr = new FiltrMandatow();
                var wynik = bazyDanych.DajMandatyZOsobaWgFiltra(filtr);
                // A fine may have no person; only present persons are decrypted.
                for (int i = 0; i < wynik.Length; i++)
                    if (wynik[i].Osoba != null)
                        wynik[i].Osoba = OdszyfrujOsobe(wynik[i].Osoba);

                return wynik;
            }
        }


        /// <summary>
        /// Zmienia reguły spojności czyli sposoby załatwienia i powiązania i skierowania
        /// </summary>        
        /// <param name="zmienioneSposobyZalatwienia">Zmienione sposoby załatwienia</param>
        /// <param name="zmienionePowiazania">Zmienione reguły spójności</param>
        public void ZmienRegulySpojnosciDlaSposobuZalatwienia(SposobZalatwienia[] zmienioneSposobyZalatwienia, Dictionary<SposobZalatwienia, MiejsceSkierowania[]> zmienionePowiazania)
        {
            // Changed ways of settlement and their new link lists are saved together or not at
            // all.
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
            using (TransactionScope transakcja = new TransactionScope())
            {
                bazyDanych.OtworzPolaczenie();
                foreach (var item in zmienioneSposobyZalatwienia)
                    bazyDanych.ZmienSposobZalatwienia(item);
                // Each key's list replaces all its links to places, so an empty array clears them.
                foreach (var item in zmienionePowiazania.Keys)
                    bazyDanych.UstawPowiazanieZalatwieniazMiejscaSkierowania(item, zmienionePowiazania[item]);

                bazyDanych.ZapiszZmiany();
                transakcja.Complete();
            }
        }

        /// <summary>
        /// Zwraca miejsca skierowania powiązanego ze sposobem załatwienia
        /// </summary>        
        /// <param name="zalatwienie">Sposób załatwienia</param>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public MiejsceSkierowania[] DajMiejscaSkierowaniaPowiazaneZZalatwieniem(SposobZalatwienia zalatwienie, bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajMiejscaSkierowaniaPowiazaneZZalatwieniem(zalatwienie, tylkoAktywne);
        }

        /// <summary>
        /// Zwraca sposoby załatwienia powiązane z miejscem skierowania
        /// </summary>        
        /// <param name="skierowanie">Miejsce skierowania</param>
        /// <param name="tylkoAktywne">Gdy ma być zwrócony tyko aktywnych.</param>
        public SposobZalatwienia[] DajSposobyZalatwieniaZeSkierowaniem(MiejsceSkierowania skierowanie, bool tylkoAktywne)
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajSposobyZalatwieniaPowiazaneZeSkierowaniem(skierowanie, tylkoAktywne);
        }


        /// <summary>
        /// Zwraca obiekt do obsługi numerów spraw
        /// </summary>        
        public IObslugaNumerowSpraw DajObslugeNumerowSpraw()
        {
            // A new handler is made on every call.
            return new ObslugaNumerowSprawNumerRok();
        }

        /// <summary>
        /// Zwraca datę i czas ze bazy.
        /// </summary>
        /// <returns>Data i czas serwera bazy.</returns>
        public DateTime DajDateSerwera()
        {
            using (IBazaDanych bazyDanych = fabryka.StworzBazeDanych())
                return bazyDanych.DajDateSerwera();
        }
        #endregion

        #region metoda pomocnicze dotyczące szyfrowania

        /// <summary>
        /// Sprawdza poprawność szyfrowania.
        /// </summary>
        private void ZapewnijPoprawneSzyfrowanie()
        {
            // Throws unless the encryption now held by the login controller is accepted by the
            // database manager. A null encryption is passed to that check as well.
            var menedzer = new MenedzerBazyDanych();
            if (!menedzer.CzySzyfrowanieBazyDanychPoprawne(KontrolerLogowania.Szyfrowanie))
                throw new ApplicationException("Brak poprawnego hasła szyfrowania bazy danych");
        }

        /// <summary>
        /// Szyfruje osobę (kopię osoby)
        /// </summary>        
        /// <param name="osoba">Osoba</param>
        private OsobaKontrolowana SzyfrujOsobe(OsobaKontrolowana osoba)
        {
            // The key is checked before every save of a person, so a wrong password makes the save
            // throw ApplicationException and nothing is written.
            ZapewnijPoprawneSzyfrowanie();
            var szyfrowanie = KontrolerLogowania.Szyfrowanie;
            OsobaKontrolowana wynik = osoba;
            if (szyfrowanie != null)
            {
                // The copy is encrypted, not the caller's object, so after a save the screen still
                // shows readable data. With no encryption set, the same instance is returned and
                // saved as it is.
                wynik = new OsobaKontrolowana(osoba);
                szyfrowanie.SzyfrujOsobe(wynik);
            }

            return wynik;
        }

        /// <summary>
        /// Odszyfrowuje osobę
        /// </summary>        
        /// <param name="osoba">Osoba</param>
        private OsobaKontrolowana OdszyfrujOsobe(OsobaKontrolowana osoba)
        {
            var szyfrowanie = KontrolerLogowania.Szyfrowanie;
            OsobaKontrolowana wynik = osoba;
            if (szyfrowanie != null)
            {
                // Decrypted into a new instance so the record read from the database is not
                // changed in place.
                wynik = new OsobaKontrolowana(osoba);
                szyfrowanie.OdszyfrujOsobe(wynik);
            }
            return wynik;
        }

        /// <summary>
        /// Odszyfrowuje osobę
        /// </summary>        
        /// <param name="osoba">Osoba</param>
        private OsobaKontrolowanaSkrot OdszyfrujOsobe(OsobaKontrolowanaSkrot osoba)
        {
            var szyfrowanie = KontrolerLogowania.Szyfrowanie;
            OsobaKontrolowanaSkrot wynik = osoba;
            if (szyfrowanie != null)
            {
                // Same rule as the full person: decrypt a copy and return it; the caller stores
                // the result back into the array.
                wynik = new OsobaKontrolowanaSkrot(osoba);
                szyfrowanie.OdszyfrujOsobe(wynik);
            }
            return wynik;
        }

        /// <summary>
        /// Szyfruje sprawę
        /// </summary>        
        /// <param name="sprawa">Sprawa</param>        
        private Sprawa SzyfrujSprawe(Sprawa sprawa)
        {
            // Writing is refused when the current key does not match the database, so data
            // encrypted under the wrong key never reaches storage. Reading does not make this
            // check.
            ZapewnijPoprawneSzyfrowanie();
            var szyfrowanie = KontrolerLogowania.Szyfrowanie;
            Sprawa wynik = sprawa;
            if (szyfrowanie != null)
            {
                // Cloning keeps the caller's case readable after saving; only the copy sent to the
                // database carries the encrypted description.
                wynik = (Sprawa)sprawa.Clone();
                wynik.Opis = szyfrowanie.SzyfrujTekst(wynik.Opis);
            }
            return wynik;
        }

        /// <summary>
        /// Odszyfrowuje sprawę
        /// </summary>        
        /// <param name="sprawa">Sprawa</param>        
        private Sprawa OdszyfrujSprawe(Sprawa sprawa)
        {
            // Decryption works on a clone, so the object handed in keeps its stored, encrypted
            // description; callers must use the returned value.
            var szyfrowanie = KontrolerLogowania.Szyfrowanie;
            var wynik = sprawa;
            if (szyfrowanie != null)
            {
                wynik = (Sprawa)sprawa.Clone();
                wynik.Opis = szyfrowanie.OdszyfrujTekst(wynik.Opis);
            }

            return wynik;
        }

        /// <summary>
        /// Odszyfrowuje sprawę
        /// </summary>        
        /// <param name="sprawa">Sprawa</param>        
        private SprawaSkrot OdszyfrujSprawe(SprawaSkrot sprawa)
        {
            // Unlike the other decrypt helpers, this one writes the plain fields back into the
            // passed object instead of a copy, so the array from the database ends up holding
            // readable names and PESEL numbers.
            var szyfrowanie = KontrolerLogowania.Szyfrowanie;
            if (szyfrowanie != null)
            {
                sprawa.NazwiskoOsoby = szyfrowanie.OdszyfrujTekst(sprawa.NazwiskoOsoby);
                sprawa.ImieOsoby = szyfrowanie.OdszyfrujTekst(sprawa.ImieOsoby);
                sprawa.PESELOsoby = szyfrowanie.OdszyfrujTekst(sprawa.PESELOsoby);
            }

            return sprawa;
        }

        /// <summary>
        /// Czy osoba spełnia filtr
        /// </summary>
        /// <param name="osoba">Osoba</param>
        /// <param name="filtr">Filtr</param>        
        private bool CzyOsobaSpelniaFiltr(OsobaKontrolowana osoba, FiltrSpraw filtr)
        {
            // Name and first name are assumed non-null here, while a null PESEL simply fails a
            // non-empty PESEL filter. Matching is a case-insensitive prefix in the current
            // culture, so "kow" matches "Kowalski".
            return ((string.IsNullOrEmpty(filtr.NazwiskoOsoby) || osoba.Nazwisko.StartsWith(filtr.NazwiskoOsoby, StringComparison.CurrentCultureIgnoreCase)) &&
            (string.IsNullOrEmpty(filtr.ImieOsoby) || osoba.Imie.StartsWith(filtr.ImieOsoby, StringComparison.CurrentCultureIgnoreCase)) &&
            (string.IsNullOrEmpty(filtr.PESELOsoby) || (osoba.PESEL != null && osoba.PESEL.StartsWith(filtr.PESELOsoby, StringComparison.CurrentCultureIgnoreCase))));
        }

        /// <summary>
        /// Czy osoba spełnia filtr
        /// </summary>
        /// <param name="osoba">Osoba</param>
        /// <param name="filtr">Filtr</param>
        private bool CzyOsobaSpelniaFiltr(OsobaKontrolowanaSkrot osoba, FiltrSpraw filtr)
        {
            return ((string.IsNullOrEmpty(filtr.NazwiskoOsoby) || osoba.Nazwisko.StartsWith(filtr.NazwiskoOsoby, StringComparison.CurrentCultureIgnoreCase)) &&
            (string.IsNullOrEmpty(filtr.ImieOsoby) || osoba.Imie.StartsWith(filtr.ImieOsoby, StringComparison.CurrentCultureIgnoreCase)) &&
            (string.IsNullOrEmpty(filtr.PESELOsoby) || (osoba.PESEL != null && osoba.PESEL.StartsWith(filtr.PESELOsoby, StringComparison.CurrentCultureIgnoreCase))));
        }

        /// <summary>
        /// Czy sprawa spełnia filtr
        /// </summary>
        /// <param name="sprawa">Sprawa</param>
        /// <param name="filtr">Filtr</param>        
        private bool CzySprawaSpelniaFiltr(SprawaSkrot sprawa, FiltrSpraw filtr)
        {
            // Every person field may be null on a case summary (cases with no person), so a null
            // field fails any non-empty criterion instead of throwing.
            return ((string.IsNullOrEmpty(filtr.NazwiskoOsoby) || (sprawa.NazwiskoOsoby != null && sprawa.NazwiskoOsoby.StartsWith(filtr.NazwiskoOsoby, StringComparison.CurrentCultureIgnoreCase))) &&
            (string.IsNullOrEmpty(filtr.ImieOsoby) || (sprawa.ImieOsoby != null && sprawa.ImieOsoby.StartsWith(filtr.ImieOsoby, StringComparison.CurrentCultureIgnoreCase))) &&
            (string.IsNullOrEmpty(filtr.PESELOsoby) || (sprawa.PESELOsoby != null && sprawa.PESELOsoby.StartsWith(filtr.PESELOsoby, StringComparison.CurrentCultureIgnoreCase))));
        }
        #endregion
        #endregion
    }
}
