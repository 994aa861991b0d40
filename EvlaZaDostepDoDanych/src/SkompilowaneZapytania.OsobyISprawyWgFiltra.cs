/*
 * Runs two raw SQL searches through LINQ to SQL's ExecuteQuery, both driven by one FiltrSpraw: one
 * returns short rows for persons in OsobyKontrolowane who have at least one matching case, the
 * other returns short rows for the matching cases in Sprawy. Each method first turns the four id
 * lists into literal IN lists and the flag into a LIKE pattern, then passes the text, date and
 * type filters as positional {n} parameters. Every optional filter is paired with a switch inside
 * the SQL, either a text compared with "" or a 0/1 value, so a blank filter drops out while the
 * query text stays the same. Both methods apply the same case filters, but against different table
 * aliases and with different parameter numbers.
 */
namespace EvlaZa.DostepDoDanych
{
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Linq;
    using EvlaZa.Model;

    public static partial class SkompilowaneZapytania
    {
        /// <summary>
        /// ExecuteQuery fills OsobaKontrolowanaSkrot by matching result column names to its
        /// members, so the aliases in the SELECT, such as MiejscowoscZamieszkania and
        /// SeriaINumerDokumentuToz, must keep their spelling.
        /// </summary>
        public static IEnumerable<OsobaKontrolowanaSkrot> DajOsobyKontrolowaneSkrotFiltrSprawQ(EvlaZaDataContext baza,
                                                                                               FiltrSpraw filtr)
        {
            // Builds a literal SQL list from each element's ToString, for example { 3, 7 } gives
            // "(3,7)". A null or empty list gives "(0)", which keeps "IN (0)" valid SQL; the
            // switch {16} is then 0, so the clause is true without looking at the list.
            var mp = "(" + (filtr.MiejscaSkierowaniaPlus != null && filtr.MiejscaSkierowaniaPlus.Length > 0 ? string.Join(",", filtr.MiejscaSkierowaniaPlus.Select((m) => m.ToString()).ToArray()) : "0") + ")";
            // Same construction for the exclusion list, used under NOT EXISTS with switch {17}: a
            // case is dropped if any of its SprawaSkierowania rows holds one of these ids.
            var mm = "(" + (filtr.MiejscaSkierowaniaMinus != null && filtr.MiejscaSkierowaniaMinus.Length > 0 ? string.Join(",", filtr.MiejscaSkierowaniaMinus.Select((m) => m.ToString()).ToArray()) : "0") + ")";
            // Used with switch {18}: when the list is non-empty, a case passes only if at least
            // one of its SprawaZalatwienia rows holds an id from the list.
            var zp = "(" + (filtr.SposobyZalatwieniaPlus != null && filtr.SposobyZalatwieniaPlus.Length > 0 ? string.Join(",", filtr.SposobyZalatwieniaPlus.Select((m) => m.ToString()).ToArray()) : "0") + ")";
            // Used under NOT EXISTS with switch {19}: a case is dropped if any of its
            // SprawaZalatwienia rows holds an id from this list.
            var zm = "(" + (filtr.SposobyZalatwieniaMinus != null && filtr.SposobyZalatwieniaMinus.Length > 0 ? string.Join(",", filtr.SposobyZalatwieniaMinus.Select((m) => m.ToString()).ToArray()) : "0") + ")";
            // Gives {20}. Null or empty becomes "", which the SQL treats as no flag filter. "RW"
            // becomes "%", which matches any case whose Flaga is not NULL. Any other value, for
            // example "A", becomes "%A%" and matches a Flaga that contains it.
            var flagaSpraw = string.IsNullOrEmpty(filtr.FlagaSpraw) ?
                            "" :
                            (filtr.FlagaSpraw == "RW" ? "%" : "%" + filtr.FlagaSpraw + "%");

            // MiejscowoscZamieszkania comes from the AdrZamMiejscowosc place (t5) and falls back
            // to the AdrMelMiejscowosc place (t2). The constant "test" column of each derived
            // table is non-NULL only when its LEFT JOIN found a row. The person filter {0}-{3}
            // matches a name prefix of either place. All case filters sit in one EXISTS that is
            // correlated through [t12].[IdOsoby], so a person is returned only when a single case
            // passes every filter at once. Two different cases that each pass some filters are not
            // enough. Date bounds are inclusive on both ends.
            var query = @"SELECT [t0].[Id], [t0].[Nazwisko], [t0].[Imie], [t0].[PESEL], [t0].[ImionaRodzicow], [t0].[NazwiskoRodowe], 
    (CASE 
        WHEN [t5].[test] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t5].[Nazwa])
        WHEN [t2].[test] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t2].[Nazwa])
        ELSE NULL
     END) AS [MiejscowoscZamieszkania], [t0].[SeriaNumerDokumentuToz] AS [SeriaINumerDokumentuToz], 
    (CASE 
        WHEN [t9].[test] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t9].[Nazwa])
        ELSE NULL
     END) AS [RodzajDokumentuToz]
