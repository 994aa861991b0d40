/*
 * Converts objects of the EvlaZa.Model domain model into data-access (DAO) records and back, with
 * one static method for each direction of each entity. Going to the DAO side, references to other
 * entities are reduced to their Id (or, for a user, to its name) and enum-like kinds are turned
 * into stored codes. Going back, nested objects are rebuilt from the DAO's navigation properties
 * by calling the matching converter in this class. A DTO therefore only gets the related objects
 * that were loaded on the DAO. The composite converters for cases, persons, fines and seized items
 * reuse the simpler dictionary converters, and most converters return null for null input.
 */
using EvlaZa.Model;

namespace EvlaZa.DostepDoDanych
{
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments and the methods can be called
    /// in any order and from any thread.
    /// </summary>
    internal class KonwersjaModeli
    {
        /// <summary>
        /// Copies the five fields of a VELRIVIK guard one to one. A null guard gives null, so
        /// callers can pass an optional reference straight through without checking it first.
        /// </summary>
        public static StraznicyDAO DajStraznikaDAO(StraznikVELRIVIK straznik)
        {
            StraznicyDAO wynik = null;

            if (straznik != null)
            {
                wynik = new StraznicyDAO
                {
                    Id = straznik.Id,
                    Nazwisko = straznik.Nazwisko,
                    Imie = straznik.Imie,
                    NazwaSkr = straznik.NazwaSkr,
                    CzyAktywny = straznik.CzyAktywny
                }; 
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajStraznikaDAO, building a StraznikVELRIVIK from a StraznicyDAO row.
        /// DajMandatDTO uses it for the issuing guard and DajSpraweDTO uses it for each guard
        /// linked to a case.
        /// </summary>
        public static StraznikVELRIVIK DajStraznikaPSRDTO(StraznicyDAO straznik)
        {
            StraznikVELRIVIK wynik = null;

            if (straznik != null)
            {
                wynik = new StraznikVELRIVIK
                {
                    Id = straznik.Id,
                    Nazwisko = straznik.Nazwisko,
                    Imie = straznik.Imie,
                    NazwaSkr = straznik.NazwaSkr,
                    CzyAktywny = straznik.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Volunteer guards keep their name in a single NazwiskoImie field, unlike VELRIVIK officers,
        /// which keep separate name fields.
        /// </summary>
        public static StraznicySSRDAO DajStraznikaSSRDAO(StraznikSSR straznik)
        {
            StraznicySSRDAO wynik = null;

            // Only Id, the combined name and the active flag are carried over; a null guard yields
            // null.
            if (straznik != null)
            {
                wynik = new StraznicySSRDAO
                {
                    Id = straznik.Id,
                    NazwiskoImie = straznik.NazwiskoImie,
                    CzyAktywny = straznik.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajStraznikaSSRDAO, copying the same three fields back.
        /// </summary>
        public static StraznikSSR DajStraznikaSSRDTO(StraznicySSRDAO straznik)
        {
            StraznikSSR wynik = null;

            if (straznik != null)
            {
                wynik = new StraznikSSR
                {
                    Id = straznik.Id,
                    NazwiskoImie = straznik.NazwiskoImie,
                    CzyAktywny = straznik.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Copies a poaching-equipment dictionary entry to its row. ZakwestionowanySprzet rows
        /// refer to it only by Id in the DAO direction.
        /// </summary>
        public static SprzetKlusowniczyDAO DajSprzetKlusowniczyDAO(SprzetKlusowniczy sprzet)
        {
            SprzetKlusowniczyDAO wynik = null;

            if (sprzet != null)
            {
                wynik = new SprzetKlusowniczyDAO
                {
                    Id = sprzet.Id,
                    Nazwa = sprzet.Nazwa,
                    CzyAktywny = sprzet.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajSprzetKlusowniczyDAO. DajZakwestionowanySprzetDTO calls it to rebuild the
        /// equipment of a seized item from its navigation property.
        /// </summary>
        public static SprzetKlusowniczy DajSprzetKlusowniczyDTO(SprzetKlusowniczyDAO sprzet)
        {
            SprzetKlusowniczy wynik = null;

            if (sprzet != null)
            {
                wynik = new SprzetKlusowniczy
                {
                    Id = sprzet.Id,
                    Nazwa = sprzet.Nazwa,
                    CzyAktywny = sprzet.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Copies a fish species entry. In the DAO direction, seized-fish rows store only its Id.
        /// </summary>
        public static GatunkiRybDAO DajGatunkiRybDAO(GatunekRyby gatunek)
        {
            GatunkiRybDAO wynik = null;

            if (gatunek != null)
            {
                wynik = new GatunkiRybDAO
                {
                    Id = gatunek.Id,
                    Nazwa = gatunek.Nazwa,
                    CzyAktywny = gatunek.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajGatunkiRybDAO. DajZakwestionowanaRybeDTO calls it, so a seized fish whose
        /// species row was not loaded gets a null Gatunek.
        /// </summary>
        public static GatunekRyby DajGatunkiRybDTO(GatunkiRybDAO gatunek)
        {
            GatunekRyby wynik = null;

            if (gatunek != null)
            {
                wynik = new GatunekRyby
                {
                    Id = gatunek.Id,
                    Nazwa = gatunek.Nazwa,
                    CzyAktywny = gatunek.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Copies an identity-document kind. DajOsobeKontrolowanaDAO refers to these kinds by Id
        /// only and never calls this method.
        /// </summary>
        public static RodzajeDokumentowTozsamosciDAO DajRodzajDokumentuTozsamosciDAO(RodzajDokumentuTozsamosci rodzaj)
        {
            RodzajeDokumentowTozsamosciDAO wynik = null;

            if (rodzaj != null)
            {
                wynik = new RodzajeDokumentowTozsamosciDAO
                {
                    Id = rodzaj.Id,
                    Nazwa = rodzaj.Nazwa,
                    CzyAktywny = rodzaj.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajRodzajDokumentuTozsamosciDAO. DajOsobeKontrolowanaDTO calls it twice, once
        /// for the first document and once for the second.
        /// </summary>
        public static RodzajDokumentuTozsamosci DajRodzajDokumentuTozsamosciDTO(RodzajeDokumentowTozsamosciDAO rodzaj)
        {
            RodzajDokumentuTozsamosci wynik = null;

            if (rodzaj != null)
            {
                wynik = new RodzajDokumentuTozsamosci
                {
                    Id = rodzaj.Id,
                    Nazwa = rodzaj.Nazwa,
                    CzyAktywny = rodzaj.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// RodzajSprawy is stored as the code returned by DajKod. The reverse method decodes it
        /// with JakoRodzajSprawy, so the two must agree on the codes for a round trip to give back
        /// the same kind.
        /// </summary>
        public static MiejscaSkierowanDAO DajMiejsceSkierowaniaDAO(MiejsceSkierowania skierowanie)
        {
            MiejscaSkierowanDAO wynik = null;

            if (skierowanie != null)
            {
                wynik = new MiejscaSkierowanDAO
                {
                    Id = skierowanie.Id,
                    Nazwa = skierowanie.Nazwa,
                    RodzajSprawy = skierowanie.RodzajSprawy.DajKod(),
                    CzyAktywny = skierowanie.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajMiejsceSkierowaniaDAO. DajSpraweDTO calls it once for each referral link
        /// row of a case.
        /// </summary>
        public static MiejsceSkierowania DajMiejsceSkieroawniaDTO(MiejscaSkierowanDAO skierowanie)
        {
            MiejsceSkierowania wynik = null;

            if (skierowanie != null)
            {
                wynik = new MiejsceSkierowania
                {
                    Id = skierowanie.Id,
                    Nazwa = skierowanie.Nazwa,
                    RodzajSprawy = skierowanie.RodzajSprawy.JakoRodzajSprawy(),
                    CzyAktywny = skierowanie.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Stores the case kind as a code, like DajMiejsceSkierowaniaDAO does, and copies the
        /// WymaganyMandat flag unchanged.
        /// </summary>
        public static SposobyZalatwieniaDAO DajSposobZalatwieniaDAO(SposobZalatwienia sposob)
        {
            SposobyZalatwieniaDAO wynik = null;

            if (sposob != null)
            {
                wynik = new SposobyZalatwieniaDAO
                {
                    Id = sposob.Id,
                    RodzajSprawy = sposob.RodzajSprawy.DajKod(),
                    Nazwa = sposob.Nazwa,
                    WymaganyMandat = sposob.WymaganyMandat,
                    CzyAktywny = sposob.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajSposobZalatwieniaDAO, decoding the kind with JakoRodzajSprawy.
        /// DajSpraweDTO calls it for each resolution link row.
        /// </summary>
        public static SposobZalatwienia DajSposobZalatwieniaDTO(SposobyZalatwieniaDAO sposob)
        {
            SposobZalatwienia wynik = null;

            if (sposob != null)
            {
                wynik = new SposobZalatwienia
                {
                    Id = sposob.Id,
                    Nazwa = sposob.Nazwa,
                    RodzajSprawy = sposob.RodzajSprawy.JakoRodzajSprawy(),
                    WymaganyMandat = sposob.WymaganyMandat,
                    CzyAktywny = sposob.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Copies a locality. The person and case converters refer to it by Id for birthplace,
        /// address locality, post office and case location.
        /// </summary>
        public static MiejscowosciDAO DajMiejscowoscDAO(Miejscowosc miejscowosc)
        {
            MiejscowosciDAO wynik = null;

            if (miejscowosc != null)
            {
                wynik = new MiejscowosciDAO
                {
                    Id = miejscowosc.Id,
                    Nazwa = miejscowosc.Nazwa,
                    CzyAktywny = miejscowosc.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajMiejscowoscDAO. Address post offices also pass through it, so a Poczta is
        /// represented as a Miejscowosc object.
        /// </summary>
        public static Miejscowosc DajMiejscowoscDTO(MiejscowosciDAO miejscowosc)
        {
            Miejscowosc wynik = null;

            if (miejscowosc != null)
            {
                wynik = new Miejscowosc
                {
                    Id = miejscowosc.Id,
                    Nazwa = miejscowosc.Nazwa,
                    CzyAktywny = miejscowosc.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Copies a water body entry; cases refer to it by IdZbiornika.
        /// </summary>
        public static ZbiornikWodnyDAO DajZbiornikWodnyDAO(ZbiornikWodny zbiornik)
        {
            ZbiornikWodnyDAO wynik = null;

            if (zbiornik != null)
            {
                wynik = new ZbiornikWodnyDAO()
                {
                    Id = zbiornik.Id,
                    Nazwa = zbiornik.Nazwa,
                    CzyAktywny = zbiornik.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajZbiornikWodnyDAO. DajSpraweDTO uses it for the case's ZbiornikWodny.
        /// </summary>
        public static ZbiornikWodny DajZbiornikWodnyDTO(ZbiornikWodnyDAO zbiornik)
        {
            ZbiornikWodny wynik = null;

            if (zbiornik != null)
            {
                wynik = new ZbiornikWodny()
                {
                    Id = zbiornik.Id,
                    Nazwa = zbiornik.Nazwa,
                    CzyAktywny = zbiornik.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Copies a volunteer fishing-guard unit; cases refer to it by IdSpolecznejStrazyRybackiej.
        /// </summary>
        public static SpoleczneStrazeRybackieDAO DajSpoleczneStrazeRybackieDAO(SpolecznaEvlaZa spolecznaEvlaZa)
        {
            SpoleczneStrazeRybackieDAO wynik = null;

            if (spolecznaEvlaZa != null)
            {
                wynik = new SpoleczneStrazeRybackieDAO()
                {
                    Id = spolecznaEvlaZa.Id,
                    Nazwa = spolecznaEvlaZa.Nazwa,
                    CzyAktywny = spolecznaEvlaZa.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajSpoleczneStrazeRybackieDAO. A null input gives a null SpolecznaEvlaZa on
        /// the rebuilt case.
        /// </summary>
        public static SpolecznaEvlaZa DajSpolecznaEvlaZaDTO(SpoleczneStrazeRybackieDAO spoleczneStrazeRybackie)
        {
            SpolecznaEvlaZa wynik = null;

            if (spoleczneStrazeRybackie != null)
            {
                wynik = new SpolecznaEvlaZa()
                {
                    Id = spoleczneStrazeRybackie.Id,
                    Nazwa = spoleczneStrazeRybackie.Nazwa,
                    CzyAktywny = spoleczneStrazeRybackie.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Flattens a checked person into a single row: related objects become nullable Ids and
        /// both addresses become flat column groups.
        /// </summary>
        public static OsobyKontrolowaneDAO DajOsobeKontrolowanaDAO(OsobaKontrolowana osoba)
        {
            OsobyKontrolowaneDAO wynik = null;

            if (osoba != null)
            {
                // Document kinds and birthplace go through ?.Id, so a missing reference stores
                // null instead of throwing. DataCzasZaloz and DataCzas are unwrapped with .Value,
                // so both audit timestamps must be set before conversion, or an
                // InvalidOperationException is thrown.
                wynik = new OsobyKontrolowaneDAO
                {
                    Id = osoba.Id,
                    Nazwisko = osoba.Nazwisko,
                    Imie = osoba.Imie,
                    ImionaRodzicow = osoba.ImionaRodzicow,
                    NazwiskoRodowe = osoba.NazwiskoRodowe,
                    PESEL = osoba.PESEL,
                    DataUrodzenia = osoba.DataUrodzeniaStr,
                    SeriaNumerDokumentuToz = osoba.SeriaINumerDokumentuToz,
                    IdDokumentuToz = osoba.RodzajDokumentuToz?.Id,
                    SeriaNumerDokumentuToz2 = osoba.SeriaINumerDokumentuToz2,
                    IdDokumentuToz2 = osoba.RodzajDokumentuToz2?.Id,
                    MiejsceUrodzenia = osoba.MiejsceUrodzenia?.Id,
                    OperZaloz = osoba.OperZaloz,
                    DataCzasZaloz = osoba.DataCzasZaloz.Value,
                    Oper = osoba.Oper,
                    DataCzas = osoba.DataCzas.Value
                };
                // The registered address is spread into the AdrMel columns. When AdresZameldowania
                // is null these columns are never assigned and keep whatever the new DAO starts
                // with.
                if(osoba.AdresZameldowania != null)
                {
                    Adres adrMel = osoba.AdresZameldowania;
                    wynik.AdrMelUlica = adrMel.Ulica;
                    wynik.AdrMelNrDomu = adrMel.NrDomu;
                    wynik.AdrMelNrLokalu = adrMel.NrLokalu;
                    wynik.AdrMelKodPocztowy = adrMel.KodPocztowy;
                    // Locality and post office are stored as Ids. An address with a street but no
                    // locality still converts and stores a null locality Id.
                    wynik.AdrMelMiejscowosc = adrMel.Miejscowosc?.Id;
                    wynik.AdrMelPoczta = adrMel.Poczta?.Id;
                }
                // The residence address fills the AdrZam columns under the same rule: a null
                // address leaves them unassigned.
                if(osoba.AdresZamieszkania != null)
                {
                    Adres adrZam = osoba.AdresZamieszkania;
                    wynik.AdrZamUlica = adrZam.Ulica;
                    wynik.AdrZamNrDomu = adrZam.NrDomu;
                    wynik.AdrZamNrLokalu = adrZam.NrLokalu;
                    wynik.AdrZamKodPocztowy = adrZam.KodPocztowy;
                    wynik.AdrZamMiejscowosc = adrZam.Miejscowosc?.Id;
                    wynik.AdrZamPoczta = adrZam.Poczta?.Id;
                }
            }

            return wynik;
        }

        /// <summary>
        /// Rebuilds a checked person from a row, the reverse of DajOsobeKontrolowanaDAO.
        /// </summary>
        public static OsobaKontrolowana DajOsobeKontrolowanaDTO(OsobyKontrolowaneDAO osoba)
        {
            OsobaKontrolowana wynik = null;

            if (osoba != null)
            {
                // Related objects are taken from navigation properties, not from the Id columns.
                // For example, a row with IdDokumentuToz set but RodzajeDokumentowTozsamosciDAO
                // not loaded comes back with RodzajDokumentuToz null.
                wynik = new OsobaKontrolowana()
                {
                    Id = osoba.Id,
                    Nazwisko = osoba.Nazwisko,
                    Imie = osoba.Imie,
                    ImionaRodzicow = osoba.ImionaRodzicow,
                    NazwiskoRodowe = osoba.NazwiskoRodowe,
                    PESEL = osoba.PESEL,
                    DataUrodzeniaStr = osoba.DataUrodzenia,
                    SeriaINumerDokumentuToz = osoba.SeriaNumerDokumentuToz,
                    RodzajDokumentuToz = DajRodzajDokumentuTozsamosciDTO(osoba.RodzajeDokumentowTozsamosciDAO),
                    SeriaINumerDokumentuToz2 = osoba.SeriaNumerDokumentuToz2,
                    RodzajDokumentuToz2 = DajRodzajDokumentuTozsamosciDTO(osoba.RodzajeDokumentowTozsamosci2DAO),
                    MiejsceUrodzenia = DajMiejscowoscDTO(osoba.MiejsceUrodzeniaDAO),
                    OperZaloz = osoba.OperZaloz,
                    DataCzasZaloz = osoba.DataCzasZaloz,
                    Oper = osoba.Oper,
                    DataCzas = osoba.DataCzas
                };
                
                // The registered address is always created, even when every AdrMel column is null.
                // Callers therefore always get a non-null AdresZameldowania, possibly with all
                // parts null.
                wynik.AdresZameldowania = new Adres
                {
                    Ulica = osoba.AdrMelUlica,
                    NrDomu = osoba.AdrMelNrDomu,
                    NrLokalu = osoba.AdrMelNrLokalu,
                    KodPocztowy = osoba.AdrMelKodPocztowy,
                    Miejscowosc = DajMiejscowoscDTO(osoba.AdrMelMiejscowoscDAO),
                    Poczta = DajMiejscowoscDTO(osoba.AdrMelPocztaDAO)
                };
                // The residence address is assigned only when at least one AdrZam column is
                // non-null. The test checks the locality and post-office Id columns, but the
                // values come from navigation properties. For example, with only AdrZamMiejscowosc
                // set and AdrZamMiejscowoscDAO not loaded, the result is an Adres whose parts are
                // all null.
                if (osoba.AdrZamUlica != null || osoba.AdrZamNrDomu != null || osoba.AdrZamNrLokalu != null || osoba.AdrZamKodPocztowy != null || osoba.AdrZamMiejscowosc != null || osoba.AdrZamPoczta != null)
                {
                    wynik.AdresZamieszkania = new Adres
                    {
                        Ulica = osoba.AdrZamUlica,
                        NrDomu = osoba.AdrZamNrDomu,
                        NrLokalu = osoba.AdrZamNrLokalu,
                        KodPocztowy = osoba.AdrZamKodPocztowy,
                        Miejscowosc = DajMiejscowoscDTO(osoba.AdrZamMiejscowoscDAO),
                        Poczta = DajMiejscowoscDTO(osoba.AdrZamPocztaDAO)
                    };
                }
            }

            return wynik;
        }

        /// <summary>
        /// idSprawy is supplied by the caller and becomes the fine's case foreign key. The organ
        /// and guard are reduced to nullable Ids, and Rodzaj is stored as its DajKod code.
        /// </summary>
        public static MandatyDAO DajMandatDAO(int idSprawy, Mandat mandat)
        {
            MandatyDAO wynik = null;

            if (mandat != null)
            {
                wynik = new MandatyDAO
                {
                    Id = mandat.Id,
                    DataWystawienia = mandat.DataWystawienia,
                    IdOrganuWystawiajacego = mandat.OrganWydajacy?.Id,
                    IdStraznikaVELRIVIK = mandat.StraznikWydajacy?.Id,
                    Kwota = mandat.Kwota,
                    Rodzaj = mandat.Rodzaj.DajKod(),
                    SeriaINumer = mandat.SeriaINumer,
                    CzyMandatVELRIVIK = mandat.CzyMandatVELRIVIK,
                    IdSprawy = idSprawy
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajMandatDAO. IdSprawy is not read, so the rebuilt fine carries no link back
        /// to its case.
        /// </summary>
        public static Mandat DajMandatDTO(MandatyDAO mandat)
        {
            Mandat wynik = null;

            if (mandat != null)
            {
                // The organ and guard are converted only when their Id column is non-null. If the
                // Id is set but the navigation property was not loaded, the converter is handed
                // null and returns null.
                wynik = new Mandat
                {
                    Id = mandat.Id,
                    DataWystawienia = mandat.DataWystawienia,
                    OrganWydajacy = mandat.IdOrganuWystawiajacego != null ? DajOrganWystawiajacyMandatDTO(mandat.OrganWydajacyDAO) : null,
                    StraznikWydajacy = mandat.IdStraznikaVELRIVIK != null ? DajStraznikaPSRDTO(mandat.StraznicyDAO) : null,
                    Kwota = mandat.Kwota,
                    SeriaINumer = mandat.SeriaINumer,
                    CzyMandatVELRIVIK = mandat.CzyMandatVELRIVIK,
                    Rodzaj = mandat.Rodzaj.JakoRodzajMandatu()
                };
            }

            return wynik;
        }

        /// <summary>
        /// sprzet.Sprzet is read without a null check, so a seized item must reference its
        /// equipment, or a NullReferenceException is thrown.
        /// </summary>
        public static ZakwestionowanySprzetDAO DajZakwestionowanySpzretDAO(int idSprawy, ZakwestionowanySprzet sprzet)
        {
            ZakwestionowanySprzetDAO wynik = null;

            if(sprzet != null)
            {
                wynik = new ZakwestionowanySprzetDAO
                {
                    Id = sprzet.Id,
                    IdSprawy = idSprawy,
                    Ilosc = sprzet.Ilosc,
                    Opis = sprzet.Opis,
                    IdSprzetu = sprzet.Sprzet.Id
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajZakwestionowanySpzretDAO. The case id is dropped, and the equipment is
        /// rebuilt from SprzetKlusowniczyDAO.
        /// </summary>
        public static ZakwestionowanySprzet DajZakwestionowanySprzetDTO(ZakwestionowanySprzetDAO sprzet)
        {
            ZakwestionowanySprzet wynik = null;

            if (sprzet != null)
            {
                wynik = new ZakwestionowanySprzet
                {
                    Id = sprzet.Id,
                    Ilosc = sprzet.Ilosc,
                    Opis = sprzet.Opis,
                    Sprzet = DajSprzetKlusowniczyDTO(sprzet.SprzetKlusowniczyDAO)
                };
            }

            return wynik;
        }

        /// <summary>
        /// ryba.Gatunek.Id is read directly, so every seized fish must have a species set; Ilosc,
        /// Waga and Wartosc are copied unchanged.
        /// </summary>
        public static ZakwestionowanaRybaDAO DajZakwestionowanaRybeDAO(int idSprawy, ZakwestionowanaRyba ryba)
        {
            ZakwestionowanaRybaDAO wynik = null;

            if (ryba != null)
            {
                wynik = new ZakwestionowanaRybaDAO
                {
                    Id = ryba.Id,
                    IdSprawy = idSprawy,
                    Ilosc = ryba.Ilosc,
                    Waga = ryba.Waga,
                    Wartosc = ryba.Wartosc,
                    Opis = ryba.Opis,
                    IdGatunkuRyby = ryba.Gatunek.Id
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajZakwestionowanaRybeDAO. The case id is not carried back, and the species
        /// comes from the GatunkiRybDAO navigation property.
        /// </summary>
        public static ZakwestionowanaRyba DajZakwestionowanaRybeDTO(ZakwestionowanaRybaDAO ryba)
        {
            ZakwestionowanaRyba wynik = null;

            if (ryba != null)
            {
                wynik = new ZakwestionowanaRyba
                {
                    Id = ryba.Id,
                    Ilosc = ryba.Ilosc,
                    Waga = ryba.Waga,
                    Wartosc = ryba.Wartosc,
                    Gatunek = DajGatunkiRybDTO(ryba.GatunkiRybDAO),
                    Opis = ryba.Opis
                };
            }

            return wynik;
        }

        /// <summary>
        /// Builds a fresh SprawyDAO by passing null as the target to the two-argument overload.
        /// </summary>
        public static SprawyDAO DajSpraweDAO(Sprawa sprawa)
        {
            return DajSpraweDAO(sprawa, null);
        }

        /// <summary>
        /// Fills the given row, or a new one when it is null, so an existing row can be updated in
        /// place. sprawa itself is dereferenced without a check and must not be null.
        /// </summary>
        public static SprawyDAO DajSpraweDAO(Sprawa sprawa, SprawyDAO wynik)
        {
            if (wynik == null)
            {
                wynik = new SprawyDAO();
            }

            wynik.Id = sprawa.Id;
            wynik.Data = sprawa.Data;
            // Location, offender, water body and volunteer unit are reduced to nullable Ids; a
            // missing reference stores null.
            wynik.IdMiejscowosci = sprawa.Miejscowosc?.Id;
            wynik.IdOsoby = sprawa.Sprawca?.Id;
            wynik.IdZbiornika = sprawa.ZbiornikWodny?.Id;
            wynik.IdSpolecznejStrazyRybackiej = sprawa.SpolecznaEvlaZa?.Id;
            wynik.InniSwiadkowie = sprawa.SwiadkowieInni;
            wynik.Numer = sprawa.Numer;
            wynik.OpisSprawy = sprawa.Opis;
            wynik.OpisZalatwienia = sprawa.OpisSposobuZalatwienia;
            // A null RodzajSprawy gives a null Rodzaj code instead of throwing.
            wynik.Rodzaj = sprawa.RodzajSprawy?.DajKod();
            wynik.ZakwestionowanoInne = sprawa.ZakwestionowanoInne;
            wynik.CzyImport = sprawa.CzyImport;
            wynik.OperZaloz = sprawa.OperZaloz;
            // Both audit timestamps are unwrapped with .Value and must be set, or an
            // InvalidOperationException is thrown.
            wynik.DataCzasZaloz = sprawa.DataCzasZaloz.Value;
            wynik.Oper = sprawa.Oper;
            wynik.DataCzas = sprawa.DataCzas.Value;
            wynik.Flaga = sprawa.Flaga;
            // The three link collections are emptied first, so the model's lists fully replace
            // earlier links. For example, a row that had 3 referral links converted from a case
            // with 2 referrals ends with 2. Without Clear, reusing a row would keep stale links
            // next to the new ones.
            wynik.SprawaSkierowaniaDAO.Clear();
            wynik.SprawaStraznicyDAO.Clear();
            wynik.SprawaZalatwieniaDAO.Clear();
            // A null list leaves its link collection empty. Each element adds one row keyed by its
            // Id and sprawa.Id, so a duplicate in the list gives a duplicate link row.
            if (sprawa.SkierowaniaSprawy != null) 
            { 
                foreach (var skierowanie in sprawa.SkierowaniaSprawy)
                {
                    wynik.SprawaSkierowaniaDAO.Add(new SprawaSkierowaniaDAO 
                    {
                        IdSkierowania = skierowanie.Id,
                        IdSprawy = sprawa.Id
                    });
                }
            }

            if (sprawa.SposobyZalatwienia != null)
            {
                foreach (var zalatwienie in sprawa.SposobyZalatwienia)
                {
                    wynik.SprawaZalatwieniaDAO.Add(new SprawaZalatwieniaDAO
                    {
                        IdZalatwienia = zalatwienie.Id,
                        IdSprawy = sprawa.Id
                    });
                }
            }

            // Guards are linked the same way, by each StraznikVELRIVIK Id.
            if (sprawa.Straznicy != null)
            {
                foreach (var straznik in sprawa.Straznicy)
                {
                    wynik.SprawaStraznicyDAO.Add(new SprawaStraznicyDAO
                    {
                        IdStraznika = straznik.Id,
                        IdSprawy = sprawa.Id
                    });
                }
            }

            return wynik;
        }

        /// <summary>
        /// Rebuilds a case from a row without a null check on sprawa. The kind code is decoded with
        /// RodzajSprawyParser.Parse, while the referral and resolution converters use
        /// JakoRodzajSprawy.
        /// </summary>
        public static Sprawa DajSpraweDTO(SprawyDAO sprawa)
        {
            Sprawa wynik = new Sprawa
            {
                Id = sprawa.Id,
                Data = sprawa.Data,
                Numer = sprawa.Numer,
                Miejscowosc = DajMiejscowoscDTO(sprawa.MiejscowosciDAO),
                Sprawca = DajOsobeKontrolowanaDTO(sprawa.OsobyKontrolowaneDAO),
                ZbiornikWodny = DajZbiornikWodnyDTO(sprawa.ZbiornikiDAO),
                SpolecznaEvlaZa = DajSpolecznaEvlaZaDTO(sprawa.SpoleczneStrazeRybackieDAO),
                SwiadkowieInni = sprawa.InniSwiadkowie,
                Opis = sprawa.OpisSprawy,
                OpisSposobuZalatwienia = sprawa.OpisZalatwienia,
                RodzajSprawy = RodzajSprawyParser.Parse(sprawa.Rodzaj),
                ZakwestionowanoInne = sprawa.ZakwestionowanoInne,
                CzyImport = sprawa.CzyImport,
                Flaga = sprawa.Flaga,
                OperZaloz = sprawa.OperZaloz,
                DataCzasZaloz = sprawa.DataCzasZaloz,
                Oper = sprawa.Oper,
                DataCzas = sprawa.DataCzas
            };

            // Each link row is converted through its navigation property. A row whose related
            // object was not loaded adds a null entry to the list; it is not skipped.
            foreach(var skierowanie in sprawa.SprawaSkierowaniaDAO)
            {
                wynik.SkierowaniaSprawy.Add(DajMiejsceSkieroawniaDTO(skierowanie.MiejscaSkierowanDAO));
            }

            foreach (var zalatwienie in sprawa.SprawaZalatwieniaDAO)
            {
                wynik.SposobyZalatwienia.Add(DajSposobZalatwieniaDTO(zalatwienie.SposobyZalatwieniaDAO));
            }

            // Guards are rebuilt with DajStraznikaPSRDTO, so case guards come back as
            // StraznikVELRIVIK objects.
            foreach (var straznik in sprawa.SprawaStraznicyDAO)
            {
                wynik.Straznicy.Add(DajStraznikaPSRDTO(straznik.StraznicyDAO));
            }

            return wynik;
        }

        /// <summary>
        /// Copies a fine-issuing authority; DajMandatDAO stores only its Id.
        /// </summary>
        public static OrganyWystawiajaceMandatyDAO DajOrganWystawiajacyMandatDAO(OrganWystawiajacyMandat organ)
        {
            OrganyWystawiajaceMandatyDAO wynik = null;

            if(organ != null)
            {
                wynik = new OrganyWystawiajaceMandatyDAO
                {
                    Id = organ.Id,
                    Nazwa = organ.Nazwa,
                    CzyAktywny = organ.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Reverse of DajOrganWystawiajacyMandatDAO. DajMandatDTO uses it only when
        /// IdOrganuWystawiajacego is non-null.
        /// </summary>
        public static OrganWystawiajacyMandat DajOrganWystawiajacyMandatDTO(OrganyWystawiajaceMandatyDAO organ)
        {
            OrganWystawiajacyMandat wynik = null;

            if (organ != null)
            {
                wynik = new OrganWystawiajacyMandat
                {
                    Id = organ.Id,
                    Nazwa = organ.Nazwa,
                    CzyAktywny = organ.CzyAktywny
                };
            }

            return wynik;
        }

        /// <summary>
        /// Only the DAO-to-model direction exists for users. Three fields are filled, with the
        /// stored permissions decoded by UprawnieniaParser.Parse.
        /// </summary>
        public static Uzytkownik DajUzytkownikaDTO(UzytkownicyDAO uzytkownik)
        {
            Uzytkownik wynik = null;

            if (uzytkownik != null)
            {
                wynik = new Uzytkownik
                {
                    Nazwa = uzytkownik.Uzytkownik,
                    Uprawnienia = UprawnieniaParser.Parse(uzytkownik.Uprawnienia),
                    DataZmianyHasla = uzytkownik.DataZmianyHasla
                };
            }

            return wynik;
        }

        /// <summary>
        /// The property names differ between the two sides (ID vs Id, Pin vs PIN). The requesting
        /// user is reduced to its Nazwa, and a missing user stores null.
        /// </summary>
        public static ZadaniaAutoryzacjiDAO DajZadaniaAutoryzacjiDAO(ZadaniaAutoryzacji zadanie)
        {
            ZadaniaAutoryzacjiDAO wynik = null;
            if (zadanie != null)
            {
                wynik = new ZadaniaAutoryzacjiDAO
                {
                    ID = zadanie.Id,
                    Imie = zadanie.Imie,
                    Nazwisko = zadanie.Nazwisko,
                    NrTel = zadanie.NrTel,
                    Pin = zadanie.PIN,
                    AuthKey = zadanie.AuthKey,
                    DataZadania = zadanie.DataZadania,
                    DataRozpatrzenia = zadanie.DataRozpatrzenia,
                    RozpatrzonePozytywnie = zadanie.RozpatrzonePozytywnie,
                    Uzytkownik = zadanie.Uzytkownik?.Nazwa
                };
            }

            return wynik;
        }

        /// <summary>
        /// The user is rebuilt from the UzytkownicyDAO navigation property, not from the stored
        /// name. If that property was not loaded, Uzytkownik comes back null.
        /// </summary>
        public static ZadaniaAutoryzacji DajZadaniaAutoryzacjiDTO(ZadaniaAutoryzacjiDAO zadanie)
        {
            ZadaniaAutoryzacji wynik = null;
            if (zadanie != null)
            {
                wynik = new ZadaniaAutoryzacji()
                {
                    Id = zadanie.ID,
                    Imie = zadanie.Imie,
                    Nazwisko = zadanie.Nazwisko,
                    NrTel = zadanie.NrTel,
                    PIN = zadanie.Pin,
                    AuthKey = zadanie.AuthKey,
                    DataZadania = zadanie.DataZadania,
                    DataRozpatrzenia = zadanie.DataRozpatrzenia,
                    RozpatrzonePozytywnie = zadanie.RozpatrzonePozytywnie,
                    Uzytkownik = DajUzytkownikaDTO(zadanie.UzytkownicyDAO)
                };
            }
            return wynik;
        }


    }
}
