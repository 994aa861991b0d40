/*
 * Runs one hand-written SQL query that returns case summaries (SprawaSkrot) matching a FiltrSpraw
 * and, optionally, one person, with joins to person, town, reservoir and social-guard tables. Each
 * filter in the WHERE clause is switched off by a paired value: either a flag that is 0 or a text
 * compared with "". A small disposable helper either borrows a caller's data context or creates
 * and later disposes its own.
 */
using EvlaZa.Model;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
namespace EvlaZa.DostepDoDanych
{
    public static partial class SkompilowaneZapytania
    {
        /// <summary>
        /// ExecuteQuery turns each {n} placeholder into a parameter taken by position from the
        /// object array, so the array order must match the numbers in the SQL. MiejscowoscOsoby,
        /// Miejscowosc, ZbiornikWodny, Swiadek and SpolecznaEvlaZa must not be null, because
        /// Replace is called on each of them.
        /// </summary>
        public static IEnumerable<SprawaSkrot> DajSprawySkrotOsobyFiltrQ(EvlaZaDataContext baza, FiltrSpraw filtr, int? idOsoby)
        {
            // The ID lists are joined straight into the SQL text rather than passed as parameters,
            // because an IN list cannot take an array parameter. An empty or null list becomes
            // "(0)" so the SQL still parses; its flag ({19} to {22}) is then 0, which skips that
            // EXISTS test. For example, [3,7] becomes "(3,7)".
            string miejsceSkierowaniaPlus = "(" + (filtr.MiejscaSkierowaniaPlus != null && filtr.MiejscaSkierowaniaPlus.Length != 0 ? string.Join(",", filtr.MiejscaSkierowaniaPlus.Select(m => m.ToString()).ToArray()) : "0") + ")";
            string miejsceSkierowaniaMinus = "(" + (filtr.MiejscaSkierowaniaMinus != null && filtr.MiejscaSkierowaniaMinus.Length != 0 ? string.Join(",", filtr.MiejscaSkierowaniaMinus.Select(m => m.ToString()).ToArray()) : "0") + ")";
            string sposobZakonczeniaPlus = "(" + (filtr.SposobyZalatwieniaPlus != null && filtr.SposobyZalatwieniaPlus.Length != 0 ? string.Join(",", filtr.SposobyZalatwieniaPlus.Select(m => m.ToString()).ToArray()) : "0") + ")";
            string sposobZakonczeniaMinus = "(" + (filtr.SposobyZalatwieniaMinus != null && filtr.SposobyZalatwieniaMinus.Length != 0 ? string.Join(",", filtr.SposobyZalatwieniaMinus.Select(m => m.ToString()).ToArray()) : "0") + ")";
            // An empty flag gives "", which makes the {25} clause true for every row. "RW" gives
            // "%", which matches any non-null Flaga. Any other value becomes a contains-match, so
            // "A" gives "%A%".
            string flagaSpraw = String.IsNullOrEmpty(filtr.FlagaSpraw) ? "" : (filtr.FlagaSpraw == "RW" ? "%" : "%" + filtr.FlagaSpraw + "%");
            // Text filters escape "~" as "~~" and "%" as "~%" to match ESCAPE '~', so "50%" turns
            // into "50~%%". Town and reservoir names use a prefix match, while witness and
            // social-guard names use a contains match. The witness text matches InniSwiadkowie or
            // any linked guard's "Nazwisko Imie". When a date or case kind is absent, DateTime.Now
            // or 'x' fills the slot, but its flag is 0, so that value is never compared.
            return baza.ExecuteQuery<SprawaSkrot>(@"SELECT [t0].[Id], [t0].[Numer], [t0].[Data], 
    (CASE 
        WHEN [t0].[Rodzaj] IS NOT NULL THEN 
            (CASE 
                WHEN [t0].[Rodzaj] = {16} THEN {17}
                ELSE {18}
             END)
        ELSE NULL
     END) AS [RodzajSprawy], 
    (CASE 
        WHEN [t0].[IdMiejscowosci] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t4].[Nazwa])
        ELSE NULL
     END) AS [Miejscowosc], 
    (CASE 
        WHEN [t0].[IdZbiornika] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t5].[Nazwa])
        ELSE NULL
     END) AS [ZbiornikWodny], 
    (CASE 
        WHEN [t0].[IdOsoby] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t1].[Nazwisko])
        ELSE NULL
     END) AS [NazwiskoOsoby], 
    (CASE 
        WHEN [t0].[IdOsoby] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t1].[Imie])
        ELSE NULL
     END) AS [ImieOsoby], 
    (CASE 
        WHEN [t0].[IdOsoby] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t1].[PESEL])
        ELSE NULL
     END) AS [PESELOsoby], [t0].[IdOsoby], [t0].[Flaga]