FROM [dbo].[OsobyKontrolowane] AS [t0]
LEFT OUTER JOIN (
    SELECT 1 AS [test], [t1].[Id], [t1].[Nazwa]
    FROM [dbo].[Miejscowosci] AS [t1]
    ) AS [t2] ON [t2].[Id] = [t0].[AdrMelMiejscowosc]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t3] ON [t3].[Id] = [t0].[AdrMelPoczta]
LEFT OUTER JOIN (
    SELECT 1 AS [test], [t4].[Id], [t4].[Nazwa]
    FROM [dbo].[Miejscowosci] AS [t4]
    ) AS [t5] ON [t5].[Id] = [t0].[AdrZamMiejscowosc]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t6] ON [t6].[Id] = [t0].[AdrZamPoczta]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t7] ON [t7].[Id] = [t0].[MiejsceUrodzenia]
LEFT OUTER JOIN (
    SELECT 1 AS [test], [t8].[Id], [t8].[Nazwa]
    FROM [dbo].[RodzajeDokumentowTozsamosci] AS [t8]
    ) AS [t9] ON [t9].[Id] = [t0].[IdDokumentuToz]
LEFT OUTER JOIN [dbo].[RodzajeDokumentowTozsamosci] AS [t10] ON [t10].[Id] = [t0].[IdDokumentuToz2]
WHERE (EXISTS(
    SELECT NULL AS [EMPTY]
    FROM [dbo].[Sprawy] AS [t11]
    WHERE [t11].[IdOsoby] = [t0].[Id]
    )) 
    AND 
		(({0} = {1}) 
			OR (([t2].[test] IS NOT NULL) AND ([t2].[Nazwa] LIKE {2} ESCAPE '~')) 
			OR (([t5].[test] IS NOT NULL) AND ([t5].[Nazwa] LIKE {3} ESCAPE '~'))) 
	AND (EXISTS(
		SELECT NULL AS [EMPTY]
		FROM [dbo].[Sprawy] AS [t12]
		LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t13] ON [t13].[Id] = [t12].[IdMiejscowosci]
		LEFT OUTER JOIN [dbo].[ZbiornikiWodne] AS [t14] ON [t14].[Id] = [t12].[IdZbiornika]
		LEFT OUTER JOIN [dbo].[SpoleczneStrazeRybackie] AS [t15] ON [t15].[Id] = [t12].[IdSpolecznejStrazyRybackiej]
		WHERE (
			({4} = {5}) OR (([t12].[IdMiejscowosci] IS NOT NULL) AND ([t13].[Nazwa] LIKE {6} ESCAPE '~'))) 
		AND (({7} = {8}) OR (([t12].[IdZbiornika] IS NOT NULL) AND ([t14].[Nazwa] LIKE {9} ESCAPE '~'))) 
		AND (({24} = {25}) OR (([t12].[IdSpolecznejStrazyRybackiej] IS NOT NULL) AND ([t15].[Nazwa] LIKE {26} ESCAPE '~'))) 
		AND ((NOT ({10} = 1)) OR (([t12].[Data] IS NOT NULL) AND (([t12].[Data]) >= ({11})))) 
		AND ((NOT ({12} = 1)) OR (([t12].[Data] IS NOT NULL) AND (([t12].[Data]) <= ({13})))) 
		AND ((NOT ({14} = 1)) OR (UNICODE([t12].[Rodzaj]) = UNICODE({15}))) 
		AND ([t12].[IdOsoby] = [t0].[Id])
		AND ({16} = 0 OR EXISTS(SELECT * FROM SprawaSkierowania SS
							WHERE	SS.IdSprawy = [t12].Id
								AND	SS.IdSkierowania IN " + mp + @"))
		AND ({17} = 0 OR NOT EXISTS(SELECT * FROM SprawaSkierowania SS
									WHERE	SS.IdSprawy = [t12].Id
										AND	SS.IdSkierowania IN " + mm + @"))
		AND ({18} = 0 OR EXISTS(SELECT * FROM SprawaZalatwienia SZ
								WHERE	SZ.IdSprawy = [t12].Id
									AND	SZ.IdZalatwienia IN " + zp + @"))
		AND ({19} = 0 OR NOT EXISTS(SELECT * FROM SprawaZalatwienia SZ
									WHERE	SZ.IdSprawy = [t12].Id
										AND	SZ.IdZalatwienia IN " + zm + @"))
        AND ({20} IS NULL OR {20} = '' OR [t12].Flaga LIKE {20})
        AND (({21} = {22}) OR ([t12].InniSwiadkowie LIKE {23} ESCAPE '~') OR EXISTS(SELECT * FROM SprawaStraznicy
                                                                                        INNER JOIN Straznicy
                                                                                        ON  SprawaStraznicy.IdStraznika = Straznicy.Id
                                                                                        WHERE SprawaStraznicy.IdSprawy = [t12].Id
                                                                                            AND ((Straznicy.Nazwisko + ' ' + Straznicy.Imie) LIKE {23} ESCAPE '~')))
    ))";

            // Arguments are positional and must line up with the {n} numbers in the SQL. {24}-{26}
            // come last even though they appear earlier in the text, and {20} is used three times.
            // MiejscowoscOsoby, Miejscowosc, ZbiornikWodny, Swiadek and SpolecznaEvlaZa must
            // not be null, because Replace is called on each. Each text filter is passed raw and
            // then compared with "" in the SQL, so an empty string switches that filter off.
            // Escaping doubles "~" before prefixing "%" with "~". In the reverse order, the added
            // "~" would be doubled again. For example, "50%" becomes the prefix pattern "50~%%".
            // Place and water body match by prefix; witness and unit match by substring. When a
            // date or case type is absent, DateTime.Now or 'x' only fills the slot, since its 0
            // switch stops the comparison.
            return baza.ExecuteQuery<OsobaKontrolowanaSkrot>(query,
                                                             filtr.MiejscowoscOsoby,
                                                             "",
                                                             filtr.MiejscowoscOsoby.Replace("~", "~~").Replace("%", "~%") + "%",
                                                             filtr.MiejscowoscOsoby.Replace("~", "~~").Replace("%", "~%") + "%",
                                                             filtr.Miejscowosc,
                                                             "",
                                                             filtr.Miejscowosc.Replace("~", "~~").Replace("%", "~%") + "%",
                                                             filtr.ZbiornikWodny,
                                                             "",
                                                             filtr.ZbiornikWodny.Replace("~", "~~").Replace("%", "~%") + "%",
                                                             filtr.DataSprawyOd.HasValue ? 1 : 0,
                                                             filtr.DataSprawyOd ?? DateTime.Now,
                                                             filtr.DataSprawyDo.HasValue ? 1 : 0,
                                                             filtr.DataSprawyDo ?? DateTime.Now,
                                                             filtr._BazaRodzajSprawyKod.HasValue ? 1 : 0,
                                                             filtr._BazaRodzajSprawyKod ?? 'x',
                                                             (filtr.MiejscaSkierowaniaPlus != null && filtr.MiejscaSkierowaniaPlus.Length > 0) ? 1 : 0,
                                                             (filtr.MiejscaSkierowaniaMinus != null && filtr.MiejscaSkierowaniaMinus.Length > 0) ? 1 : 0,
                                                             (filtr.SposobyZalatwieniaPlus != null && filtr.SposobyZalatwieniaPlus.Length > 0) ? 1 : 0,
                                                             (filtr.SposobyZalatwieniaMinus != null && filtr.SposobyZalatwieniaMinus.Length > 0) ? 1 : 0,
                                                             flagaSpraw,
                                                             filtr.Swiadek,
                                                             "",
                                                             "%" + filtr.Swiadek.Replace("~", "~~").Replace("%", "~%") + "%",
                                                             filtr.SpolecznaEvlaZa,
                                                             "",
                                                             "%" + filtr.SpolecznaEvlaZa.Replace("~", "~~").Replace("%", "~%") + "%");
        }

        /// <summary>
        /// Returns one SprawaSkrot per Sprawy row that passes the filter. The person, place, water
        /// body and unit names come through LEFT JOINs, so a case without them still appears with
        /// NULL in those columns whenever the matching filter is off. ExecuteQuery maps the result
        /// columns to SprawaSkrot members by name.
        /// </summary>
        public static IEnumerable<SprawaSkrot> DajSprawySkrotFiltrQ(EvlaZaDataContext baza,
                                                                    FiltrSpraw filtr)
        {
            // Built as in the person search, "(0)" when a list is null or empty. Here the list
            // switches are {19} to {22}, because {16} to {18} are taken by the case-type labels.
            var mp = "(" + (filtr.MiejscaSkierowaniaPlus != null && filtr.MiejscaSkierowaniaPlus.Length > 0 ? string.Join(",", filtr.MiejscaSkierowaniaPlus.Select((m) => m.ToString()).ToArray()) : "0") + ")";
            var mm = "(" + (filtr.MiejscaSkierowaniaMinus != null && filtr.MiejscaSkierowaniaMinus.Length > 0 ? string.Join(",", filtr.MiejscaSkierowaniaMinus.Select((m) => m.ToString()).ToArray()) : "0") + ")";
            var zp = "(" + (filtr.SposobyZalatwieniaPlus != null && filtr.SposobyZalatwieniaPlus.Length > 0 ? string.Join(",", filtr.SposobyZalatwieniaPlus.Select((m) => m.ToString()).ToArray()) : "0") + ")";
            var zm = "(" + (filtr.SposobyZalatwieniaMinus != null && filtr.SposobyZalatwieniaMinus.Length > 0 ? string.Join(",", filtr.SposobyZalatwieniaMinus.Select((m) => m.ToString()).ToArray()) : "0") + ")";

            // Follows the same rule as the person search: "" switches the filter off, "RW" becomes
            // "%", and any other value is wrapped in "%". The result is passed as {23} and is used
            // three times in the SQL.
            var flagaSpraw = string.IsNullOrEmpty(filtr.FlagaSpraw) ? 
                            "" :
                            (filtr.FlagaSpraw == "RW" ? "%" : "%" + filtr.FlagaSpraw + "%");

            // RodzajSprawy is labelled by comparing Rodzaj with {16} using a plain equality, while
            // the type filter {14}/{15} compares UNICODE values, which are the code points of the
            // first characters, so letter case always matters there. The person-place filter
            // requires the case to have IdOsoby and then matches a prefix of the t2 or t3 place
            // name. The witness filter {24}-{26} passes if InniSwiadkowie contains the text or if
            // any linked Straznicy row, read as "Nazwisko Imie" with one space, contains it. For
            // example, "ab" becomes the pattern "%ab%".
            var query = @"SELECT [t0].[Id], [t0].[Numer], [t0].[Data], 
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
     END) AS [PESELOsoby], [t0].[IdOsoby],
    [t0].[Flaga],
    (CASE 
        WHEN [t0].[IdSpolecznejStrazyRybackiej] IS NOT NULL THEN CONVERT(NVarChar(MAX),[t6].[Nazwa])
        ELSE NULL
     END) AS [SpolecznaEvlaZa]
