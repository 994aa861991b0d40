/*
 * Administers the database. Connection and schema tests and backups go to the configuration object
 * from FabrykaBazyDanych, while backup settings, the last backup time and password-policy settings
 * are stored as text global parameters. Encryption is marked by one parameter that holds
 * TestHaslaSzyfrowania encrypted with the key, and CzySzyfrowanieBazyDanychPoprawne decrypts it to
 * check a key. SzyfrujBazeDanych and OdszyfrujBazeDanych require administrator rights, turn on
 * exclusive access, rewrite the loaded persons and case descriptions in one transaction on a
 * shared SqlConnection, and turn exclusive access off in a finally block. Progress helpers turn a
 * cancellation request into AnulujException.
 */
using System;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Globalization;
using System.Transactions;

using EvlaZa.DostepDoDanychInt;
using EvlaZa.Konfiguracja;
using EvlaZa.Logika.Infralib;
using EvlaZa.Model;

namespace EvlaZa.Logika
{
    public class MenedzerBazyDanych
    {
        #region Implementacja

        /// <summary>
        /// Known plaintext for the encryption marker. SzyfrujBazeDanych stores it encrypted, and a
        /// key is accepted only if decrypting the stored value gives back this exact string, so
        /// changing it makes every already encrypted database fail the key check.
        /// </summary>
        private const string TestHaslaSzyfrowania = "INFRA - EvlaZa 123!@#.,/-+~";

        #endregion

        /// <summary>
        /// The connection-string methods below go straight to the configuration object and do not
        /// open an IBazaDanych; they work on whatever connection string they are given rather than
        /// the one in the current settings.
        /// </summary>
        public bool TestPolaczenia(string connectionString)
        {
            IKonfiguracjaBazyDanych konfiguracjaBazy = FabrykaBazyDanych.Instancja.StworzKonfiguracjeBazyDanych();
            return konfiguracjaBazy.TestPolaczenia(connectionString);
        }

        public bool TestSchematuBazyDanych(string connectionString)
        {
            IKonfiguracjaBazyDanych konfiguracjaBazy = FabrykaBazyDanych.Instancja.StworzKonfiguracjeBazyDanych();
            return konfiguracjaBazy.TestSchematuBazyDanych(connectionString);
        }

        public void StworzSchematBazy(string connectionString)
        {
            IKonfiguracjaBazyDanych konfiguracjaBazy = FabrykaBazyDanych.Instancja.StworzKonfiguracjeBazyDanych();
            konfiguracjaBazy.StworzSchematBazy(connectionString);
        }

        public ParametryKopiiBazyDanych DajParametryKopiiBazyDanych()
        {
            ParametryKopiiBazyDanych parametry = new ParametryKopiiBazyDanych();

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // Report backups use the same directory as data backups; no separate parameter is
                // read for them.
                parametry.KatalogKopiiDanych = bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaDanychKatalog);
                parametry.KatalogKopiiRaportow = parametry.KatalogKopiiDanych;

                // The default of 12 survives only when the parameter is null or empty; for a
                // stored value that is not an integer, int.TryParse writes 0 to the variable, so 0
                // months is returned.
                int liczbaMiesiecyArchiwizacji = 12;
                string wartoscTekst = bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaDanychLiczbaMiesiecyArchiwum);
                if (!string.IsNullOrEmpty(wartoscTekst))
                    int.TryParse(wartoscTekst, out liczbaMiesiecyArchiwizacji);

                parametry.LiczbaMiesiecyArchiwizacji = liczbaMiesiecyArchiwizacji;

