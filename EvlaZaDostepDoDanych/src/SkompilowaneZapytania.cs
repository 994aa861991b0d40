/*
 * Holds, as public static fields of one partial class, the load options and query delegates that
 * data-access code shares across every EvlaZaDataContext. Each delegate takes the context as its
 * first argument, sometimes followed by an int or a filter object, and returns a queryable, a
 * single entity, an int or a Statystyka. Because these are plain static fields, they stay null
 * until assigned, and any reassignment is seen by every later caller.
 */
using System;
using System.Data.Linq;
using System.Linq;
using EvlaZa.Model;

namespace EvlaZa.DostepDoDanych
{
    public static partial class SkompilowaneZapytania
    {
        // Statyczne LoadOptions – definiujemy ładowanie powiązanych danych
        public static DataLoadOptions OsobyKontrolowaneLoadOptions;

        /// <summary>
        /// These static fields are assigned by the static constructor (SkompilowaneZapytania.Inicjalizacja.cs).
        /// A DataContext accepts LoadOptions only before it runs its first query, so assign them
        /// right after creating the context.
        /// </summary>
        public static DataLoadOptions SprawaDAOLoadOptions;

        public static DataLoadOptions MandatyDAOLoadOptions;

        public static DataLoadOptions ZakwestionowanySprzetDAOLoadOptions;

        public static DataLoadOptions ZakwestionowanaRybaDAOLoadOptions;

        public static DataLoadOptions MandatIOsobaISprawaDAOLoadOptions;


        // -------------------------------------
        // Skompilowane zapytania
        // -------------------------------------
        public static Func<EvlaZaDataContext, IOrderedQueryable<OsobyKontrolowaneDAO>> DajOsobyKontrolowane;

        /// <summary>
        /// This delegate and the next share one signature, so either compiles at any call site that
        /// expects the other; picking the wrong one changes the rows returned, not the build.
        /// </summary>
        public static Func<EvlaZaDataContext, IQueryable<OsobaKontrolowanaSkrot>> DajOsobyKontrolowaneSkrot;

        public static Func<EvlaZaDataContext, IQueryable<OsobaKontrolowanaSkrot>> DajOsobyKontrolowaneSkrotZeSprawami;

        public static Func<EvlaZaDataContext, IQueryable<SprawaSkrot>> DajSprawySkrot;

        /// <summary>
        /// Takes an int key alongside the context, unlike the parameterless variant after it, so
        /// one delegate serves every key value.
        /// </summary>
        public static Func<EvlaZaDataContext, int, IQueryable<SprawaSkrot>> DajSprawySkrotOsoby;

        public static Func<EvlaZaDataContext, IQueryable<SprawaSkrot>> DajSprawySkrotBezOsoby;

        /// <summary>
        /// Unlike its neighbours, it returns a single SprawyDAO instead of a sequence, so the
        /// caller must handle whatever the delegate yields when no row matches.
        /// </summary>
        public static Func<EvlaZaDataContext, int, SprawyDAO> DajSprawePoId;

        public static Func<EvlaZaDataContext, int, IQueryable<MandatyDAO>> DajMandatyOIdSprawy;

        /// <summary>
        /// This is the only delegate driven by FiltrMandatow; the statistics delegates below all
        /// take FiltrSpraw.
        /// </summary>
        public static Func<EvlaZaDataContext, FiltrMandatow, IQueryable<MandatIOsoba>> DajMandatyWgFiltra;
        
        public static Func<EvlaZaDataContext, int, IQueryable<ZakwestionowanySprzetDAO>> DajZakwestionowanySprzetOIdSprawy;

        public static Func<EvlaZaDataContext, int, IQueryable<ZakwestionowanaRybaDAO>> DajZakwestionowanaRybeOIdSprawy;

        // SKOMPILOWANE ZAPYTANIA APLIKACYJNE
        public static Func<EvlaZaDataContext, FiltrSpraw, int> DajLiczbeSprawFiltr;

        /// <summary>
        /// Every statistics delegate from here down takes the same FiltrSpraw, so one filter object
        /// and one context can drive a whole report by calling them in turn.
        /// </summary>
        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajLiczbeSprawWgRodzajuFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajLiczbeSprawWgSposobuZalatwieniaFiltr;

        /// <summary>
        /// Returns a plain int rather than a queryable, so the caller receives a finished number
        /// instead of a sequence to enumerate.
        /// </summary>
        public static Func<EvlaZaDataContext, FiltrSpraw, int> DajLiczbeSprawBezSposobuZalatwieniaFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajLiczbeSprawWgMiejscaSkierowaniaFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, int> DajLiczbeSprawBezMiejscaSkierowaniaFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajLiczbeSprawWgMiejscowosciPopelnieniaCzynuFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajLiczbeSprawWgZbiornikaWodnegoFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajLiczbeSprawWgSpolecznejStrazyRybackiejFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajMandatyWgOrganuWystawiajacego;

        /// <summary>
        /// Returns the individual decimal amounts rather than a total, so any summing or averaging
        /// happens in the caller.
        /// </summary>
        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<decimal>> DajKwotyMandatowFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<decimal>> DajKwotyMandatowVELRIVIKFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, int> DajLiczbeSprawZMandatamiPozaOkresMandatowAleWOkresSpraw;

        /// <summary>
        /// Returns one Statystyka instead of a sequence, unlike the grouped statistics around it.
        /// </summary>
        public static Func<EvlaZaDataContext, FiltrSpraw, Statystyka> DajLiczbeMandatowZeSprawamiPozaOkresSprawAleWOkresMandatow;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajLiczbeZakwestionowanegoSprzetuWgNazwyFiltr;

        public static Func<EvlaZaDataContext, FiltrSpraw, IQueryable<Statystyka>> DajWartosciZakwestionowanejRybyWgGatunkuFiltr;   
        
    }
}