FROM [dbo].[Sprawy] AS [t0]
LEFT OUTER JOIN [dbo].[OsobyKontrolowane] AS [t1] ON [t1].[Id] = [t0].[IdOsoby]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t2] ON [t2].[Id] = [t1].[AdrMelMiejscowosc]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t3] ON [t3].[Id] = [t1].[AdrZamMiejscowosc]
LEFT OUTER JOIN [dbo].[Miejscowosci] AS [t4] ON [t4].[Id] = [t0].[IdMiejscowosci]
LEFT OUTER JOIN [dbo].[ZbiornikiWodne] AS [t5] ON [t5].[Id] = [t0].[IdZbiornika]
LEFT OUTER JOIN [dbo].[SpoleczneStrazeRybackie] AS [t6] ON [t6].[Id] = [t0].[IdSpolecznejStrazyRybackiej]
WHERE 
	(({0} = {1}) OR (([t0].[IdOsoby] IS NOT NULL) 
		AND ((([t1].[AdrMelMiejscowosc] IS NOT NULL) AND ([t2].[Nazwa] LIKE {2} ESCAPE '~')) 
		OR (([t1].[AdrZamMiejscowosc] IS NOT NULL) AND ([t3].[Nazwa] LIKE {3} ESCAPE '~'))))) 
	AND (({4} = {5}) OR (([t0].[IdMiejscowosci] IS NOT NULL) AND ([t4].[Nazwa] LIKE {6} ESCAPE '~'))) 
	AND (({7} = {8}) OR (([t0].[IdZbiornika] IS NOT NULL) AND ([t5].[Nazwa] LIKE {9} ESCAPE '~'))) 
	AND (({27} = {28}) OR (([t0].[IdSpolecznejStrazyRybackiej] IS NOT NULL) AND ([t6].[Nazwa] LIKE {29} ESCAPE '~'))) 
	AND ((NOT ({10} = 1)) OR (([t0].[Data] IS NOT NULL) AND (([t0].[Data]) >= ({11})))) 
	AND ((NOT ({12} = 1)) OR (([t0].[Data] IS NOT NULL) AND (([t0].[Data]) <= ({13})))) 
	AND ((NOT ({14} = 1)) OR (UNICODE([t0].[Rodzaj]) = UNICODE({15})))
    AND ({19} = 0 OR EXISTS(SELECT * FROM SprawaSkierowania SS
							WHERE	SS.IdSprawy = [t0].Id
								AND	SS.IdSkierowania IN " + mp + @"))
	AND ({20} = 0 OR NOT EXISTS(SELECT * FROM SprawaSkierowania SS
								WHERE	SS.IdSprawy = [t0].Id
									AND	SS.IdSkierowania IN " + mm + @"))
	AND ({21} = 0 OR EXISTS(SELECT * FROM SprawaZalatwienia SZ
							WHERE	SZ.IdSprawy = [t0].Id
								AND	SZ.IdZalatwienia IN " + zp + @"))
	AND ({22} = 0 OR NOT EXISTS(SELECT * FROM SprawaZalatwienia SZ
								WHERE	SZ.IdSprawy = [t0].Id
									AND	SZ.IdZalatwienia IN " + zm + @"))
    AND ({23} IS NULL OR {23} = '' OR [t0].Flaga LIKE {23})
    AND (({24} = {25}) OR ([t0].InniSwiadkowie LIKE {26} ESCAPE '~') OR EXISTS(SELECT * FROM SprawaStraznicy
                                                                                INNER JOIN Straznicy
                                                                                ON  SprawaStraznicy.IdStraznika = Straznicy.Id
                                                                                WHERE SprawaStraznicy.IdSprawy = [t0].Id
                                                                                    AND ((Straznicy.Nazwisko + ' ' + Straznicy.Imie) LIKE {26} ESCAPE '~')))";

            // Parameters follow the scheme of the person search, with one change: {16} to {18}
            // insert the case-type code of RodzajSprawy.Karna and the two labels. A case whose
            // Rodzaj equals that code is labelled "Karna", and every other non-NULL Rodzaj becomes
            // "Wykroczenie". This moves the list switches to {19}-{22}, the flag to {23}, the
            // witness to {24}-{26} and the unit filter SpolecznaEvlaZa to {27}-{29}, which is
            // passed last. As in the person search, the text fields must not be null, because
            // Replace is called on each.
            return baza.ExecuteQuery<SprawaSkrot>( query,
                                                    filtr.MiejscowoscOsoby,
                                                    "",
                                                    filtr.MiejscowoscOsoby.Replace("~", "~~").Replace("%", "~%") + "%",
                                                    filtr.MiejscowoscOsoby.Replace("~", "~~").Replace("%", "~%") + "%",
                                                    filtr.Miejscowosc,
                                                    "",
                                                    filtr.Miejscowosc.Replace("~", "~~").Replace("%", "~%") + "%",
                                                    filtr.ZbiornikWodny,
                                                    "",
                                                    filtr.ZbiornikWodny.Replace("~", "~~").Replace("%", "~%") + "%",
                                                    filtr.DataSprawyOd.HasValue ? 1 : 0,
                                                    filtr.DataSprawyOd ?? DateTime.Now,
                                                    filtr.DataSprawyDo.HasValue ? 1 : 0,
                                                    filtr.DataSprawyDo ?? DateTime.Now,
                                                    filtr._BazaRodzajSprawyKod.HasValue ? 1 : 0,
                                                    filtr._BazaRodzajSprawyKod ?? 'x',
                                                    ModelRozszerzenia.DajKod(RodzajSprawy.Karna).Value,
                                                    "Karna",
                                                    "Wykroczenie",
                                                    (filtr.MiejscaSkierowaniaPlus != null && filtr.MiejscaSkierowaniaPlus.Length > 0) ? 1 : 0,
                                                    (filtr.MiejscaSkierowaniaMinus != null && filtr.MiejscaSkierowaniaMinus.Length > 0) ? 1 : 0,
                                                    (filtr.SposobyZalatwieniaPlus != null && filtr.SposobyZalatwieniaPlus.Length > 0) ? 1 : 0,
                                                    (filtr.SposobyZalatwieniaMinus != null && filtr.SposobyZalatwieniaMinus.Length > 0) ? 1 : 0,
                                                    flagaSpraw,
                                                    filtr.Swiadek,
                                                    "",
                                                    "%" + filtr.Swiadek.Replace("~", "~~").Replace("%", "~%") + "%",
                                                    filtr.SpolecznaEvlaZa,
                                                    "",
                                                    "%" + filtr.SpolecznaEvlaZa.Replace("~", "~~").Replace("%", "~%") + "%");
        }
    }
}