                // Same rule with a default of 30 days: a missing value gives 30, a non-numeric one
                // gives 0.
                int liczbaDniPrzypominania = 30;
                wartoscTekst = bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaLiczbaDniDoPrzypominania);
                if (!string.IsNullOrEmpty(wartoscTekst))
                    int.TryParse(wartoscTekst, out liczbaDniPrzypominania);

                parametry.LiczbaDniDoPrzypominania = liczbaDniPrzypominania;
            }

            return parametry;
        }

        public void ZapiszParametryKopiiBazyDanych(ParametryKopiiBazyDanych parametry)
        {
            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(true))
            {
                // The three writes share one TransactionScope; if any of them throws, Complete is
                // skipped and disposing the scope rolls the transaction back, so the settings are
                // saved together or not at all.
                using (TransactionScope scope = new TransactionScope())
                {
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaDanychKatalog, parametry.KatalogKopiiDanych);
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaDanychLiczbaMiesiecyArchiwum, parametry.LiczbaMiesiecyArchiwizacji.ToString());
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaLiczbaDniDoPrzypominania, parametry.LiczbaDniDoPrzypominania.ToString());

                    scope.Complete();
                }
            }
        }

        public DateTime? DajDateOstaniegoWykonaniaKopiiDanych()
        {
            DateTime? dataWykonania = null;

            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // The text is expected in the invariant universal sortable pattern that
                // StworzKopieBazyDanych writes; a missing, empty or unparsable value makes the
                // method return null rather than throw.
                string dataTekst = bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaDanychOstatnioWykonana);
                if (!string.IsNullOrEmpty(dataTekst))
                {
                    try
                    {
                        dataWykonania = DateTime.ParseExact(dataTekst, CultureInfo.InvariantCulture.DateTimeFormat.UniversalSortableDateTimePattern, CultureInfo.InvariantCulture.DateTimeFormat);
                    }
                    catch
                    {
                    }
                }
            }

            return dataWykonania;
        }

        public void StworzKopieBazyDanych(ParametryKopiiBazyDanych parametry)
        {
            Ustawienia ustawienia = MenedzerUstawien.DajAktualneUstawienia();

            IKonfiguracjaBazyDanych konfiguracjaBazy = FabrykaBazyDanych.Instancja.StworzKonfiguracjeBazyDanych();
            // The backup itself runs first, against the connection string from the current
            // settings; if it throws, the timestamp below is never written.
            konfiguracjaBazy.StworzKopieBazyDanych(ustawienia.ConnectionString, parametry);

            // A failure to record the timestamp is swallowed, so a finished backup is not reported
            // as failed; the stored date then stays at the previous backup.
            try
            {
                using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
                {
                    // The value from DateTime.Now is written in the same invariant pattern that
                    // DajDateOstaniegoWykonaniaKopiiDanych parses, so the two must change
                    // together.
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamKopiaDanychOstatnioWykonana, DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat.UniversalSortableDateTimePattern));
                }
            }
            catch
            {
            }
        }

        public ParametryZabezpieczen DajParametryZabezpieczen()
        {
            // Each setting is parsed in its own try block, so one bad or missing value does not
            // stop the others from loading; for every setting except complexity, a failure leaves
            // the value the object was created with.
            ParametryZabezpieczen parametry = new ParametryZabezpieczen();
            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                try
                {
                    // A missing or non-numeric complexity value falls back to Podstawowy.
                    parametry.ZlozonoscHasla = (PoziomZabezpieczen)int.Parse(bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenZlozonoscHasla));
                }
                catch
                {
                    parametry.ZlozonoscHasla = PoziomZabezpieczen.Podstawowy;
                }

                try
                {
                    parametry.WaznoscHaslaDni = int.Parse(bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenWaznoscHasla));
                }
                catch
                {
                }

                try
                {
                    parametry.PrzypominacHasloDni = int.Parse(bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenCzyPrzypominacZmianaHasla));
                }
                catch
                {
                }

                try
                {
                    // Only the stored value 1 means true; 0, 2 or any other number gives false,
                    // and a non-numeric value leaves the default.
                    parametry.WymuszacZmianeHasla = (1 == int.Parse(bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenWymagajZmianyHasla)));
                }
                catch
                {
                }
            }

            return parametry;
        }

        public void ZapiszParametryZabezpieczen(ParametryZabezpieczen parametry)
        {
            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(true))
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    // Values are written in the form DajParametryZabezpieczen reads back: the enum
                    // as its integer value, day counts as integers, and the flag as 1 or 0.
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenZlozonoscHasla, ((int)parametry.ZlozonoscHasla).ToString());
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenWaznoscHasla, parametry.WaznoscHaslaDni.ToString());
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenCzyPrzypominacZmianaHasla, parametry.PrzypominacHasloDni.ToString());
                    bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamZasadyZabezpieczenWymagajZmianyHasla, (parametry.WymuszacZmianeHasla ? "1" : "0"));

                    scope.Complete();
                }
            }
        }

        public bool CzyBazaDanychJestSzyfrowana()
        {
            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
            {
                // The marker parameter's presence alone decides: any non-null value, even an empty
                // string, counts as encrypted, and its content is not checked here.
                return (null != bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamSzyfrowanieDanychTest));
            }
        }

        public bool CzySzyfrowanieBazyDanychPoprawne(KontolerSzyfrowania szyfrowanie)
        {
            bool czyPoprawne = false;
            try
            {
                // Two cases. For an encrypted database the key must be non-null and must decrypt
                // the marker to TestHaslaSzyfrowania; for an unencrypted one the answer is true
                // only when no key is passed.
                if (CzyBazaDanychJestSzyfrowana())
                {
                    using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych())
                    {
                        string testSzyfrowania = bazaDanych.DajParametrGlobalny(NazwyParametrowGlobalnych.ParamSzyfrowanieDanychTest);
                        czyPoprawne = ((szyfrowanie != null) && (TestHaslaSzyfrowania == szyfrowanie.OdszyfrujTekst(testSzyfrowania)));
                    }
                }
                else
                    czyPoprawne = (null == szyfrowanie);
            }
            catch (Exception ex)
            {
                // Any exception from the database or from decryption is written to Trace and
                // leaves the result false.
                Trace.WriteLine("Błąd - Test szyfrowania danych: " + ex.Message);
            }

            return czyPoprawne;
        }

        public void SzyfrujBazeDanych(KontolerSzyfrowania szyfrowanie, IRaportPostepu raport)
        {
            // The permission check comes before any state change, so a caller without
            // administrator rights changes nothing.
            KontrolerLogowania.PotwierdzUprawnienie(Uprawnienia.Administrator);

            // Encrypting twice is refused; within this class, the marker parameter is the sign of
            // an encrypted database.
            if (CzyBazaDanychJestSzyfrowana()) 
                throw new InvalidOperationException("Baza danych jest już zaszyfrowana");

            Ustawienia ustawienia = MenedzerUstawien.DajAktualneUstawienia();
            IKonfiguracjaBazyDanych konfiguracjaBazy = FabrykaBazyDanych.Instancja.StworzKonfiguracjeBazyDanych();

            // otwórz dostęp na wyłączność
            try
            {
                // Any failure to get exclusive access is replaced by DBConcurrencyException,
                // dropping the original exception. This happens before the try/finally below, so
                // nothing is switched back off.
                konfiguracjaBazy.WlaczDostepDoBazyNaWylacznosc(ustawienia.ConnectionString);
            }
            catch
            {
                throw new System.Data.DBConcurrencyException();
            }

            // The finally block switches exclusive access off whether the work commits, fails or
            // is cancelled.
            try
            {
                // pobierz dane i policz elementy
                RaportujWiadomosc(raport, "Pobieranie danych do zaszyfrowania");
                KontrolerSlownikow kontrolerSlownikow = new KontrolerSlownikow();
                // All persons and case descriptions are loaded before the transaction starts, so
                // their counts can size the progress report.
                OsobaKontrolowana[] osoby = kontrolerSlownikow.DajOsobyKontrolowane();
                SprawaOpis[] sprawyOpisy = kontrolerSlownikow.DajSprawyIOpisy();

                RaportujWiadomosc(raport, "Szyfrowanie danych");
                // One progress step per row: for example, 40 persons and 60 descriptions give 100
                // steps, each reported by RaportujPostep after its row is written.
                RaportujPoczatekPracy(raport, osoby.Length + sprawyOpisy.Length);
                TransactionOptions transakcja = new TransactionOptions();
                // ReadUncommitted and a two-hour timeout (2 hours, 0 minutes, 0 seconds) let one
                // transaction cover the whole rewrite of a large database.
                transakcja.IsolationLevel = IsolationLevel.ReadUncommitted;
                transakcja.Timeout = new TimeSpan(2, 0, 0);

                using (SqlConnection connection = new SqlConnection(ustawienia.ConnectionString))
                {
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transakcja))
                    {
                        // The connection is opened inside the scope so it enlists in the ambient
                        // transaction; every per-row IBazaDanych is built on this same connection,
                        // so all writes belong to that transaction.
                        connection.Open();

                        RaportujWiadomosc(raport, "Szyfrowanie danych - dane osobowe");
                        foreach (OsobaKontrolowana osobaKontrolowana in osoby)
                        {
                            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(connection))
                            {
                                // The person object is passed to SzyfrujOsobe, and then the same
                                // object is saved with ZmienOsobeKontrolowana.
                                szyfrowanie.SzyfrujOsobe(osobaKontrolowana);
                                bazaDanych.ZmienOsobeKontrolowana(osobaKontrolowana);
                            }

                            // Progress reporting checks for cancellation after every row;
                            // AnulujException leaves the scope before Complete, so all rows
                            // written so far are rolled back.
                            RaportujPostep(raport);
                        }

                        RaportujWiadomosc(raport, "Szyfrowanie danych - opisy spraw");
                        foreach (SprawaOpis sprawaOpis in sprawyOpisy)
                        {
                            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(connection))
                            {
                                sprawaOpis.Opis = szyfrowanie.SzyfrujTekst(sprawaOpis.Opis);
                                bazaDanych.ZmienSpraweIOpis(sprawaOpis);
                            }

                            RaportujPostep(raport);
                        }

                        using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(connection))
                        {
                            // przygotuj test szyfrowania danych
                            bazaDanych.ZmienDopiszParametrGlobalny(NazwyParametrowGlobalnych.ParamSzyfrowanieDanychTest, szyfrowanie.SzyfrujTekst(TestHaslaSzyfrowania));
                            // The marker is written after all rows, in the same transaction, so it
                            // appears only together with the encrypted data.
                            bazaDanych.ZapiszZmiany();
                        }

                        // Until Complete is called, an exception anywhere in the loops makes
                        // disposal of the scope roll back every change.
                        scope.Complete();
                    }
                }

                // End of work is reported only after the transaction has committed.
                RaportujKoniecPracy(raport);
            }
            finally
            {
                // zamknij dostęp na wyłączność
                konfiguracjaBazy.WylaczDostepDoBazyNaWylacznosc(ustawienia.ConnectionString);
            }
        }

        public void OdszyfrujBazeDanych(KontolerSzyfrowania szyfrowanie, IRaportPostepu raport)
        {
            KontrolerLogowania.PotwierdzUprawnienie(Uprawnienia.Administrator);

            // Decryption is refused when the marker parameter is missing.
            if (!CzyBazaDanychJestSzyfrowana())
                throw new InvalidOperationException("Baza danych nie jest zaszyfrowana");

            Ustawienia ustawienia = MenedzerUstawien.DajAktualneUstawienia();
            IKonfiguracjaBazyDanych konfiguracjaBazy = FabrykaBazyDanych.Instancja.StworzKonfiguracjeBazyDanych();

            // otwórz dostęp na wyłączność
            try
            {
                konfiguracjaBazy.WlaczDostepDoBazyNaWylacznosc(ustawienia.ConnectionString);
            }
            catch
            {
                throw new System.Data.DBConcurrencyException();
            }

            try
            {
                // pobierz dane i policz elementy
                RaportujWiadomosc(raport, "Pobieranie danych do deszyfrowania");
                KontrolerSlownikow kontrolerSlownikow = new KontrolerSlownikow();
                OsobaKontrolowana[] osoby = kontrolerSlownikow.DajOsobyKontrolowane();
                SprawaOpis[] sprawyOpisy = kontrolerSlownikow.DajSprawyIOpisy();

                RaportujWiadomosc(raport, "Deszyfrowanie danych");
                RaportujPoczatekPracy(raport, osoby.Length + sprawyOpisy.Length);
                TransactionOptions transakcja = new TransactionOptions();
                transakcja.IsolationLevel = IsolationLevel.ReadUncommitted;
                transakcja.Timeout = new TimeSpan(2, 0, 0);

                using (SqlConnection connection = new SqlConnection(ustawienia.ConnectionString))
                {
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transakcja))
                    {
                        RaportujWiadomosc(raport, "Deszyfrowanie danych - dane osobowe");
                        foreach (OsobaKontrolowana osobaKontrolowana in osoby)
                        {
                            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(connection))
                            {
                                bazaDanych.ZmienOsobeKontrolowana(osobaKontrolowana);
                            }

                            RaportujPostep(raport);
                        }

                        RaportujWiadomosc(raport, "Deszyfrowanie danych - opisy spraw");
                        foreach (SprawaOpis sprawaOpis in sprawyOpisy)
                        {
                            using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(connection))
                            {
                                // Each description is decrypted with the given key and written
                                // back on the shared connection.
                                sprawaOpis.Opis = szyfrowanie.OdszyfrujTekst(sprawaOpis.Opis);
                                bazaDanych.ZmienSpraweIOpis(sprawaOpis);
                            }

                            RaportujPostep(raport);
                        }

                        using (IBazaDanych bazaDanych = FabrykaBazyDanych.Instancja.StworzBazeDanych(connection))
                        {
                            // usuń test szyfrowania danych
                            bazaDanych.UsunParametrGlobalny(NazwyParametrowGlobalnych.ParamSzyfrowanieDanychTest);
                            bazaDanych.ZapiszZmiany();
                        }

                        scope.Complete();
                    }
                }

                RaportujKoniecPracy(raport);
            }
            finally
            {
                // zamknij dostęp na wyłączność
                konfiguracjaBazy.WylaczDostepDoBazyNaWylacznosc(ustawienia.ConnectionString);
            }
        }

        #region Implementacja

        /// <summary>
        /// These helpers do nothing when raport is null. Otherwise they first ask whether the user
        /// cancelled and throw AnulujException before reporting, so cancellation is noticed at
        /// every message and step.
        /// </summary>
        private void RaportujPoczatekPracy(IRaportPostepu raport, int kroki)
        {
            if (raport != null)
            {
                if (raport.CzyAnulowano())
                    throw new AnulujException();
                raport.RaportPoczatekPracy(kroki);
            }
        }

        private void RaportujWiadomosc(IRaportPostepu raport, string wiadomosc)
        {
            if (raport != null)
            {
                if (raport.CzyAnulowano())
                    throw new AnulujException();
                raport.RaportWiadomosc(wiadomosc);
            }
        }

        private void RaportujPostep(IRaportPostepu raport)
        {
            if (raport != null)
            {
                if (raport.CzyAnulowano())
                    throw new AnulujException();
                raport.RaportPostep(1);
            }
        }

        /// <summary>
        /// No cancellation check here, so work that has already committed is never reported as
        /// cancelled.
        /// </summary>
        private void RaportujKoniecPracy(IRaportPostepu raport)
        {
            if (raport != null)
                raport.RaportKoniecPracy();
        }

        #endregion
    }
}
