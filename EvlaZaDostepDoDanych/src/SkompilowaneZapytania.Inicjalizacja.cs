/*
 * Holds the shared, precompiled LINQ to SQL queries and their eager-load settings, all built once
 * in the static constructor. Projection lambdas for the short person and case rows are stored in
 * static fields and spliced into a query by WstawianieWyrazen before compiling. Statistics queries
 * are written over an already filtered case sequence, and KompilujDlaSpraw joins each one to the
 * shared filter SprawyWgFiltra. All static field initializers run before the static constructor
 * body, so the projection and filter fields are already set when the constructor reads them.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using EvlaZa.Model;

namespace EvlaZa.DostepDoDanych
{
    public static partial class SkompilowaneZapytania
    {
        // Wiersz skrócony osoby: kolumny jak w DajOsobyKontrolowaneSkrotFiltrSprawQ (miejscowość
        // zamieszkania ma pierwszeństwo przed miejscowością zameldowania).
        private static readonly Expression<Func<OsobyKontrolowaneDAO, OsobaKontrolowanaSkrot>> SkrotOsoby = o => new OsobaKontrolowanaSkrot
        {
            Id = o.Id,
            Nazwisko = o.Nazwisko,
            Imie = o.Imie,
            PESEL = o.PESEL,
            ImionaRodzicow = o.ImionaRodzicow,
            NazwiskoRodowe = o.NazwiskoRodowe,
            MiejscowoscZamieszkania = o.AdrZamMiejscowoscDAO != null ? o.AdrZamMiejscowoscDAO.Nazwa : o.AdrMelMiejscowoscDAO.Nazwa,
            SeriaINumerDokumentuToz = o.SeriaNumerDokumentuToz,
            RodzajDokumentuToz = o.RodzajeDokumentowTozsamosciDAO.Nazwa
        };

        // Wiersz skrócony sprawy: kolumny jak w DajSprawySkrotFiltrQ.
        private static readonly Expression<Func<SprawyDAO, SprawaSkrot>> SkrotSprawy = s => new SprawaSkrot
        {
            Id = s.Id,
            Numer = s.Numer,
            Data = s.Data,
            RodzajSprawy = s.Rodzaj == null ? null : (s.Rodzaj == RodzajSprawy.Karna.DajKod() ? "Karna" : "Wykroczenie"),
            Miejscowosc = s.MiejscowosciDAO.Nazwa,
            ZbiornikWodny = s.ZbiornikiDAO.Nazwa,
            NazwiskoOsoby = s.OsobyKontrolowaneDAO.Nazwisko,
            ImieOsoby = s.OsobyKontrolowaneDAO.Imie,
            PESELOsoby = s.OsobyKontrolowaneDAO.PESEL,
            IdOsoby = s.IdOsoby,
            Flaga = s.Flaga,
            SpolecznaEvlaZa = s.SpoleczneStrazeRybackieDAO.Nazwa
        };

        // Sprawy statystyk: data sprawy w okresie filtra i Społeczna Straż Rybacka zawierająca
        // tekst filtra (pusty tekst = bez ograniczenia), jak w zapytaniach T-SQL.
        private static readonly Expression<Func<EvlaZaDataContext, FiltrSpraw, IQueryable<SprawyDAO>>> SprawyWgFiltra = (db, f) => db.SprawyDAO.Where(s =>
            (f.DataSprawyOd == null || s.Data >= f.DataSprawyOd)
            && (f.DataSprawyDo == null || s.Data <= f.DataSprawyDo)
            && (f.SpolecznaEvlaZa == "" || s.SpoleczneStrazeRybackieDAO.Nazwa.Contains(f.SpolecznaEvlaZa)));

        /// <summary>
        /// Runs once, before the class is first used. If a query fails to compile here, the failure
        /// surfaces as a type initialization error on every later access to the class.
        /// </summary>
        static SkompilowaneZapytania()
        {
            OsobyKontrolowaneLoadOptions = new DataLoadOptions();
            // The person is read without deferred loading, so every reference it needs must be
            // listed up front.
            LadujOsobe(OsobyKontrolowaneLoadOptions);

            SprawaDAOLoadOptions = new DataLoadOptions();
            // A loaded case brings its lookup rows and join-table rows. The second-level entries
            // below load the lookup row behind each join row in the same round trip.
            SprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.MiejscowosciDAO);
            SprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.ZbiornikiDAO);
            SprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.OsobyKontrolowaneDAO);
            SprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.SpoleczneStrazeRybackieDAO);
            SprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.SprawaSkierowaniaDAO);
            SprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.SprawaZalatwieniaDAO);
            SprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.SprawaStraznicyDAO);
            SprawaDAOLoadOptions.LoadWith<SprawaSkierowaniaDAO>(s => s.MiejscaSkierowanDAO);
            SprawaDAOLoadOptions.LoadWith<SprawaZalatwieniaDAO>(s => s.SposobyZalatwieniaDAO);
            SprawaDAOLoadOptions.LoadWith<SprawaStraznicyDAO>(s => s.StraznicyDAO);
            // The case's person was added above, so this also pulls the person's places and
            // document types through the case.
            LadujOsobe(SprawaDAOLoadOptions);

            // Mandate options are kept separate from the case options, so a mandate query does not
            // fetch the whole case graph.
            MandatyDAOLoadOptions = new DataLoadOptions();
            MandatyDAOLoadOptions.LoadWith<MandatyDAO>(m => m.OrganWydajacyDAO);
            MandatyDAOLoadOptions.LoadWith<MandatyDAO>(m => m.StraznicyDAO);

            ZakwestionowanySprzetDAOLoadOptions = new DataLoadOptions();
            ZakwestionowanySprzetDAOLoadOptions.LoadWith<ZakwestionowanySprzetDAO>(z => z.SprzetKlusowniczyDAO);

            ZakwestionowanaRybaDAOLoadOptions = new DataLoadOptions();
            ZakwestionowanaRybaDAOLoadOptions.LoadWith<ZakwestionowanaRybaDAO>(z => z.GatunkiRybDAO);

            // Follows mandate, then case, then person, then the person's lookups. This matches
            // MandatIOsoba, which exposes both the mandate and the person of its case.
            MandatIOsobaISprawaDAOLoadOptions = new DataLoadOptions();
            MandatIOsobaISprawaDAOLoadOptions.LoadWith<MandatyDAO>(m => m.OrganWydajacyDAO);
            MandatIOsobaISprawaDAOLoadOptions.LoadWith<MandatyDAO>(m => m.StraznicyDAO);
            MandatIOsobaISprawaDAOLoadOptions.LoadWith<MandatyDAO>(m => m.SprawyDAO);
            MandatIOsobaISprawaDAOLoadOptions.LoadWith<SprawyDAO>(s => s.OsobyKontrolowaneDAO);
            LadujOsobe(MandatIOsobaISprawaDAOLoadOptions);

            // Compiled directly because no stored projection is referenced. Rows are sorted by
            // surname, then by first name.
            DajOsobyKontrolowane = CompiledQuery.Compile((EvlaZaDataContext db) => db.OsobyKontrolowaneDAO.OrderBy(o => o.Nazwisko).ThenBy(o => o.Imie));
            // Goes through Kompiluj because Select refers to the static SkrotOsoby field, which
            // must be replaced by the lambda itself before translation.
            DajOsobyKontrolowaneSkrot = Kompiluj(db => db.OsobyKontrolowaneDAO.Select(SkrotOsoby));
            // Any() keeps only people who have at least one case.
            DajOsobyKontrolowaneSkrotZeSprawami = Kompiluj(db => db.OsobyKontrolowaneDAO.Where(o => o.SprawyDAO.Any()).Select(SkrotOsoby));
            DajSprawySkrot = Kompiluj(db => db.SprawyDAO.Select(SkrotSprawy));
            // The int parameter is compared with the case's person id.
            DajSprawySkrotOsoby = Kompiluj((db, idOsoby) => db.SprawyDAO.Where(s => s.IdOsoby == idOsoby).Select(SkrotSprawy));
            // Picks cases with no person attached, by testing the person id against null.
            DajSprawySkrotBezOsoby = Kompiluj(db => db.SprawyDAO.Where(s => s.IdOsoby == null).Select(SkrotSprawy));
            // Returns null when no case has the given id.
            DajSprawePoId = CompiledQuery.Compile((EvlaZaDataContext db, int id) => db.SprawyDAO.FirstOrDefault(s => s.Id == id));
            DajMandatyOIdSprawy = CompiledQuery.Compile((EvlaZaDataContext db, int idSprawy) => db.MandatyDAO.Where(m => m.IdSprawy == idSprawy));
            DajZakwestionowanySprzetOIdSprawy = CompiledQuery.Compile((EvlaZaDataContext db, int idSprawy) => db.ZakwestionowanySprzetDAO.Where(z => z.IdSprawy == idSprawy));
            DajZakwestionowanaRybeOIdSprawy = CompiledQuery.Compile((EvlaZaDataContext db, int idSprawy) => db.ZakwestionowanaRybaDAO.Where(z => z.IdSprawy == idSprawy));

            // Puste pole filtra nie ogranicza; IdPodmiotu to organ wystawiający mandat.
            DajMandatyWgFiltra = CompiledQuery.Compile((EvlaZaDataContext db, FiltrMandatow f) => db.MandatyDAO
                .Where(m => (f.DataWystawieniaOd == null || m.DataWystawienia >= f.DataWystawieniaOd)
                    && (f.DataWystawieniaDo == null || m.DataWystawienia <= f.DataWystawieniaDo)
                    && (f.IdPodmiotu == null || m.IdOrganuWystawiajacego == f.IdPodmiotu)
                    && (f._BazaRodzajMandatuKod == null || m.Rodzaj == f._BazaRodzajMandatuKod))
                .Select(m => new MandatIOsoba { Mandat = m, Osoba = m.SprawyDAO.OsobyKontrolowaneDAO }));

            // Statystyki. ZrodloGrupy niesie klucz grupy (kod rodzaju, Id); null = brak.
            DajLiczbeSprawFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.Count());
            // One row per stored case-type code. Cases without a code form their own group, whose
            // ZrodloGrupy is null.
            DajLiczbeSprawWgRodzajuFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.GroupBy(s => s.Rodzaj)
                .Select(g => new Statystyka { ZrodloGrupy = g.Key, Ilosc = g.Count() }));
            // Counts join rows, not cases. A case with two settlement methods adds one to each of
            // both groups, so the totals can exceed the case count. Cases with no method are
            // counted by the next query.
            DajLiczbeSprawWgSposobuZalatwieniaFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.SelectMany(s => s.SprawaZalatwieniaDAO)
                .GroupBy(z => new { z.IdZalatwienia, z.SposobyZalatwieniaDAO.Nazwa })
                .Select(g => new Statystyka { ZrodloGrupy = g.Key.IdZalatwienia, Nazwa = g.Key.Nazwa, Ilosc = g.Count() }));
            DajLiczbeSprawBezSposobuZalatwieniaFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.Count(s => !s.SprawaZalatwieniaDAO.Any()));
            DajLiczbeSprawWgMiejscaSkierowaniaFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.SelectMany(s => s.SprawaSkierowaniaDAO)
                .GroupBy(z => new { z.IdSkierowania, z.MiejscaSkierowanDAO.Nazwa })
                .Select(g => new Statystyka { ZrodloGrupy = g.Key.IdSkierowania, Nazwa = g.Key.Nazwa, Ilosc = g.Count() }));
            // The counterpart of the skierowanie grouping: counts filtered cases that have no
            // skierowanie rows at all.
            DajLiczbeSprawBezMiejscaSkierowaniaFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.Count(s => !s.SprawaSkierowaniaDAO.Any()));
            // Grouping on the id and the name together lets the name come back in the same query
            // without a second lookup.
            DajLiczbeSprawWgMiejscowosciPopelnieniaCzynuFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.GroupBy(s => new { s.IdMiejscowosci, s.MiejscowosciDAO.Nazwa })
                .Select(g => new Statystyka { ZrodloGrupy = g.Key.IdMiejscowosci, Nazwa = g.Key.Nazwa, Ilosc = g.Count() }));
            DajLiczbeSprawWgZbiornikaWodnegoFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.GroupBy(s => new { s.IdZbiornika, s.ZbiornikiDAO.Nazwa })
                .Select(g => new Statystyka { ZrodloGrupy = g.Key.IdZbiornika, Nazwa = g.Key.Nazwa, Ilosc = g.Count() }));
            DajLiczbeSprawWgSpolecznejStrazyRybackiejFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.GroupBy(s => new { s.IdSpolecznejStrazyRybackiej, s.SpoleczneStrazeRybackieDAO.Nazwa })
                .Select(g => new Statystyka { ZrodloGrupy = g.Key.IdSpolecznejStrazyRybackiej, Nazwa = g.Key.Nazwa, Ilosc = g.Count() }));
            // Per issuing authority, Ilosc is the number of mandates and Wartosc is the sum of
            // their Kwota values.
            DajMandatyWgOrganuWystawiajacego = KompilujDlaSpraw((sprawy, f) => sprawy.SelectMany(s => s.MandatyDAO)
                .GroupBy(m => new { m.IdOrganuWystawiajacego, m.OrganWydajacyDAO.Nazwa })
                .Select(g => new Statystyka { ZrodloGrupy = g.Key.IdOrganuWystawiajacego, Nazwa = g.Key.Nazwa, Ilosc = g.Count(), Wartosc = g.Sum(m => m.Kwota) }));
            // Returns only the individual amounts; the caller does any summing.
            DajKwotyMandatowFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.SelectMany(s => s.MandatyDAO).Select(m => m.Kwota));
            // Same as above, but limited to mandates whose CzyMandatVELRIVIK flag is set.
            DajKwotyMandatowVELRIVIKFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.SelectMany(s => s.MandatyDAO).Where(m => m.CzyMandatVELRIVIK).Select(m => m.Kwota));
            // Counts cases dated inside the filter range that have a mandate issued outside it.
            // Example: range day 10 to day 20, case on day 12, mandate on day 25, so the case is
            // counted. When both bounds are null the condition is always false and the result is
            // 0.
            DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw = KompilujDlaSpraw((sprawy, f) => sprawy.Count(s => s.MandatyDAO.Any(m =>
                (f.DataSprawyOd != null && m.DataWystawienia < f.DataSprawyOd) || (f.DataSprawyDo != null && m.DataWystawienia > f.DataSprawyDo))));
            // The reverse view: mandates issued inside the range whose case is dated outside it.
            // It starts from mandates, so it repeats the filter conditions itself instead of using
            // KompilujDlaSpraw. GroupBy on a constant puts all rows in one group, giving count and
            // sum in one query. FirstOrDefault yields null when no mandate matches.
            DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow = CompiledQuery.Compile((EvlaZaDataContext db, FiltrSpraw f) => db.MandatyDAO
                .Where(m => (f.DataSprawyOd == null || m.DataWystawienia >= f.DataSprawyOd)
                    && (f.DataSprawyDo == null || m.DataWystawienia <= f.DataSprawyDo)
                    && ((f.DataSprawyOd != null && m.SprawyDAO.Data < f.DataSprawyOd) || (f.DataSprawyDo != null && m.SprawyDAO.Data > f.DataSprawyDo))
                    && (f.SpolecznaEvlaZa == "" || m.SprawyDAO.SpoleczneStrazeRybackieDAO.Nazwa.Contains(f.SpolecznaEvlaZa)))
                .GroupBy(m => true)
                .Select(g => new Statystyka { Ilosc = g.Count(), Wartosc = g.Sum(m => m.Kwota) })
                .FirstOrDefault());
            // Sums each row's Ilosc instead of counting rows, so one row with a quantity of 3 adds
            // 3 to its name.
            DajLiczbeZakwestionowanegoSprzetuWgNazwyFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.SelectMany(s => s.ZakwestionowanySprzetDAO)
                .GroupBy(z => z.SprzetKlusowniczyDAO.Nazwa)
                .Select(g => new Statystyka { Nazwa = g.Key, Ilosc = g.Sum(z => z.Ilosc) }));
            // No grouping: one Statystyka per seized-fish row. Null quantity, weight and value
            // become 0, so the caller's aggregation never meets nulls.
            DajWartosciZakwestionowanejRybyWgGatunkuFiltr = KompilujDlaSpraw((sprawy, f) => sprawy.SelectMany(s => s.ZakwestionowanaRybaDAO)
                .Select(z => new Statystyka { Nazwa = z.GatunkiRybDAO.Nazwa, Ilosc = z.Ilosc ?? 0, Waga = z.Waga ?? 0, Wartosc = z.Wartosc ?? 0 }));
        }

        /// <summary>
        /// Osoba czytana jest bez śledzenia obiektów (bez ładowania odroczonego), więc ładujemy
        /// z nią każde powiązanie czytane przez KonwersjaModeli.
        /// </summary>
        private static void LadujOsobe(DataLoadOptions opcje)
        {
            // Both document-type references, and all five place references, must be listed, since
            // any reference left out stays empty.
            opcje.LoadWith<OsobyKontrolowaneDAO>(o => o.AdrMelMiejscowoscDAO);
            opcje.LoadWith<OsobyKontrolowaneDAO>(o => o.AdrMelPocztaDAO);
            opcje.LoadWith<OsobyKontrolowaneDAO>(o => o.AdrZamMiejscowoscDAO);
            opcje.LoadWith<OsobyKontrolowaneDAO>(o => o.AdrZamPocztaDAO);
            opcje.LoadWith<OsobyKontrolowaneDAO>(o => o.MiejsceUrodzeniaDAO);
            opcje.LoadWith<OsobyKontrolowaneDAO>(o => o.RodzajeDokumentowTozsamosciDAO);
            opcje.LoadWith<OsobyKontrolowaneDAO>(o => o.RodzajeDokumentowTozsamosci2DAO);
        }

        /// <summary>
        /// Kompiluje zapytanie, wstawiając do niego wyrażenia SkrotOsoby / SkrotSprawy.
        /// </summary>
        private static Func<EvlaZaDataContext, T> Kompiluj<T>(Expression<Func<EvlaZaDataContext, T>> zapytanie)
        {
            // Visit keeps the root lambda's type, so casting back to the typed expression holds.
            // Only inner member nodes are replaced.
            return CompiledQuery.Compile((Expression<Func<EvlaZaDataContext, T>>)new WstawianieWyrazen().Visit(zapytanie));
        }

        private static Func<EvlaZaDataContext, int, T> Kompiluj<T>(Expression<Func<EvlaZaDataContext, int, T>> zapytanie)
        {
            // The same as the overload above, for queries that take one int parameter.
            return CompiledQuery.Compile((Expression<Func<EvlaZaDataContext, int, T>>)new WstawianieWyrazen().Visit(zapytanie));
        }

        /// <summary>
        /// LINQ to SQL nie tłumaczy odwołania do pola statycznego z wyrażeniem lambda (wylicza je
        /// dopiero przy wykonaniu), więc w jego miejsce wstawiamy samo wyrażenie.
        /// </summary>
        private class WstawianieWyrazen : ExpressionVisitor
        {
            /// <summary>
            /// Only static fields holding a lambda are replaced; every other member access is
            /// visited normally.
            /// </summary>
            protected override Expression VisitMember(MemberExpression node)
            {
                var pole = node.Member as FieldInfo;
                // A null target expression marks a static member. The type test admits the
                // Expression<Func<…>> fields such as SkrotOsoby and SkrotSprawy.
                if (node.Expression == null && pole != null && typeof(LambdaExpression).IsAssignableFrom(pole.FieldType))
                {
                    // Reads the field's current value, so the field must already be initialized.
                    // Quote wraps it the way a lambda argument to a Queryable method appears in an
                    // expression tree.
                    return Expression.Quote((LambdaExpression)pole.GetValue(null));
                }
                return base.VisitMember(node);
            }
        }

        /// <summary>
        /// Kompiluje zapytanie statystyki nad sprawami z SprawyWgFiltra (LINQ to SQL rozwija
        /// wywołanie wyrażenia lambda w jedno zapytanie).
        /// </summary>
        private static Func<EvlaZaDataContext, FiltrSpraw, T> KompilujDlaSpraw<T>(Expression<Func<IQueryable<SprawyDAO>, FiltrSpraw, T>> zapytanie)
        {
            // The new lambda reuses SprawyWgFiltra's own db and filter parameters, so its body
            // stays bound to them.
            var parametry = SprawyWgFiltra.Parameters;
            // The statistics lambda receives the filtered case query as its first argument and the
            // same filter as its second. For example, (sprawy, f) => sprawy.Count() becomes (db,
            // f) => invoke of that lambda with db.SprawyDAO.Where(…) and f.
            return CompiledQuery.Compile(Expression.Lambda<Func<EvlaZaDataContext, FiltrSpraw, T>>(Expression.Invoke(zapytanie, SprawyWgFiltra.Body, parametry[1]), parametry));
        }
    }
}