FROM [dbo].[Sprawy] AS [t0]
LEFT OUTER JOIN [dbo].[OsobyKontrolowane] AS [t1] ON [t1].[Id] = [t0].[IdOsoby]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t2] ON [t2].[Id] = [t1].[AdrMelMiejscowosc]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t3] ON [t3].[Id] = [t1].[AdrZamMiejscowosc]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t4] ON [t4].[Id] = [t0].[IdMiejscowosci]
LEFT OUTER JOIN [dbo].[ZbiornikiWodne] AS [t5] ON [t5].[Id] = [t0].[IdZbiornika]
LEFT OUTER JOIN [dbo].[SpoleczneStrazeRybackie] AS [t6] ON [t6].[Id] = [t0].[IdSpolecznejStrazyRybackiej]
WHERE 
    ({23} = 0 OR [t0].IdOsoby = {24})
    AND (({0} = {1}) OR (([t0].[IdOsoby] IS NOT NULL) 
		AND ((([t1].[AdrMelMiejscowosc] IS NOT NULL) AND ([t2].[Nazwa] LIKE {2} ESCAPE '~')) 
		OR (([t1].[AdrZamMiejscowosc] IS NOT NULL) AND ([t3].[Nazwa] LIKE {3} ESCAPE '~'))))) 
	AND (({4} = {5}) OR (([t0].[IdMiejscowosci] IS NOT NULL) AND ([t4].[Nazwa] LIKE {6} ESCAPE '~'))) 
	AND (({7} = {8}) OR (([t0].[IdZbiornika] IS NOT NULL) AND ([t5].[Nazwa] LIKE {9} ESCAPE '~'))) 
	AND (({29} = {30}) OR (([t0].[IdSpolecznejStrazyRybackiej] IS NOT NULL) AND ([t6].[Nazwa] LIKE {31} ESCAPE '~'))) 
	AND ((NOT ({10} = 1)) OR (([t0].[Data] IS NOT NULL) AND (([t0].[Data]) >= ({11})))) 
	AND ((NOT ({12} = 1)) OR (([t0].[Data] IS NOT NULL) AND (([t0].[Data]) <= ({13})))) 
	AND ((NOT ({14} = 1)) OR (UNICODE([t0].[Rodzaj]) = UNICODE({15})))
    AND ({19} = 0 OR EXISTS(SELECT * FROM SprawaSkierowania SS
							WHERE	SS.IdSprawy = [t0].Id
								AND	SS.IdSkierowania IN " +
                                                                                     miejsceSkierowaniaPlus + @"))
	AND ({20} = 0 OR NOT EXISTS(SELECT * FROM SprawaSkierowania SS
								WHERE	SS.IdSprawy = [t0].Id
									AND	SS.IdSkierowania IN " +
                                                                                     miejsceSkierowaniaMinus + @"))
	AND ({21} = 0 OR EXISTS(SELECT * FROM SprawaZalatwienia SZ
							WHERE	SZ.IdSprawy = [t0].Id
								AND	SZ.IdZalatwienia IN " +
                                                                                     sposobZakonczeniaPlus + @"))
	AND ({22} = 0 OR NOT EXISTS(SELECT * FROM SprawaZalatwienia SZ
								WHERE	SZ.IdSprawy = [t0].Id
									AND	SZ.IdZalatwienia IN " +
                                                                                     sposobZakonczeniaMinus + @"))
    AND ({25} IS NULL OR {25} = '' OR [t0].Flaga LIKE {25})
    AND (({26} = {27}) OR ([t0].InniSwiadkowie LIKE {28} ESCAPE '~') OR EXISTS(SELECT * FROM SprawaStraznicy
                                                                                INNER JOIN Straznicy
                                                                                ON  SprawaStraznicy.IdStraznika = Straznicy.Id
                                                                                WHERE SprawaStraznicy.IdSprawy = [t0].Id
                                                                                    AND ((Straznicy.Nazwisko + ' ' + Straznicy.Imie) LIKE {28} ESCAPE '~')))",
                new object[]
                                    {
                                        filtr.MiejscowoscOsoby, "", filtr.MiejscowoscOsoby.Replace("~", "~~").Replace("%", "~%")+"%", filtr.MiejscowoscOsoby.Replace("~", "~~").Replace("%", "~%")+"%",
                                        filtr.Miejscowosc, "", filtr.Miejscowosc.Replace("~", "~~").Replace("%", "~%")+"%",
                                        filtr.ZbiornikWodny, "", filtr.ZbiornikWodny.Replace("~", "~~").Replace("%", "~%")+"%",
                                        filtr.DataSprawyOd.HasValue ? 1 : 0, filtr.DataSprawyOd ?? DateTime.Now,
                                        filtr.DataSprawyDo.HasValue ? 1 : 0, filtr.DataSprawyDo ?? DateTime.Now,
                                        filtr._BazaRodzajSprawyKod.HasValue ? 1 : 0, filtr._BazaRodzajSprawyKod ?? 'x',
                                        RodzajSprawy.Karna.DajKod().Value, "Karna", "Wykroczenie",
                                        filtr.MiejscaSkierowaniaPlus != null && filtr.MiejscaSkierowaniaPlus.Length != 0 ? 1 : 0,
                                        filtr.MiejscaSkierowaniaMinus != null && filtr.MiejscaSkierowaniaMinus.Length != 0 ? 1 : 0,
                                        filtr.SposobyZalatwieniaPlus != null && filtr.SposobyZalatwieniaPlus.Length != 0 ? 1 : 0,
                                        filtr.SposobyZalatwieniaMinus != null && filtr.SposobyZalatwieniaMinus.Length != 0 ? 1 : 0,
                                        idOsoby.HasValue ? 1 : 0,
                                        idOsoby ?? 0,
                                        flagaSpraw,
                                        filtr.Swiadek, "", "%"+filtr.Swiadek.Replace("~", "~~").Replace("%", "~%")+"%",
                                        filtr.SpolecznaEvlaZa, "", "%"+filtr.SpolecznaEvlaZa.Replace("~", "~~").Replace("%", "~%")+"%"
                                    });
        }
    }
    /// <summary>
    /// Klasa pomocnicza zmniejszajaca los operatora odpowiedzialnog za zarzadzanie kontekstem
    /// </summary>
    internal class DataContextHelper : IDisposable
    {
        /// <summary>
        /// True only when this helper created the context itself; Dispose uses it to decide whether
        /// to dispose the context.
        /// </summary>
        private bool kontekstAdHoc = false;
        /// <summary>
        /// Set to null by Dispose, so the helper must not be used after disposal.
        /// </summary>
        public EvlaZaDataContext Kontekst = null;
        /// <summary>
        /// Leaves object tracking on for a context the helper creates, so ZapiszZmiany can save
        /// changes.
        /// </summary>
        public DataContextHelper(EvlaZaDataContext kontekst, string connectionString)
            : this(kontekst, connectionString, false)
        {
        }
        /// <summary>
        /// A non-null kontekst is borrowed and left as the caller configured it. The tracking
        /// switch only applies to a context created here from connectionString.
        /// </summary>
        public DataContextHelper(EvlaZaDataContext kontekst, string connectionString, bool wylaczSledzenieGdyKontekstAdHoc)
        {
            this.Kontekst = kontekst;
            // Null means the caller has no context to share, so the helper must create and own
            // one.
            if (this.Kontekst == null)
            {
                this.Kontekst = new EvlaZaDataContext(connectionString);
                if (wylaczSledzenieGdyKontekstAdHoc)
                {
                    // Without object tracking, LINQ to SQL cannot submit changes, so a context set
                    // up this way is for reading only.
                    this.Kontekst.ObjectTrackingEnabled = false;
                }
                // Records ownership, so that Dispose later releases this newly created context.
                this.kontekstAdHoc = true;
            }
            else
            {
                // A borrowed context stays owned by the caller and is not disposed here.
                this.kontekstAdHoc = false;
            }
        }
        public void ZapiszZmiany()
        {
            // On a borrowed context this submits every pending change the caller's context tracks,
            // not only changes made through this helper.
            this.Kontekst.SubmitChanges();
        }
        public void Dispose()
        {
            // Only a context created by this helper is disposed; a borrowed one stays open for its
            // owner.
            if (this.kontekstAdHoc)
            {
                this.Kontekst.Dispose();
            }
            // Drops the reference in both cases, so any later ZapiszZmiany fails at once instead
            // of reaching a released or foreign context.
            this.Kontekst = null;
        }
    }
}
