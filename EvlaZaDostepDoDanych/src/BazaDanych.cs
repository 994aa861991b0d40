/*
 * Reads and writes the application's data through a LINQ to SQL context, turning model objects
 * into DAO rows and back with KonwersjaModeli. Every operation builds a DataContextHelper from the
 * instance's dataContext and connectionString and works on its Kontekst inside a using block, so
 * each call is self-contained. Writes queue inserts, attached updates or deletes and then submit
 * them, and multi-step writes run inside a TransactionScope. Queries run filtering and ordering in
 * the database and convert each row to a model object. The statistics methods then relabel or
 * extend the rows that SkompilowaneZapytania returns. The instance either owns its connection
 * (OtworzPolaczenie, ZamknijPolaczenie, Dispose) or borrows one passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using EvlaZa.Konfiguracja;
using EvlaZa.Model;
using EvlaZa.DostepDoDanychInt;

namespace EvlaZa.DostepDoDanych
{
	/// <summary>
	/// Implements IBazaDanych with one public method per entity operation. Ownership of the
	/// underlying connection is fixed at construction: the string-based constructors let this
	/// object create and close the connection, and the IDbConnection constructor only borrows it.
	/// </summary>
	public class BazaDanych : IBazaDanych, IDisposable
	{
		#region Pola

		/// <summary>
		/// Null until OtworzPolaczenie or the IDbConnection constructor creates it, and set back to
		/// null by ZamknijPolaczenie and Dispose. It is handed to every DataContextHelper together
		/// with connectionString, so whether a context is open at call time is part of what each
		/// operation receives.
		/// </summary>
		private EvlaZaDataContext dataContext;
		/// <summary>
		/// Fixed once in the constructor and never changed afterwards. OtworzPolaczenie builds a
		/// fresh context from it, and every DataContextHelper receives it next to dataContext.
		/// </summary>
		private string connectionString;

		#endregion

		#region Konstruktor & Connection

		/// <summary>
		/// Inicjalizuje nową instancję klasy BazaDanych.
		/// </summary>
		public BazaDanych()
            : this(false)
        {
        }

		/// <summary>
		/// Inicjalizuje nową instancję klasy BazaDanych.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		public BazaDanych(string connectionString)
            : this(false, connectionString)
        {
        }

		/// <summary>
		/// Inicjalizuje nową instancję klasy BazaDanych.
		/// </summary>
		/// <param name="otworzPolaczenie">Czy od razu otworzyć połączenie</param>
		public BazaDanych(bool otworzPolaczenie)
            : this(otworzPolaczenie, null)
        {
        }

		//true oznacza, że obiekt zarządza połączeniem (tworzy je i zamyka), a false - zarządza innych obiektem
		private bool zamykacPolaczenie = true;

		/// <summary>
		/// Inicjalizuje nową instancję klasy BazaDanych.
		/// </summary>
		/// <param name="otworzPolaczenie">Czy od razu otworzyć połączenie</param>
		/// <param name="connectionString">The connection string.</param>
		public BazaDanych(bool otworzPolaczenie, string connectionString)
        {
            // Only null triggers the fallback to the connection string from the current settings.
            // An empty string is not null, so it is stored unchanged.
            if (connectionString == null)
            {
                this.connectionString = MenedzerUstawien.DajAktualneUstawienia().ConnectionString;
            }
            else
            {
                this.connectionString = connectionString;
            }

			// With false, no context is created here and dataContext stays null until
			// OtworzPolaczenie is called. All four string-based constructors end up in this one;
			// the parameterless one passes false and null, so it uses the settings' connection
			// string without opening anything.
			if (otworzPolaczenie)
            {
                OtworzPolaczenie();
            }
        }

		/// <summary>
		/// Inicjalizuje nową instancję klasy BazaDanych.
		/// </summary>
		public BazaDanych(IDbConnection polaczenie)
        {
            // The context is built over the caller's connection object rather than over a
            // connection string. Setting zamykacPolaczenie to false makes ZamknijPolaczenie and
            // Dispose leave the connection open, because the caller owns it.
            connectionString = polaczenie.ConnectionString;
            dataContext = new EvlaZaDataContext(polaczenie);
            zamykacPolaczenie = false;

			// A closed connection is opened here so the borrowed context can be used straight
			// away. Because closing is left to the owner, a connection opened by this line is
			// still open after this object is disposed.
			if (polaczenie.State != ConnectionState.Open)
            {
                polaczenie.Open();
            }
        }
		
		/// <summary>
		/// Replaces dataContext with a new context built from connectionString and opens its
		/// connection explicitly. LINQ to SQL leaves an explicitly opened connection open between
		/// queries, so the calls that follow reuse it until ZamknijPolaczenie closes it.
		/// </summary>
		public void OtworzPolaczenie()
		{
            dataContext = new EvlaZaDataContext(connectionString);

			dataContext.Connection.Open();
		}

		/// <summary>
		/// Expects dataContext to be set, either by OtworzPolaczenie or by the IDbConnection
		/// constructor. The connection is closed only when this object owns it, but the context is
		/// always disposed and cleared, so a later operation gets a null dataContext unless
		/// OtworzPolaczenie is called again.
		/// </summary>
		public void ZamknijPolaczenie()
		{
			if (zamykacPolaczenie)
			{
				dataContext.Connection.Close();
			}

			dataContext.Dispose();
			dataContext = null;
		}

		/// <summary>
		/// Submits pending changes on the instance's own dataContext, not through a helper. It
		/// therefore applies only to changes queued on that shared context and needs dataContext to
		/// be non-null.
		/// </summary>
		public void ZapiszZmiany()
		{
			dataContext.SubmitChanges();
		}

		/// <summary>
		/// Idempotent: once dataContext is null, a second call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (dataContext != null)
			{
				// An open connection goes through ZamknijPolaczenie so the ownership flag decides
				// whether it is closed. A context whose connection is not open only needs
				// disposing.
				if (dataContext.Connection.State == ConnectionState.Open)
				{
					ZamknijPolaczenie();
				}
				else
				{
					dataContext.Dispose();
					dataContext = null;
				}
			}
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Asks the context for the database server's current date instead of reading the local
		/// clock.
		/// </summary>
		public DateTime DajDateSerwera()
		{
			// The same pattern is used by every operation below. The helper is built from the
			// shared context and the connection string, the work is done on its Kontekst, and the
			// using block disposes the helper when the call ends, including when it throws.
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				return DCHelper.Kontekst.DajDateSerwera();
			}
		}

		#endregion

		#region Strazniv VELRIVIK

		/// <summary>
		/// Converts the model to a DAO, queues it as an insert and submits it within the helper's
		/// lifetime.
		/// </summary>
		public void DodajStraznikaVELRIVIK(StraznikVELRIVIK straznik)
		{
			var straznikDAO = KonwersjaModeli.DajStraznikaDAO(straznik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.StraznicyDAO.InsertOnSubmit(straznikDAO);
				DCHelper.ZapiszZmiany();
			}

			// The Id is copied back only after the submit, because that is when a key set on the
			// DAO during the insert becomes available to give the caller's model object its row
			// key.
			straznik.Id = straznikDAO.Id;
		}

		/// <summary>
		/// Attach with true registers the converted DAO as modified without loading the row first.
		/// The submit then writes all of the DAO's mapped values to the row with the same key, so
		/// every field of the model object overwrites the stored value.
		/// </summary>
		public void ZmienStraznikaVELRIVIK(StraznikVELRIVIK straznik)
		{
			var straznikDAO = KonwersjaModeli.DajStraznikaDAO(straznik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.StraznicyDAO.Attach(straznikDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		/// <summary>
		/// Attaching the converted DAO unmodified and then marking it for deletion removes the row
		/// by its key without reading it first. The model therefore has to carry the row's key.
		/// </summary>
		public void UsunStraznikaVELRIVIK(StraznikVELRIVIK straznik)
		{
			var straznikDAO = KonwersjaModeli.DajStraznikaDAO(straznik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.StraznicyDAO.Attach(straznikDAO);
				DCHelper.Kontekst.StraznicyDAO.DeleteOnSubmit(straznikDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public StraznikVELRIVIK[] DajStraznikowVELRIVIK(bool tylkoAktywni)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// When tylkoAktywni is false the condition is always true and every guard is
				// returned; when it is true only rows with CzyAktywny are kept. Descending order
				// on the flag puts active guards first, then sorts by surname and first name. The
				// conversion in the last Select runs on the client while ToArray materialises the
				// rows, and ToArray is required so the query executes before the helper is
				// disposed.
				return
					DCHelper.Kontekst.StraznicyDAO.Where(s => tylkoAktywni == false || s.CzyAktywny)
						.OrderByDescending(s => s.CzyAktywny)
						.ThenBy(s => s.Nazwisko)
						.ThenBy(s => s.Imie)
						.Select(s => KonwersjaModeli.DajStraznikaPSRDTO(s))
						.ToArray();
			}
		}

		#endregion

		#region Straznicy SSR

		/// <summary>
		/// Compares the whole NazwiskoImie column with the given string and only reports whether a
		/// matching row exists, without loading it into a model.
		/// </summary>
		public bool CzyIstniejeStraznikSSR(string nazwiskoImie)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				return DCHelper.Kontekst.StraznicySSRDAO.FirstOrDefault(s => s.NazwiskoImie == nazwiskoImie) != null;
			}
		}

		public void DodajStraznikaSSR(StraznikSSR straznik)
		{
			var straznikDAO = KonwersjaModeli.DajStraznikaSSRDAO(straznik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.StraznicySSRDAO.InsertOnSubmit(straznikDAO);
				DCHelper.ZapiszZmiany();
			}

			straznik.Id = straznikDAO.Id;
		}

		public void ZmienStraznikaSSR(StraznikSSR straznik)
		{
			var straznikDAO = KonwersjaModeli.DajStraznikaSSRDAO(straznik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.StraznicySSRDAO.Attach(straznikDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunStraznikaSSR(StraznikSSR straznik)
		{
			var straznikDAO = KonwersjaModeli.DajStraznikaSSRDAO(straznik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.StraznicySSRDAO.Attach(straznikDAO);
				DCHelper.Kontekst.StraznicySSRDAO.DeleteOnSubmit(straznikDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public StraznikSSR[] DajStraznikowSSR(bool tylkoAktywne)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Same active-only switch as above, but ordered only by the combined NazwiskoImie
				// column, with no separate ordering by activity.
				return DCHelper.Kontekst.StraznicySSRDAO.Where(s => tylkoAktywne == false || s.CzyAktywny)
					.OrderBy(s => s.NazwiskoImie)
					.Select(s => KonwersjaModeli.DajStraznikaSSRDTO(s))
					.ToArray();
			}
		}

		#endregion

		#region Sprzet klusowniczy

		/// <summary>
		/// Same insert-then-copy-Id flow as the other Dodaj methods, here for poaching equipment
		/// entries.
		/// </summary>
		public void DodajSprzetKlusowniczy(SprzetKlusowniczy sprzet)
		{
			var sprzetDAO = KonwersjaModeli.DajSprzetKlusowniczyDAO(sprzet);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.SprzetKlusowniczyDAO.InsertOnSubmit(sprzetDAO);
				DCHelper.ZapiszZmiany();
			}

			sprzet.Id = sprzetDAO.Id;
		}

		public void ZmienSprzetKlusowniczy(SprzetKlusowniczy sprzet)
		{
			var sprzetDAO = KonwersjaModeli.DajSprzetKlusowniczyDAO(sprzet);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Full-row update through an attach marked as modified, so every mapped field of
				// the model is written.
				DCHelper.Kontekst.SprzetKlusowniczyDAO.Attach(sprzetDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunSprzetKlusowniczy(SprzetKlusowniczy sprzet)
		{
			var sprzetDAO = KonwersjaModeli.DajSprzetKlusowniczyDAO(sprzet);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.SprzetKlusowniczyDAO.Attach(sprzetDAO);
				// Delete by key through an unmodified attach, without a prior read.
				DCHelper.Kontekst.SprzetKlusowniczyDAO.DeleteOnSubmit(sprzetDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public SprzetKlusowniczy[] DajSprzetyKlusownicze(bool tylkoAktywne)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Optionally limited to active entries and sorted by Nazwa. ToArray runs the query
				// while the helper is still alive.
				return DCHelper.Kontekst.SprzetKlusowniczyDAO.Where(s => tylkoAktywne == false || s.CzyAktywny)
					.OrderBy(s => s.Nazwa)
					.Select(s => KonwersjaModeli.DajSprzetKlusowniczyDTO(s))
					.ToArray();
			}
		}

		#endregion

		#region Gatunek ryby

		public void DodajGatunekRyby(GatunekRyby gatunek)
		{
			// The conversion methods for this entity are named DajGatunkiRybDAO and
			// DajGatunkiRybDTO, and they handle a single species.
			var gatunekDAO = KonwersjaModeli.DajGatunkiRybDAO(gatunek);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.GatunkiRybDAO.InsertOnSubmit(gatunekDAO);
				DCHelper.ZapiszZmiany();
			}

			gatunek.Id = gatunekDAO.Id;
		}

		public void ZmienGatunekRyby(GatunekRyby gatunek)
		{
			var gatunekDAO = KonwersjaModeli.DajGatunkiRybDAO(gatunek);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Writes all mapped fields of the species to the row with the same key.
				DCHelper.Kontekst.GatunkiRybDAO.Attach(gatunekDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunGatunekRyby(GatunekRyby gatunek)
		{
			var gatunekDAO = KonwersjaModeli.DajGatunkiRybDAO(gatunek);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.GatunkiRybDAO.Attach(gatunekDAO);
				DCHelper.Kontekst.GatunkiRybDAO.DeleteOnSubmit(gatunekDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public GatunekRyby[] DajGatunkiRyby(bool tylkoAktywne)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Rows pass when tylkoAktywne is false or CzyAktywny equals true, and the result
				// is ordered alphabetically by Nazwa.
				return DCHelper.Kontekst.GatunkiRybDAO.Where(g => tylkoAktywne == false || g.CzyAktywny == true)
					.OrderBy(g => g.Nazwa)
					.Select(g => KonwersjaModeli.DajGatunkiRybDTO(g))
					.ToArray();
			}
		}

		#endregion

		#region Rodzaj dokumentu tozsamosci

		public void DodajRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj)
		{
			var rodzajDAO = KonwersjaModeli.DajRodzajDokumentuTozsamosciDAO(rodzaj);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Queued insert, submitted at once. The Id is copied back afterwards.
				DCHelper.Kontekst.RodzajeDokumentowTozsamosciDAO.InsertOnSubmit(rodzajDAO);
				DCHelper.ZapiszZmiany();
			}

			rodzaj.Id = rodzajDAO.Id;
		}

		public void ZmienRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj)
		{
			var rodzajDAO = KonwersjaModeli.DajRodzajDokumentuTozsamosciDAO(rodzaj);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.RodzajeDokumentowTozsamosciDAO.Attach(rodzajDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunRodzajDokumentuTozsamosci(RodzajDokumentuTozsamosci rodzaj)
		{
			var rodzajDAO = KonwersjaModeli.DajRodzajDokumentuTozsamosciDAO(rodzaj);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.RodzajeDokumentowTozsamosciDAO.Attach(rodzajDAO);
				DCHelper.Kontekst.RodzajeDokumentowTozsamosciDAO.DeleteOnSubmit(rodzajDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		/// <summary>
		/// The rows are first filtered by activity and then sorted by one of two keys, so the sort
		/// choice never changes which rows are returned.
		/// </summary>
		public RodzajDokumentuTozsamosci[] DajRodzajeDokumentuTozsamosci(bool sortujWgWykorzystania, bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				var q = DCC.Kontekst.RodzajeDokumentowTozsamosciDAO
					.Where(g => tylkoAktywne == false || g.CzyAktywny == true);

				if (sortujWgWykorzystania)
				{
					// Sorting by usage counts the related OsobyKontrolowaneDAO rows of each
					// document type in the query and puts the most used type first. For example, a
					// type held by 12 persons comes before one held by 3.
					q = q.OrderByDescending(g => g.OsobyKontrolowaneDAO.Count);
				}
				else
				{
					// The alternative ordering is alphabetical by Nazwa.
					q = q.OrderBy(g => g.Nazwa);
				}

				return q.Select(g => KonwersjaModeli.DajRodzajDokumentuTozsamosciDTO(g)).ToArray();
			}
		}

		#endregion

		#region Miejsce skierowania

		public void DodajMiejsceSkierowania(MiejsceSkierowania miejsce)
		{
			var miejsceDAO = KonwersjaModeli.DajMiejsceSkierowaniaDAO(miejsce);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Queued insert of a referral place, with the Id copied back after the submit.
				DCHelper.Kontekst.MiejscaSkierowanDAO.InsertOnSubmit(miejsceDAO);
				DCHelper.ZapiszZmiany();
			}

			miejsce.Id = miejsceDAO.Id;
		}

		public void ZmienMiejsceSkierowania(MiejsceSkierowania miejsce)
		{
			var miejsceDAO = KonwersjaModeli.DajMiejsceSkierowaniaDAO(miejsce);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
                // A plain attach of the converted DAO is tried first. The catch handles the case
                // where the context reached through the helper already tracks a row with the same
                // key.
                try
                {
					DCHelper.Kontekst.MiejscaSkierowanDAO.Attach(miejsceDAO, true);
				}
                catch (DuplicateKeyException)
                {
                    // Already tracked by the shared context: the tracked row takes the new values.
                    var sledzony = DCHelper.Kontekst.MiejscaSkierowanDAO.First(m => m.Id == miejsce.Id);
                    // Only Nazwa, RodzajSprawy and CzyAktywny are copied onto the tracked row. Any
                    // other column mapped on the DAO keeps its tracked value when this path is
                    // taken.
                    sledzony.Nazwa = miejsceDAO.Nazwa;
                    sledzony.RodzajSprawy = miejsceDAO.RodzajSprawy;
                    sledzony.CzyAktywny = miejsceDAO.CzyAktywny;
                }
                
                DCHelper.ZapiszZmiany();
			}
		}

		public void UsunMiejsceSkierowania(MiejsceSkierowania miejsce)
		{
			var miejsceDAO = KonwersjaModeli.DajMiejsceSkierowaniaDAO(miejsce);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				try
				{
					// An unmodified attach is enough for a delete by key. When the context already
					// tracks that key, the catch swaps in the tracked instance.
					DCHelper.Kontekst.MiejscaSkierowanDAO.Attach(miejsceDAO);
				}
                catch (DuplicateKeyException)
                {
                    // Already tracked by the shared context: the tracked row is deleted.
                    miejsceDAO = DCHelper.Kontekst.MiejscaSkierowanDAO.First(m => m.Id == miejsce.Id);
                }
                // The delete must target the instance the context actually tracks. After the
                // catch, miejsceDAO points to that tracked row rather than to the detached copy.
                DCHelper.Kontekst.MiejscaSkierowanDAO.DeleteOnSubmit(miejsceDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public MiejsceSkierowania[] DajMiejscaSkierowania(bool sortujWgWykorzystania, bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				var q = DCC.Kontekst.MiejscaSkierowanDAO
					.Where(g => tylkoAktywne == false || g.CzyAktywny == true);
				// Usage ordering counts the related SprawaSkierowaniaDAO rows, so the places
				// linked to the most cases come first.
				if (sortujWgWykorzystania)
				{
					q = q.OrderByDescending(g => g.SprawaSkierowaniaDAO.Count);
				}
				else
				{
					// Without usage ordering, places are grouped by their RodzajSprawy code and
					// then sorted by Nazwa within each code.
					q = q.OrderBy(g => g.RodzajSprawy)
                        .ThenBy(g => g.Nazwa);
				}

				return q.Select(g => KonwersjaModeli.DajMiejsceSkieroawniaDTO(g)).ToArray();
			}
		}

		public MiejsceSkierowania[] DajMiejscaSkierowania(RodzajSprawy rodzajSprawy, bool sortujWgWykorzystania, bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// A place whose RodzajSprawy is null matches every case kind; otherwise its stored
				// code must equal rodzajSprawy.DajKod(). The activity filter is combined with AND,
				// so an inactive general place is still dropped when tylkoAktywne is true.
				var q = DCC.Kontekst.MiejscaSkierowanDAO
					.Where(g => (g.RodzajSprawy == null || g.RodzajSprawy == rodzajSprawy.DajKod()) 
                        && (tylkoAktywne == false || g.CzyAktywny == true));

				if (sortujWgWykorzystania)
				{
					q = q.OrderByDescending(g => g.SprawaSkierowaniaDAO.Count);
				}
				else
				{
					// Null codes sort as if they were 'Z'. For example, a place with code 'A'
					// comes before a general place, while a place whose own code is 'Z' is sorted
					// together with the general places by Nazwa.
					q = q.OrderBy(g => g.RodzajSprawy.GetValueOrDefault('Z'))
                        .ThenBy(g => g.Nazwa);
				}

				// The DTO conversion is called DajMiejsceSkieroawniaDTO, and it runs on the client
				// as ToArray materialises each row.
				return q.Select(g => KonwersjaModeli.DajMiejsceSkieroawniaDTO(g)).ToArray();
			}
		}

		#endregion

		#region Sposob zalatwienia

		public void DodajSposobZalatwienia(SposobZalatwienia sposob)
		{
			var sposobDAO = KonwersjaModeli.DajSposobZalatwieniaDAO(sposob);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Queued insert of a settlement method, with the Id copied back after the submit.
				DCHelper.Kontekst.SposobyZalatwieniaDAO.InsertOnSubmit(sposobDAO);
				DCHelper.ZapiszZmiany();
			}

			sposob.Id = sposobDAO.Id;
		}

		public void ZmienSposobZalatwienia(SposobZalatwienia sposob)
		{
			var sposobDAO = KonwersjaModeli.DajSposobZalatwieniaDAO(sposob);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				try
				{
					// Same attach-or-update-the-tracked-row flow as for referral places.
					DCHelper.Kontekst.SposobyZalatwieniaDAO.Attach(sposobDAO, true);
				}
				catch (DuplicateKeyException)
				{
					// Already tracked by the shared context: the tracked row takes the new values.
					var sledzony = DCHelper.Kontekst.SposobyZalatwieniaDAO.First(z => z.Id == sposob.Id);
					sledzony.RodzajSprawy = sposobDAO.RodzajSprawy;
					sledzony.Nazwa = sposobDAO.Nazwa;
					// In the tracked-row path, WymaganyMandat is copied together with
					// RodzajSprawy, Nazwa and CzyAktywny. Other mapped columns keep their tracked
					// values.
					sledzony.WymaganyMandat = sposobDAO.WymaganyMandat;
					sledzony.CzyAktywny = sposobDAO.CzyAktywny;
				}
                
                DCHelper.ZapiszZmiany();
			}
		}

		public void UsunSposobZalatwienia(SposobZalatwienia sposob)
		{
			var sposobDAO = KonwersjaModeli.DajSposobZalatwieniaDAO(sposob);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				try
				{
					DCHelper.Kontekst.SposobyZalatwieniaDAO.Attach(sposobDAO);
				}
				catch (DuplicateKeyException)
				{
					// Already tracked by the shared context: the tracked row is deleted.
					sposobDAO = DCHelper.Kontekst.SposobyZalatwieniaDAO.First(z => z.Id == sposob.Id);
				}

				// After the catch, sposobDAO may point to the tracked row, so the deletion always
				// targets an instance the context knows.
				DCHelper.Kontekst.SposobyZalatwieniaDAO.DeleteOnSubmit(sposobDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public SposobZalatwienia[] DajSposobyZalatwienia(bool sortujWgWykorzystania, bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				var q = DCC.Kontekst.SposobyZalatwieniaDAO
					.Where(g => tylkoAktywne == false || g.CzyAktywny == true);

				if (sortujWgWykorzystania)
				{
					// Usage ordering counts the related SprawaZalatwieniaDAO rows of each
					// settlement method, highest first.
					q = q.OrderByDescending(g => g.SprawaZalatwieniaDAO.Count);
				}
				else
				{
					q = q.OrderBy(g => g.RodzajSprawy)
                        .ThenBy(g => g.Nazwa);
				}

				return q.Select(g => KonwersjaModeli.DajSposobZalatwieniaDTO(g)).ToArray();
			}
		}

		public SposobZalatwienia[] DajSposobyZalatwienia(RodzajSprawy rodzajSprawy, bool sortujWgWykorzystania, bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// General methods with a null RodzajSprawy are returned for every case kind,
				// together with those whose code matches rodzajSprawy.DajKod(). The activity
				// filter applies to both.
				var q = DCC.Kontekst.SposobyZalatwieniaDAO
					.Where(g => (g.RodzajSprawy == null || g.RodzajSprawy == rodzajSprawy.DajKod()) && (tylkoAktywne == false || g.CzyAktywny == true));

				if (sortujWgWykorzystania)
				{
					q = q.OrderByDescending(g => g.SprawaZalatwieniaDAO.Count);
				}
				else
				{
					// Null codes are ordered as 'Z' and then by Nazwa, the same ordering as for
					// referral places.
					q = q.OrderBy(g => g.RodzajSprawy.GetValueOrDefault('Z'))
                        .ThenBy(g => g.Nazwa);
				}

				return q.Select(g => KonwersjaModeli.DajSposobZalatwieniaDTO(g)).ToArray();
			}
		}
		#endregion

		#region Miejscowosc

		public void DodajMiejscowosc(Miejscowosc miejscowosc)
		{
			var miejscowoscDAO = KonwersjaModeli.DajMiejscowoscDAO(miejscowosc);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Queued insert of a town, with the Id copied back after the submit.
				DCHelper.Kontekst.MiejscowosciDAO.InsertOnSubmit(miejscowoscDAO);
				DCHelper.ZapiszZmiany();
			}

			miejscowosc.Id = miejscowoscDAO.Id;
		}

		public void ZmienMiejscowosc(Miejscowosc miejscowosc)
		{
			var miejscowoscDAO = KonwersjaModeli.DajMiejscowoscDAO(miejscowosc);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Overwrites the town row with all mapped fields of the model.
				DCHelper.Kontekst.MiejscowosciDAO.Attach(miejscowoscDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunMiejscowosc(Miejscowosc miejscowosc)
		{
			var miejscowoscDAO = KonwersjaModeli.DajMiejscowoscDAO(miejscowosc);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.MiejscowosciDAO.Attach(miejscowoscDAO);
				DCHelper.Kontekst.MiejscowosciDAO.DeleteOnSubmit(miejscowoscDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public Miejscowosc[] DajMiejscowosci(bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Optionally limited to active towns and sorted by Nazwa.
				return DCC.Kontekst.MiejscowosciDAO
					.Where(g => tylkoAktywne == false || g.CzyAktywny == true)
					.OrderBy(g => g.Nazwa)
					.Select(g => KonwersjaModeli.DajMiejscowoscDTO(g)).ToArray();
			}
		}

		#endregion

		#region Ulica

		/// <summary>
		/// Builds the street list from the AdrMelUlica column of every controlled person rather
		/// than from a separate table. It returns one entry per person, keeps repeats, and applies
		/// no ordering.
		/// </summary>
		public string[] DajUlice()
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				return DCC.Kontekst.OsobyKontrolowaneDAO.Select(o => o.AdrMelUlica).ToArray();
			}
		}

		#endregion

		#region Zbiornik wodny

		public void DodajZbiornikWodny(ZbiornikWodny zbiornik)
		{
			var zbiornikDAO = KonwersjaModeli.DajZbiornikWodnyDAO(zbiornik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Queued insert of a water body, with the Id copied back after the submit.
				DCHelper.Kontekst.ZbiornikiWodneDAO.InsertOnSubmit(zbiornikDAO);
				DCHelper.ZapiszZmiany();
			}

			zbiornik.Id = zbiornikDAO.Id;
		}

		public void ZmienZbiornikWodny(ZbiornikWodny zbiornik)
		{
			var zbiornikDAO = KonwersjaModeli.DajZbiornikWodnyDAO(zbiornik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Full-row update of the water body through an attach marked as modified.
				DCHelper.Kontekst.ZbiornikiWodneDAO.Attach(zbiornikDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunZbiornikWodny(ZbiornikWodny zbiornik)
		{
			var zbiornikDAO = KonwersjaModeli.DajZbiornikWodnyDAO(zbiornik);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.ZbiornikiWodneDAO.Attach(zbiornikDAO);
				DCHelper.Kontekst.ZbiornikiWodneDAO.DeleteOnSubmit(zbiornikDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public ZbiornikWodny[] DajZbiornikiWodne(bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Optionally limited to active water bodies and sorted by Nazwa.
				return DCC.Kontekst.ZbiornikiWodneDAO
					.Where(g => tylkoAktywne == false || g.CzyAktywny == true)
					.OrderBy(g => g.Nazwa)
					.Select(g => KonwersjaModeli.DajZbiornikWodnyDTO(g)).ToArray();
			}
		}

		#endregion

		#region OrganWystawiajacyMandat

		public void DodajOrganWystawiajacyMandat(OrganWystawiajacyMandat organ)
		{
			var organDAO = KonwersjaModeli.DajOrganWystawiajacyMandatDAO(organ);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Queued insert of an authority that issues fines, with the Id copied back after
				// the submit.
				DCHelper.Kontekst.OrganyWystawiajaceMandatyDAO.InsertOnSubmit(organDAO);
				DCHelper.ZapiszZmiany();
			}

			organ.Id = organDAO.Id;
		}

		public void ZmienOrganWystawiajacyMandat(OrganWystawiajacyMandat organ)
		{
			var organDAO = KonwersjaModeli.DajOrganWystawiajacyMandatDAO(organ);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Writes every mapped field of the authority to its row.
				DCHelper.Kontekst.OrganyWystawiajaceMandatyDAO.Attach(organDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunOrganWystawiajacyMandat(OrganWystawiajacyMandat organ)
		{
			var organDAO = KonwersjaModeli.DajOrganWystawiajacyMandatDAO(organ);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.OrganyWystawiajaceMandatyDAO.Attach(organDAO);
				DCHelper.Kontekst.OrganyWystawiajaceMandatyDAO.DeleteOnSubmit(organDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public OrganWystawiajacyMandat[] DajOrganyWystawiajaceMandaty(bool tylkoAktywne)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Active-only switch and alphabetical order by Nazwa, the same shape as the other
				// dictionary queries.
				return DCHelper.Kontekst.OrganyWystawiajaceMandatyDAO.Where(s => tylkoAktywne == false || s.CzyAktywny)
					.OrderBy(s => s.Nazwa)
					.Select(s => KonwersjaModeli.DajOrganWystawiajacyMandatDTO(s))
					.ToArray();
			}
		}

		#endregion

		#region PowiazaniaZalatwienieSkierowania

		public MiejsceSkierowania[] DajMiejscaSkierowaniaPowiazaneZZalatwieniem(SposobZalatwienia zalatwienie, bool tylkoAktywne)
		{
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Reads the link table for one settlement method and follows its
				// MiejscaSkierowanDAO navigation to the linked places. When tylkoAktywne is true,
				// the activity test is on the place, not on the link. The result has one entry per
				// link row in no set order.
				return DCC.Kontekst.PowiazaniaZalatwienieSkierowaniaDAO
					.Where(p => p.IdZalatwienia == zalatwienie.Id && (tylkoAktywne == false || p.MiejscaSkierowanDAO.CzyAktywny))
					.Select(p => p.MiejscaSkierowanDAO)
					.Select(s => KonwersjaModeli.DajMiejsceSkieroawniaDTO(s))
                    .ToArray();
			}
		}

		public SposobZalatwienia[] DajSposobyZalatwieniaPowiazaneZeSkierowaniem(MiejsceSkierowania skierowanie, bool tylkoAktywne)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// The mirror query: the links of one referral place are followed to their
				// settlement methods, with the optional activity test on those methods.
				return DCHelper.Kontekst.PowiazaniaZalatwienieSkierowaniaDAO
					.Where(p => p.IdSkierowania == skierowanie.Id && (tylkoAktywne == false || p.SposobyZalatwieniaDAO.CzyAktywny))
					.Select(p => p.SposobyZalatwieniaDAO)
					.Select(s => KonwersjaModeli.DajSposobZalatwieniaDTO(s))
					.ToArray();
			}
		}
		
		/// <summary>
		/// Replaces the whole set of links of one settlement method with the given places. It does
		/// not merge them with the links already stored.
		/// </summary>
		public void UstawPowiazanieZalatwieniazMiejscaSkierowania(SposobZalatwienia zalatwienie, MiejsceSkierowania[] skierowania)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Deleting the old links and inserting the new ones happen in one submit inside
				// the scope. A failure before Complete rolls back both, so the old links are never
				// lost without the new ones being written.
				using (var scope = new TransactionScope())
				{
					// Selects every existing link of this settlement method. DeleteAllOnSubmit
					// only queues them, so nothing is removed until the submit below.
					var powiazaniaDoUsuniecia = DCHelper.Kontekst.PowiazaniaZalatwienieSkierowaniaDAO.Where(p => p.IdZalatwienia == zalatwienie.Id);
					DCHelper.Kontekst.PowiazaniaZalatwienieSkierowaniaDAO.DeleteAllOnSubmit(powiazaniaDoUsuniecia);

					// A null or empty array skips the inserts, so the method ends up with no links
					// at all. Each array element produces one insert, so a place that appears
					// twice yields two link rows.
					if (skierowania != null && skierowania.Length > 0)
					{
						foreach (var miejsceSkierowania in skierowania)
						{
							var powiazanie = new PowiazaniaZalatwienieSkierowaniaDAO()
							{
								IdZalatwienia = zalatwienie.Id,
								IdSkierowania = miejsceSkierowania.Id
							};

							DCHelper.Kontekst.PowiazaniaZalatwienieSkierowaniaDAO.InsertOnSubmit(powiazanie);
						}
					}
					// Sends the queued deletes and inserts together, before the scope is
					// completed.
					DCHelper.ZapiszZmiany();
					// Only this call commits the transaction. Leaving the block without it, for
					// example because the submit threw, rolls the work back.
					scope.Complete();
				}
			}
		}

		#endregion

		#region OsobaKontrolowana

		public void DodajOsobeKontrolowana(OsobaKontrolowana osoba)
		{
			var osobaDAO = KonwersjaModeli.DajOsobeKontrolowanaDAO(osoba);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Queued insert of a controlled person, with the Id copied back after the submit.
				DCHelper.Kontekst.OsobyKontrolowaneDAO.InsertOnSubmit(osobaDAO);
				DCHelper.ZapiszZmiany();
			}

			osoba.Id = osobaDAO.Id;
		}

		public void ZmienOsobeKontrolowana(OsobaKontrolowana osoba)
		{
			var osobaDAO = KonwersjaModeli.DajOsobeKontrolowanaDAO(osoba);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Overwrites the person's row with every mapped field of the model.
				DCHelper.Kontekst.OsobyKontrolowaneDAO.Attach(osobaDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunOsobeKontrolowana(OsobaKontrolowana osoba)
		{
			var osobaDAO = KonwersjaModeli.DajOsobeKontrolowanaDAO(osoba);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Deletes the person by key through an unmodified attach.
				DCHelper.Kontekst.OsobyKontrolowaneDAO.Attach(osobaDAO);
				DCHelper.Kontekst.OsobyKontrolowaneDAO.DeleteOnSubmit(osobaDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public OsobaKontrolowana DajOsobeKontrolowana(int id)
		{
			// This helper gets a third argument, true, which the write methods do not pass.
			using (var DCHelper = new DataContextHelper(dataContext, connectionString, true))
			{
				// LINQ to SQL only accepts LoadOptions before the context runs its first query, so
				// they are set before the lookup. This lets the related data named in
				// OsobyKontrolowaneLoadOptions be loaded together with the person.
				DCHelper.Kontekst.LoadOptions = SkompilowaneZapytania.OsobyKontrolowaneLoadOptions;
				
                // FirstOrDefault gives null when no row has this id, and that null is passed to
                // the conversion unchanged.
                var osobaDAO = DCHelper.Kontekst.OsobyKontrolowaneDAO.FirstOrDefault(o => o.Id == id);
                return KonwersjaModeli.DajOsobeKontrolowanaDTO(osobaDAO);
			}
		}

		public OsobaKontrolowana[] DajOsobyKontrolowane()
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString, true))
			{
				DCC.Kontekst.LoadOptions = SkompilowaneZapytania.OsobyKontrolowaneLoadOptions;
                
                // Runs a precompiled query against the helper's context and converts every
                // returned row into a full model object.
                return SkompilowaneZapytania.DajOsobyKontrolowane(DCC.Kontekst)
					.Select(g => KonwersjaModeli.DajOsobeKontrolowanaDTO(g))
                    .ToArray();
			}
		}

		public OsobaKontrolowanaSkrot[] DajOsobyKontrolowaneSkrot(bool czyTylkoZeSprawami)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString, true))
			{
				DCC.Kontekst.LoadOptions = SkompilowaneZapytania.OsobyKontrolowaneLoadOptions;
                
                // With czyTylkoZeSprawami, a different precompiled query is used. Both branches
                // return summary rows directly, without a KonwersjaModeli step.
                if (czyTylkoZeSprawami)
                {
                    return SkompilowaneZapytania.DajOsobyKontrolowaneSkrotZeSprawami(DCC.Kontekst)
						.ToArray();
                }

				return SkompilowaneZapytania.DajOsobyKontrolowaneSkrot(DCC.Kontekst)
                    .ToArray();
			}
		}
		public OsobaKontrolowanaSkrot[] DajOsobyKontrolowaneSkrotFiltrSpraw(FiltrSpraw filtr)
		{
			// The case-kind code is stored on the caller's filter object before it is handed to
			// the precompiled query, so the filter is changed in place and keeps that code after
			// the call.
			filtr._BazaRodzajSprawyKod = filtr.RodzajSprawy.DajKod();
			
            using (var DCC = new DataContextHelper(dataContext, connectionString, true))
			{
				DCC.Kontekst.LoadOptions = SkompilowaneZapytania.OsobyKontrolowaneLoadOptions;

                return SkompilowaneZapytania.DajOsobyKontrolowaneSkrotFiltrSprawQ(DCC.Kontekst, filtr)
                    .ToArray();
			}
		}

		#endregion

		#region Sprawa

		public void DodajSprawe(Sprawa sprawa)
		{
			// Queued insert of a case, with the Id copied back after the submit.
			var sprawaDAO = KonwersjaModeli.DajSpraweDAO(sprawa);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.SprawyDAO.InsertOnSubmit(sprawaDAO);
				DCHelper.ZapiszZmiany();
			}

			sprawa.Id = sprawaDAO.Id;
		}

		/// <summary>
		/// Metoda zmiany sprawy.
		/// </summary>
		/// <remarks>Najpierw usuwane są wszystkie powiązane rekordy, potem dodawane są ponownie.</remarks>
		public void ZmienSprawe(Sprawa sprawa)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			using (var scope = new TransactionScope())
			{
                // First throws when no case has this Id, so the scope is never completed and
                // nothing changes.
                var dbSprawa = DCHelper.Kontekst.SprawyDAO.First(s => s.Id == sprawa.Id);

				// The referral, guard and settlement rows of the case are all queued for deletion
				// from the loaded entity's own collections.
				DCHelper.Kontekst.SprawaSkierowaniaDAO.DeleteAllOnSubmit(dbSprawa.SprawaSkierowaniaDAO);
				DCHelper.Kontekst.SprawaStraznicyDAO.DeleteAllOnSubmit(dbSprawa.SprawaStraznicyDAO);
				DCHelper.Kontekst.SprawaZalatwieniaDAO.DeleteAllOnSubmit(dbSprawa.SprawaZalatwieniaDAO);
				// The first submit sends these deletes before the DAO is refilled. The second
				// submit then carries only what DajSpraweDAO writes into the tracked entity.
				DCHelper.ZapiszZmiany();

				// This overload writes the model's values into the already tracked dbSprawa
				// instead of creating a new DAO, so the following submit updates the loaded row.
				KonwersjaModeli.DajSpraweDAO(sprawa, dbSprawa);
				DCHelper.ZapiszZmiany();
				// Both submits become permanent only here; an exception earlier in the block rolls
				// them back together.
				scope.Complete();
			}
		}

		#endregion

		#region Mandat

		public void DodajMandatDoSprawy(int idSprawy, Mandat mandat)
		{
			// The case Id is passed into the conversion, so the fine row is created already linked
			// to its case.
			var mandatDAO = KonwersjaModeli.DajMandatDAO(idSprawy, mandat);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.MandatyDAO.InsertOnSubmit(mandatDAO);

				DCHelper.ZapiszZmiany();
			}
			// The Id is copied back only after the submit, once the insert has given the DAO its
			// key.
			mandat.Id = mandatDAO.Id;
		}

		public void UsunMandatZeSprawy(int idSprawy, Mandat mandat)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var mandatDAO = KonwersjaModeli.DajMandatDAO(idSprawy, mandat);

				// The fine is deleted by key through an unmodified attach. The DAO is built from
				// idSprawy and the model, without reading the row first.
				DCHelper.Kontekst.MandatyDAO.Attach(mandatDAO);
				DCHelper.Kontekst.MandatyDAO.DeleteOnSubmit(mandatDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public void ZmienMandat(int idSprawy, Mandat mandat)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var mandatDAO = KonwersjaModeli.DajMandatDAO(idSprawy, mandat);

				// Full-row update of the fine, including its case link taken from idSprawy.
				DCHelper.Kontekst.MandatyDAO.Attach(mandatDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public Mandat[] DajMandatySprawy(int idSprawy)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// MandatyDAOLoadOptions are set before the precompiled query runs, because LINQ to
				// SQL refuses them once the context has queried.
				DCC.Kontekst.LoadOptions = SkompilowaneZapytania.MandatyDAOLoadOptions;

				return SkompilowaneZapytania.DajMandatyOIdSprawy(DCC.Kontekst, idSprawy)
					.Select(m => KonwersjaModeli.DajMandatDTO(m))
					.ToArray();

			}
		}

		public MandatZOsoba[] DajMandatyZOsobaWgFiltra(FiltrMandatow filtrMandatow)
		{
			// The fine-kind code is written to the filter only for a defined kind. With
			// Niezdefiniowany, _BazaRodzajMandatuKod keeps whatever value the filter object
			// already held.
			if (filtrMandatow.RodzajMandatu != RodzajMandatu.Niezdefiniowany)
			{
				filtrMandatow._BazaRodzajMandatuKod = filtrMandatow.RodzajMandatu.DajKod();
			}
			
            using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				DCC.Kontekst.LoadOptions = SkompilowaneZapytania.MandatIOsobaISprawaDAOLoadOptions;

				// Each result row pairs a fine with its person. IdSprawy, Numer and Flaga are read
				// through the fine's SprawyDAO navigation while the helper is still alive, which
				// is why the projection is materialised inside the using block.
				return SkompilowaneZapytania.DajMandatyWgFiltra(DCC.Kontekst, filtrMandatow)
					.Select(m => new MandatZOsoba()
					{
						Mandat = KonwersjaModeli.DajMandatDTO(m.Mandat),
						Osoba = KonwersjaModeli.DajOsobeKontrolowanaDTO(m.Osoba),
						IdSprawy = m.Mandat.IdSprawy,
						NrSprawy = m.Mandat.SprawyDAO.Numer,
						FlagaSprawy = m.Mandat.SprawyDAO.Flaga
					}).ToArray();
			}
		}
		#endregion

		#region ZakwestionowanySprzet

		public void DodajZakwestionowanySprzetDoSprawy(int idSprawy, ZakwestionowanySprzet sprzet)
		{
			// The conversion method is named DajZakwestionowanySpzretDAO and takes the case Id, so
			// the new row is created already linked to its case.
			var sprzetDAO = KonwersjaModeli.DajZakwestionowanySpzretDAO(idSprawy, sprzet);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.ZakwestionowanySprzetDAO.InsertOnSubmit(sprzetDAO);

				DCHelper.ZapiszZmiany();
			}
			sprzet.Id = sprzetDAO.Id;
		}

		public void UsunZakwestionowanySprzetZeSprawy(int idSprawy, ZakwestionowanySprzet sprzet)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var sprzetDAO = KonwersjaModeli.DajZakwestionowanySpzretDAO(idSprawy, sprzet);

				// Deleted by key through an unmodified attach, without a prior read.
				DCHelper.Kontekst.ZakwestionowanySprzetDAO.Attach(sprzetDAO);
				DCHelper.Kontekst.ZakwestionowanySprzetDAO.DeleteOnSubmit(sprzetDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public void ZmienZakwestinonowanySprzet(int idSprawy, ZakwestionowanySprzet sprzet)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var sprzetDAO = KonwersjaModeli.DajZakwestionowanySpzretDAO(idSprawy, sprzet);

				// Writes every mapped field of the seized equipment row, including the case link
				// from idSprawy.
				DCHelper.Kontekst.ZakwestionowanySprzetDAO.Attach(sprzetDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public ZakwestionowanySprzet[] DajZakwestionowaneSprzetySprawy(int idSprawy)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Load options are set before the precompiled query, as LINQ to SQL requires.
				DCC.Kontekst.LoadOptions = SkompilowaneZapytania.ZakwestionowanySprzetDAOLoadOptions;
				
                return SkompilowaneZapytania.DajZakwestionowanySprzetOIdSprawy(DCC.Kontekst, idSprawy)
					.Select(m => KonwersjaModeli.DajZakwestionowanySprzetDTO(m))
					.ToArray();

			}
		}
		#endregion

		#region ZakwestionowanaRyba

		public void DodajZakwestionowanaRybeDoSprawy(int idSprawy, ZakwestionowanaRyba ryba)
		{
			// Seized fish rows are created already linked to their case through idSprawy, and the
			// Id is copied back after the submit.
			var rybaDAO = KonwersjaModeli.DajZakwestionowanaRybeDAO(idSprawy, ryba);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.ZakwestionowanaRybaDAO.InsertOnSubmit(rybaDAO);

				DCHelper.ZapiszZmiany();
			}
			ryba.Id = rybaDAO.Id;
		}

		public void UsunZakwestionowanaRybeZeSprawy(int idSprawy, ZakwestionowanaRyba ryba)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var rybaDAO = KonwersjaModeli.DajZakwestionowanaRybeDAO(idSprawy, ryba);

				// Deleted by key through an unmodified attach.
				DCHelper.Kontekst.ZakwestionowanaRybaDAO.Attach(rybaDAO);
				DCHelper.Kontekst.ZakwestionowanaRybaDAO.DeleteOnSubmit(rybaDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public void ZmienZakwestinonowanaRybe(int idSprawy, ZakwestionowanaRyba ryba)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var rybaDAO = KonwersjaModeli.DajZakwestionowanaRybeDAO(idSprawy, ryba);

				// Full-row update of the seized fish entry.
				DCHelper.Kontekst.ZakwestionowanaRybaDAO.Attach(rybaDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public ZakwestionowanaRyba[] DajZakwestionowanaRybeSprawy(int idSprawy)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Load options go on before the query, for the same reason as in the other
				// loaders.
				DCC.Kontekst.LoadOptions = SkompilowaneZapytania.ZakwestionowanaRybaDAOLoadOptions;
				return SkompilowaneZapytania.DajZakwestionowanaRybeOIdSprawy(DCC.Kontekst, idSprawy)
					.Select(m => KonwersjaModeli.DajZakwestionowanaRybeDTO(m))
					.ToArray();

			}
		}

		#endregion

		#region SprawaSkrot

		public SprawaSkrot[] DajSprawySkrot()
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Returns the summaries of all cases as produced by the precompiled query, with no
				// extra filtering or conversion.
				return SkompilowaneZapytania.DajSprawySkrot(DCHelper.Kontekst).ToArray();

			}
		}

		public SprawaSkrot[] DajSprawySkrot(FiltrSpraw filtr)
		{
			// The filter's case kind is turned into its database code and stored on the filter
			// before the query, changing the caller's object.
			filtr._BazaRodzajSprawyKod = filtr.RodzajSprawy.DajKod();
			
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				return SkompilowaneZapytania.DajSprawySkrotFiltrQ(DCHelper.Kontekst, filtr).ToArray();

			}
		}

		public SprawaSkrot[] DajSprawySkrotOsoby(int idOsoby)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Summaries of the cases linked to one person.
				return SkompilowaneZapytania.DajSprawySkrotOsoby(DCHelper.Kontekst, idOsoby).ToArray();

			}
		}

		public SprawaSkrot[] DajSprawySkrotBezOsoby()
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Summaries of the cases that have no person attached.
				return SkompilowaneZapytania.DajSprawySkrotBezOsoby(DCHelper.Kontekst).ToArray();

			}
		}

		public SprawaSkrot[] DajSprawySkrotOsobyFiltr(int? idOsoby, FiltrSpraw filtrSpraw)
		{
			// idOsoby is nullable and is passed to the precompiled query as is, after the filter's
			// kind code has been stored on the filter.
			filtrSpraw._BazaRodzajSprawyKod = filtrSpraw.RodzajSprawy.DajKod();

			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				return SkompilowaneZapytania.DajSprawySkrotOsobyFiltrQ(DCHelper.Kontekst, filtrSpraw, idOsoby).ToArray();
			}
		}

		#endregion

		#region SprawaOpis

		public SprawaOpis[] DajSprawyIOpisy()
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Projects only Id and OpisSprawy into SprawaOpis objects, so the other columns of
				// the cases are not loaded.
				return DCC.Kontekst.SprawyDAO
					 .Select(s => new SprawaOpis()
					 {
						 IdSprawy = s.Id,
						 Opis = s.OpisSprawy
					 })
					 .ToArray();
			}
		}

		public void ZmienSpraweIOpis(SprawaOpis sprawaOpis)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			using (var scope = new TransactionScope())
			{
				// First throws when no case has this Id. Otherwise only OpisSprawy is changed on
				// the tracked row, so the submit touches no other column.
				var sprawa = DCC.Kontekst.SprawyDAO.First(s => s.Id == sprawaOpis.IdSprawy);
				sprawa.OpisSprawy = sprawaOpis.Opis;

				DCC.ZapiszZmiany();

				scope.Complete();
			}
		}

		#endregion

		#region Ogolne

		public int DajLiczbeSprawOsoby(int idOsoby)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Count is turned into a SQL COUNT, so the rows are never loaded.
				return DCC.Kontekst.SprawyDAO.Where(s => s.IdOsoby == idOsoby).Count();
			}
		}

		public int DajLiczbeSprawBezOsoby()
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Comparing with null is translated into an IS NULL test, which counts the cases
				// without a person.
				return DCC.Kontekst.SprawyDAO.Where(s => s.IdOsoby == null).Count();
			}
		}

		public bool CzyIstniejeNumerSprawy(string numer, int? idDoPominiecia)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// When a case is being edited, its own row is left out of the check. For example,
				// with idDoPominiecia 7, a number used only by case 7 gives false.
				if(idDoPominiecia != null)
					return DCC.Kontekst.SprawyDAO.Any(s => s.Numer == numer && s.Id != idDoPominiecia);
				return DCC.Kontekst.SprawyDAO.Any(s => s.Numer == numer);
			}
		}

		public Sprawa DajSprawe(int id)
		{
			Sprawa sprawa = null;
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.LoadOptions = SkompilowaneZapytania.SprawaDAOLoadOptions;
                
                // Returns the DAO for the given id from the precompiled query; a null result
                // leaves sprawa null.
                var sprawaDAO = SkompilowaneZapytania.DajSprawePoId(DCHelper.Kontekst, id);

				// The conversion runs only for a found row, so an unknown id makes the method
				// return null instead of converting nothing.
				if (sprawaDAO != null)
				{
					sprawa = KonwersjaModeli.DajSpraweDTO(sprawaDAO);
				}
			}
			return sprawa;
		}

		public void UsunSprawy(int[] idSpraw)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			using (var scope = new TransactionScope())
			{
				// idSpraw.Contains becomes an IN list over the case Ids. An empty array matches
				// nothing, and the submit then has nothing to delete.
				var sprawyDoUsuniecia = DCHelper.Kontekst.SprawyDAO.Where(s => idSpraw.Contains(s.Id));
				DCHelper.Kontekst.SprawyDAO.DeleteAllOnSubmit(sprawyDoUsuniecia);
				// The submit is called on Kontekst itself, and the deletion is made permanent only
				// by Complete on the next line.
				DCHelper.Kontekst.SubmitChanges();
				scope.Complete();
			}
		}

		public int DajLiczbeSpraw(FiltrSpraw filtr)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Returns the filtered case count from the precompiled query.
				return SkompilowaneZapytania.DajLiczbeSprawFiltr(DCC.Kontekst, filtr);
			}
		}

		public Statystyka[] DajLiczbeSprawWgRodzaju(FiltrSpraw filtr)
		{
			Statystyka[] wynik;

			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				wynik = SkompilowaneZapytania.DajLiczbeSprawWgRodzajuFiltr(DCC.Kontekst, filtr).ToArray();
			}

			foreach (var statystyka in wynik)
			{
				// The database returns a raw code in ZrodloGrupy. It is parsed into the case kind
				// and written back over the code, and a code the parser does not recognise becomes
				// the default value of the kind.
				statystyka.ZrodloGrupy = RodzajSprawyParser.Parse((char?)statystyka.ZrodloGrupy).GetValueOrDefault();
			}

			return wynik;
		}

		public Statystyka[] DajLiczbeSprawWgSposobuZalatwienia(FiltrSpraw filtr)
		{
			List<Statystyka> wynik;
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// The per-method counts are collected into a list so the extra row below can be
				// appended.
				wynik = SkompilowaneZapytania.DajLiczbeSprawWgSposobuZalatwieniaFiltr(DCC.Kontekst, filtr).ToList();

				var liczbaBezSposobuZalatwienia = SkompilowaneZapytania.DajLiczbeSprawBezSposobuZalatwieniaFiltr(DCC.Kontekst,
					filtr);
				// An extra "(Nieokreślono)" row with the count of filtered cases that have no
				// settlement method is always appended, even when that count is 0.
				wynik.Add(new Statystyka {Nazwa = "(Nieokreślono)", Ilosc = liczbaBezSposobuZalatwienia});
			}
			return wynik.ToArray();
		}
		public Statystyka[] DajLiczbeSprawWgMiejscaSkierowania(FiltrSpraw filtr)
		{
			List<Statystyka> wynik;
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Same shape as the settlement statistics, using referral places instead.
				wynik = SkompilowaneZapytania.DajLiczbeSprawWgMiejscaSkierowaniaFiltr(DCC.Kontekst, filtr).ToList();

				var liczbaBezMiejscaSkierowania = SkompilowaneZapytania.DajLiczbeSprawBezMiejscaSkierowaniaFiltr(DCC.Kontekst,
					filtr);
				// The last row always holds the cases without a referral place, labelled
				// "(Nieokreślono)".
				wynik.Add(new Statystyka { Nazwa = "(Nieokreślono)", Ilosc = liczbaBezMiejscaSkierowania });
			}
			return wynik.ToArray();
		}

		public Statystyka[] DajLiczbeSprawWgMiejscowosciPopelnieniaCzynu(FiltrSpraw filtr)
		{
			Statystyka[] wynik;

			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				wynik = SkompilowaneZapytania.DajLiczbeSprawWgMiejscowosciPopelnieniaCzynuFiltr(DCC.Kontekst, filtr).ToArray();
			}

			foreach (var statystyka in wynik)
			{
				// A group with no source value in ZrodloGrupy is a case without a town, and its
				// name is replaced with "(Nieokreślono)". The other rows keep the names from the
				// query.
				if (statystyka.ZrodloGrupy == null)
					statystyka.Nazwa = "(Nieokreślono)";
			}

			return wynik;
		}

		public Statystyka[] DajLiczbeSprawWgZbiornikaWodnego(FiltrSpraw filtr)
		{
			Statystyka[] wynik;

			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				wynik = SkompilowaneZapytania.DajLiczbeSprawWgZbiornikaWodnegoFiltr(DCC.Kontekst, filtr).ToArray();
			}

			foreach (var statystyka in wynik)
			{
				// Groups of cases without a water body are relabelled "(Nieokreślono)".
				if (statystyka.ZrodloGrupy == null)
					statystyka.Nazwa = "(Nieokreślono)";
			}

			return wynik;
		}

		public Statystyka[] DajLiczbeSprawWgSpolecznejStrazyRybackiej(FiltrSpraw filtr)
		{
			Statystyka[] wynik;
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				wynik = SkompilowaneZapytania.DajLiczbeSprawWgSpolecznejStrazyRybackiejFiltr(DCC.Kontekst, filtr).ToArray();
			}

			foreach (var statystyka in wynik)
			{
				// Groups without a social fishing guard are relabelled "(Nieokreślono)".
				if (statystyka.ZrodloGrupy == null)
					statystyka.Nazwa = "(Nieokreślono)";
			}
			return wynik;
		}

		public Statystyka[] DajMandatyWgOrganuWystawiajacego(FiltrSpraw filtr)
		{
			Statystyka[] wynik;
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				wynik = SkompilowaneZapytania.DajMandatyWgOrganuWystawiajacego(DCC.Kontekst, filtr).ToArray();
			}
			foreach (var statystyka in wynik)
			{
				// Fines whose group has no issuing authority are labelled VELRIVIK rather than
				// "(Nieokreślono)".
				if (statystyka.ZrodloGrupy == null)
					statystyka.Nazwa = "VELRIVIK";
			}
			return wynik;
		}

		public Statystyka DajLiczbeKwoteMandatow(FiltrSpraw filtr)
		{
			var statystyka = new Statystyka();
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// All the amounts are loaded and then counted and summed in memory.
				decimal[] kwoty = SkompilowaneZapytania.DajKwotyMandatowFiltr(DCC.Kontekst, filtr).ToArray();
				statystyka.Ilosc = kwoty.Length;
				// The sum is set only when there is at least one amount, so with no fines Wartosc
				// keeps the value a new Statystyka starts with. For example, amounts 50 and 100
				// give Ilosc 2 and Wartosc 150.
				if (kwoty.Length > 0)
					statystyka.Wartosc = kwoty.Sum();
			}
			return statystyka;
		}

		public Statystyka DajLiczbeKwoteMandatowVELRIVIK(FiltrSpraw filtr)
		{
			var statystyka = new Statystyka();
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Same counting and summing, limited to the amounts chosen by the VELRIVIK variant
				// of the query.
				decimal[] kwoty = SkompilowaneZapytania.DajKwotyMandatowVELRIVIKFiltr(DCC.Kontekst, filtr).ToArray();
				statystyka.Ilosc = kwoty.Length;
				if (kwoty.Length > 0)
					statystyka.Wartosc = kwoty.Sum();
			}
			return statystyka;
		}

		public int DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(FiltrSpraw filtr)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Counts the cases whose date falls inside the filter's case period but whose
				// fines fall outside the fine period.
				return SkompilowaneZapytania.DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw(DCC.Kontekst, filtr);
			}
		}

		public Statystyka DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(FiltrSpraw filtr)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// The reverse check: fines inside the fine period that belong to cases outside the
				// case period, returned as a single statistic.
				return SkompilowaneZapytania.DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow(DCC.Kontekst, filtr);
			}
		}

		public Statystyka[] DajLiczbeZakwestionowanegoSprzetuWgNazwy(FiltrSpraw filtr)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// Returns the counts of seized equipment grouped by name, as the precompiled query
				// computes them.
				return SkompilowaneZapytania.DajLiczbeZakwestionowanegoSprzetuWgNazwyFiltr(DCC.Kontekst, filtr).ToArray();
			}
		}

		public Statystyka[] DajLiczbeZakwestionowanejRybyWgGatunku(FiltrSpraw filtr)
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// The query's rows are grouped again by Nazwa, and Ilosc, Wartosc and Waga are
				// summed per name, so a species that appears in several rows comes out once. For
				// example, two rows for one species with Ilosc 2 and 3 give a single row with
				// Ilosc 5.
				return SkompilowaneZapytania.DajWartosciZakwestionowanejRybyWgGatunkuFiltr(DCC.Kontekst, filtr)
					.GroupBy(s => s.Nazwa)
					.Select(grupa =>
						new Statystyka()
						{
							Nazwa = grupa.Key,
							Ilosc = grupa.Sum(g => g.Ilosc),
							Wartosc = grupa.Sum(g => g.Wartosc),
							Waga = grupa.Sum(g => g.Waga)
						}
						).ToArray();
			}
		}

		#endregion

		#region Parametr globalny

		public string DajParametrGlobalny(string nazwa)
		{
			string wartosc = null;
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Looks up a parameter by its exact name. An unknown name leaves wartosc null, so
				// null means "not set".
				var paramGlobal = DCHelper.Kontekst.ParametryGlobalneDAO.FirstOrDefault(p => p.Nazwa == nazwa);
				if (paramGlobal != null)
					wartosc = paramGlobal.Wartosc;
			}
			return wartosc;
		}

		public void ZmienDopiszParametrGlobalny(string nazwa, string wartosc)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var paramGlobal = DCHelper.Kontekst.ParametryGlobalneDAO.FirstOrDefault(p => p.Nazwa == nazwa);
				// This is an upsert: an unknown name creates a new row, and an existing one is
				// updated. Both paths share the value assignment and the single submit below.
				if (paramGlobal == null)
				{
					paramGlobal = new ParametryGlobalneDAO() { Nazwa = nazwa };
					DCHelper.Kontekst.ParametryGlobalneDAO.InsertOnSubmit(paramGlobal);
				}

				// Setting the value after InsertOnSubmit still works, because the queued entity is
				// written only when the submit runs.
				paramGlobal.Wartosc = wartosc;

				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunParametrGlobalny(string nazwa)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				var paramGlobal = DCHelper.Kontekst.ParametryGlobalneDAO.FirstOrDefault(p => p.Nazwa == nazwa);
				// Deleting a name that does not exist queues nothing, and the following submit
				// then has no changes to send.
				if (paramGlobal != null)
					DCHelper.Kontekst.ParametryGlobalneDAO.DeleteOnSubmit(paramGlobal);

				DCHelper.ZapiszZmiany();
			}
		}

		#endregion

		#region Uzytkownik

		public Uzytkownik DajUzytkownika(string nazwa, string haslo)
		{
            using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Returns the user only when both the name and the stored Haslo value match the
				// given strings exactly as passed. Otherwise a null DAO goes to the conversion.
				var uzytkownikDAO = DCHelper.Kontekst.UzytkownicyDAO.FirstOrDefault(u => u.Uzytkownik == nazwa && u.Haslo == haslo);
                return KonwersjaModeli.DajUzytkownikaDTO(uzytkownikDAO);
			}
		}

        public Uzytkownik DajUzytkownika(string nazwa)
        {
            using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Looks the user up by name only. With no match, null is passed to the conversion.
				var uzytkownikDAO = DCHelper.Kontekst.UzytkownicyDAO.FirstOrDefault(u => u.Uzytkownik == nazwa);
                return KonwersjaModeli.DajUzytkownikaDTO(uzytkownikDAO);
			}
        }

		public bool CzyIstniejaUzytkownicy()
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Reports whether the user table contains any row.
				return DCHelper.Kontekst.UzytkownicyDAO.Count() > 0;
			}
		}

        public bool CzyIstniejeUzytkownik(string nazwa)
        {
            using (var DCHelper = new DataContextHelper(dataContext, connectionString))
            {
                // Any becomes an EXISTS-style query on the name, so no user row is loaded.
                return DCHelper.Kontekst.UzytkownicyDAO.Any(u => u.Uzytkownik == nazwa);
            }
        }

        public Uzytkownik DodajUzytkownika(Uzytkownik uzytkownik, string haslo)
        {
            // The DAO is built directly rather than through KonwersjaModeli. DataZmianyHasla.Value
            // throws when the model has no password-change date, and it does so before anything
            // reaches the database.
            var uzytkownikDAO = new UzytkownicyDAO()
            {
                Uzytkownik = uzytkownik.Nazwa,
                Haslo = haslo,
                Uprawnienia = uzytkownik.Uprawnienia.DajKod(),
                DataZmianyHasla = uzytkownik.DataZmianyHasla.Value
            };

            using (var DCHelper = new DataContextHelper(dataContext, connectionString))
            using (var scope = new TransactionScope())
			{
				DCHelper.Kontekst.UzytkownicyDAO.InsertOnSubmit(uzytkownikDAO);
                DCHelper.ZapiszZmiany();
                scope.Complete();
			}

            // The returned model comes from the DAO after the submit, so it reflects what was
            // written rather than the object the caller passed in.
            return KonwersjaModeli.DajUzytkownikaDTO(uzytkownikDAO);
        }

		public void UsunUzytkownika(Uzytkownik uzytkownik)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			using (var scope = new TransactionScope())
			{
				// Users are found by name, not by an Id. First throws when the name does not
				// exist, so the scope is never completed.
				var uzytkownikDAO = DCHelper.Kontekst.UzytkownicyDAO.First(u => u.Uzytkownik == uzytkownik.Nazwa);
				DCHelper.Kontekst.UzytkownicyDAO.DeleteOnSubmit(uzytkownikDAO);
				DCHelper.ZapiszZmiany();

				scope.Complete();
			}
		}

		public void ZmienUzytkownikaHaslo(Uzytkownik uzytkownik, string noweHaslo)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			using (var scope = new TransactionScope())
			{
				// Only the password and its change date are updated. DataZmianyHasla.Value
				// requires the model to carry that date.
				var uzytkownikDAO = DCHelper.Kontekst.UzytkownicyDAO.First(u => u.Uzytkownik == uzytkownik.Nazwa);
				uzytkownikDAO.Haslo = noweHaslo;
				uzytkownikDAO.DataZmianyHasla = uzytkownik.DataZmianyHasla.Value;
				DCHelper.ZapiszZmiany();

				scope.Complete();
			}
		}

		public void ZmienUzytkownika(Uzytkownik uzytkownik)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			using (var scope = new TransactionScope())
			{
				// Only the permissions code is updated from the model; the name and password stay
				// as they are.
				var uzytkownikDAO = DCHelper.Kontekst.UzytkownicyDAO.First(u => u.Uzytkownik == uzytkownik.Nazwa);
				uzytkownikDAO.Uprawnienia = uzytkownik.Uprawnienia.DajKod();
				DCHelper.ZapiszZmiany();

				scope.Complete();
			}
		}

		public Uzytkownik[] DajUzytkownikow()
		{
			using (var DCC = new DataContextHelper(dataContext, connectionString))
			{
				// All users, sorted by login name, converted on the client.
				return DCC.Kontekst.UzytkownicyDAO.OrderBy(u => u.Uzytkownik)
					.Select(u => KonwersjaModeli.DajUzytkownikaDTO(u))
					.ToArray();
			}
		}

		#endregion

		#region ZadaniaAutoryzacji

		/// <summary>
		/// Queued insert of an authorization request. Unlike most Dodaj methods, it copies no Id
		/// back to the model.
		/// </summary>
		public void DodajZadanieAutoryzacji(ZadaniaAutoryzacji zadanie)
		{
			var zadanieDAO = KonwersjaModeli.DajZadaniaAutoryzacjiDAO(zadanie);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.ZadaniaAutoryzacjiDAO.InsertOnSubmit(zadanieDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public void ZmienZadanieAutoryzacji(ZadaniaAutoryzacji zadanie)
		{
			var zadanieDAO = KonwersjaModeli.DajZadaniaAutoryzacjiDAO(zadanie);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Full-row update of the request through an attach marked as modified.
				DCHelper.Kontekst.ZadaniaAutoryzacjiDAO.Attach(zadanieDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunZadanieAutoryzacji(ZadaniaAutoryzacji zadanie)
		{
			var zadanieDAO = KonwersjaModeli.DajZadaniaAutoryzacjiDAO(zadanie);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Deletes the request by key through an unmodified attach.
				DCHelper.Kontekst.ZadaniaAutoryzacjiDAO.Attach(zadanieDAO);
				DCHelper.Kontekst.ZadaniaAutoryzacjiDAO.DeleteOnSubmit(zadanieDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public ZadaniaAutoryzacji[] DajZadaniaAutoryzacji(bool tylkoNierozpatrzone)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// With tylkoNierozpatrzone, only requests whose RozpatrzonePozytywnie is still
				// null are kept. The rest of the requests are dropped, and the result is ordered
				// from the oldest DataZadania.
				return DCHelper.Kontekst.ZadaniaAutoryzacjiDAO.Where(s => tylkoNierozpatrzone == false || s.RozpatrzonePozytywnie == null)
					.OrderBy(s => s.DataZadania)
					.Select(s => KonwersjaModeli.DajZadaniaAutoryzacjiDTO(s))
					.ToArray();
			}
		}

		#endregion

		#region SpolecznaEvlaZa

		public void DodajSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa)
		{
			// The conversion method is named DajSpoleczneStrazeRybackieDAO, and the DAO is
			// inserted with its Id copied back after the submit.
			var SpolecznaEvlaZaDAO = KonwersjaModeli.DajSpoleczneStrazeRybackieDAO(spolecznaEvlaZa);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				DCHelper.Kontekst.SpoleczneStrazeRybackieDAO.InsertOnSubmit(SpolecznaEvlaZaDAO);
				DCHelper.ZapiszZmiany();
			}

			spolecznaEvlaZa.Id = SpolecznaEvlaZaDAO.Id;
		}

		public void ZmienSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa)
		{
			var SpolecznaEvlaZaDAO = KonwersjaModeli.DajSpoleczneStrazeRybackieDAO(spolecznaEvlaZa);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Writes every mapped field of the social guard unit to its row.
				DCHelper.Kontekst.SpoleczneStrazeRybackieDAO.Attach(SpolecznaEvlaZaDAO, true);
				DCHelper.ZapiszZmiany();
			}
		}

		public void UsunSpolecznaEvlaZa(SpolecznaEvlaZa spolecznaEvlaZa)
		{
			var SpolecznaEvlaZaDAO = KonwersjaModeli.DajSpoleczneStrazeRybackieDAO(spolecznaEvlaZa);
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Deletes the unit by key through an unmodified attach.
				DCHelper.Kontekst.SpoleczneStrazeRybackieDAO.Attach(SpolecznaEvlaZaDAO);
				DCHelper.Kontekst.SpoleczneStrazeRybackieDAO.DeleteOnSubmit(SpolecznaEvlaZaDAO);
				DCHelper.ZapiszZmiany();
			}
		}

		public SpolecznaEvlaZa[] DajSpoleczneStrazeRybackie(bool tylkoAktywne)
		{
			using (var DCHelper = new DataContextHelper(dataContext, connectionString))
			{
				// Optionally limited to active units, sorted by Nazwa, and converted with
				// DajSpolecznaEvlaZaDTO.
				return DCHelper.Kontekst.SpoleczneStrazeRybackieDAO.Where(g => tylkoAktywne == false || g.CzyAktywny == true)
					.OrderBy(g => g.Nazwa)
					.Select(g => KonwersjaModeli.DajSpolecznaEvlaZaDTO(g))
					.ToArray();
			}
		}

		#endregion
	}
}
