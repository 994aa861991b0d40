/*
 * Holds one snapshot of the application settings that MenedzerUstawien reads from and writes to
 * the configuration file. Each property maps to one appSettings entry, with colours saved as ARGB
 * integers. RozmiarCzcionkiPt is null when no size is configured. Clone lets MenedzerUstawien hand
 * out copies of its cached instance.
 */
using EvlaZa.Widok;
using System;
using System.Drawing;

namespace EvlaZa.Konfiguracja
{
    public class Ustawienia : ICloneable
    {
        public string ConnectionString { get; set; }
        public SposobPrezentacjiSpraw DomyslnySposobPrezentacjiSpraw { get; set; }
        public string DomyslnyUzytkownik { get; set; }
        public bool UzyjKolorowSystemowych { get; set; }
        public Color KolorSiatkiPoziom1 { get; set; }
        public Color KolorSiatkiPoziom1Naprzemienny { get; set; }
        public Color KolorNaglowkowSiatkiPoziom2 { get; set; }
        public Color KolorSiatkiPoziom2 { get; set; }
        public Color KolorSiatkiPoziom2Naprzemienny { get; set; }
        public Color KolorSiatkiPoziom2Zaznaczenie { get; set; }
        public Color KolorSiatkiPoziom2ZaznaczenieTekst { get; set; }
        public float? RozmiarCzcionkiPt { get; set; }
        public bool AutomatycznieOznaczajRobocze { get; set; }

        /// <summary>
        /// Copies every property into a new instance. The members are strings, an enum, Color
        /// structs, bools and a nullable float, none of which can be changed in place, so the copy
        /// shares no mutable state with the original.
        /// </summary>
        public object Clone()
        {
            return new Ustawienia
            {
                ConnectionString = ConnectionString,
                DomyslnySposobPrezentacjiSpraw = DomyslnySposobPrezentacjiSpraw,
                DomyslnyUzytkownik = DomyslnyUzytkownik,
                UzyjKolorowSystemowych = UzyjKolorowSystemowych,
                KolorSiatkiPoziom1 = KolorSiatkiPoziom1,
                KolorSiatkiPoziom1Naprzemienny = KolorSiatkiPoziom1Naprzemienny,
                KolorNaglowkowSiatkiPoziom2 = KolorNaglowkowSiatkiPoziom2,
                KolorSiatkiPoziom2 = KolorSiatkiPoziom2,
                KolorSiatkiPoziom2Naprzemienny = KolorSiatkiPoziom2Naprzemienny,
                KolorSiatkiPoziom2Zaznaczenie = KolorSiatkiPoziom2Zaznaczenie,
                KolorSiatkiPoziom2ZaznaczenieTekst = KolorSiatkiPoziom2ZaznaczenieTekst,
                RozmiarCzcionkiPt = RozmiarCzcionkiPt,
                AutomatycznieOznaczajRobocze = AutomatycznieOznaczajRobocze
            };
        }
    }
}
