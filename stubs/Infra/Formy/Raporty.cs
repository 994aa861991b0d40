// Stands in for the report helpers of Infra.Formy, the maker's library Infra (not to be had
// here): columns laid out in a report field, and a preview that shows a report as text, its
// visible field texts and one line per record with the columns' values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Report;

namespace Infra.Formy
{
    /// <summary>The columns shown in place of a report field, in one section of the report.</summary>
    public class MenedzerKolumnRaportu
    {
        private static readonly ConditionalWeakTable<Field, List<MenedzerKolumnRaportu>> wPolach
            = new ConditionalWeakTable<Field, List<MenedzerKolumnRaportu>>();

        public MenedzerKolumnRaportu(C1Report raport, SectionTypeEnum sekcja, Field pole)
        {
            Sekcja = sekcja;
            Kolumny = new List<KolumnaRaportu>();
            wPolach.GetOrCreateValue(pole).Add(this);
        }

        public SectionTypeEnum Sekcja { get; private set; }
        public List<KolumnaRaportu> Kolumny { get; private set; }

        public void DodajKolumne(KolumnaRaportu kolumna)
        {
            Kolumny.Add(kolumna);
        }

        internal static List<MenedzerKolumnRaportu> DajMenedzery(Field pole)
        {
            List<MenedzerKolumnRaportu> menedzery;
            return wPolach.TryGetValue(pole, out menedzery) ? menedzery : new List<MenedzerKolumnRaportu>();
        }

        /// <summary>
        /// The columns side by side; the further lines of a multi-line value start under its first.
        /// </summary>
        internal string DajWiersz(object rekord)
        {
            string wiersz = "";
            foreach (KolumnaRaportu kolumna in Kolumny)
            {
                wiersz += wiersz.Length > 0 ? " " : "";
                string wciecie = "\n" + new string(' ', wiersz.Length - wiersz.LastIndexOf('\n') - 1);
                wiersz += kolumna.DajTekstWKolumnie(rekord).Replace("\r\n", "\n").Replace("\n", wciecie);
            }
            return wiersz.TrimEnd();
        }
    }

    public class StylKolumny
    {
        /// <summary>Width in characters of the text preview (0: as wide as the text).</summary>
        public double Width { get; set; }
    }

    public abstract class KolumnaRaportu
    {
        protected KolumnaRaportu(string nazwa)
        {
            Nazwa = nazwa;
            StylKolumny = new StylKolumny();
            Czcionka = Control.DefaultFont;
            PokazLinie = true;
        }

        public string Nazwa { get; private set; }
        public double MarginesGora { get; set; }
        public double MarginesLewo { get; set; }
        public double MarginesPrawo { get; set; }
        public double MarginesDol { get; set; }
        public bool PokazLinie { get; set; }
        public FieldAlignEnum Wyrownanie { get; set; }
        public StylKolumny StylKolumny { get; private set; }
        public Font Czcionka { get; set; }

        /// <summary>The column's text for a record (null for a header).</summary>
        public abstract string DajTekst(object rekord);

        internal string DajTekstWKolumnie(object rekord)
        {
            string tekst = DajTekst(rekord) ?? "";
            int szerokosc = (int)StylKolumny.Width;
            return Wyrownanie == FieldAlignEnum.LeftTop ? tekst.PadRight(szerokosc) : tekst.PadLeft(szerokosc);
        }
    }

    /// <summary>A column that shows a constant text, such as a header.</summary>
    public class KolumnaStala : KolumnaRaportu
    {
        private readonly string tekst;

        public KolumnaStala(string nazwa, string tekst) : base(nazwa)
        {
            this.tekst = tekst;
        }

        public override string DajTekst(object rekord)
        {
            return tekst;
        }
    }

    /// <summary>A column that shows the value of the record's property named by pole.</summary>
    public class KolumnaWyliczana : KolumnaRaportu
    {
        public KolumnaWyliczana(string nazwa, string pole) : base(nazwa)
        {
            Pole = pole;
        }

        public string Pole { get; private set; }

        public override string DajTekst(object rekord)
        {
            PropertyDescriptor wlasciwosc = rekord == null ? null : TypeDescriptor.GetProperties(rekord)[Pole];
            return wlasciwosc == null ? null : Convert.ToString(wlasciwosc.GetValue(rekord));
        }
    }

    public class SkalowanieRaportow
    {
        /// <summary>Nothing to do: the text preview has no page width.</summary>
        public void DostusujSzerokoscDoStrony(C1Report raport)
        {
        }
    }

    /// <summary>Shows its report as text in a read-only box.</summary>
    public class C1PrintPreviewForm : Form
    {
        private readonly TextBox txtPodglad = new TextBox();
        private C1Report raport;

        public C1PrintPreviewForm()
        {
            txtPodglad.Multiline = true;
            txtPodglad.ReadOnly = true;
            txtPodglad.ScrollBars = ScrollBars.Both;
            txtPodglad.WordWrap = false;
            txtPodglad.Dock = DockStyle.Fill;
            txtPodglad.Font = new Font(FontFamily.GenericMonospace, 9F);
            Controls.Add(txtPodglad);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtPodglad.Select(0, 0);
        }

        public C1Report Raport
        {
            get { return raport; }
            set
            {
                raport = value;
                txtPodglad.Text = Opisz(value).Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }

        /// <summary>
        /// The report's visible fields in order: a subreport as its own text, a field with columns
        /// as its lines (one per record in the detail section), any other field as its text.
        /// </summary>
        private static string Opisz(C1Report raport)
        {
            raport.Render();
            StringBuilder tekst = new StringBuilder();
            foreach (Field pole in raport.Fields.Where(p => p.Visible))
            {
                List<MenedzerKolumnRaportu> menedzery = MenedzerKolumnRaportu.DajMenedzery(pole);
                if (pole.CzyPodraport)
                {
                    tekst.AppendLine().Append(Opisz(pole.Subreport));
                }
                foreach (MenedzerKolumnRaportu menedzer in menedzery)
                {
                    IEnumerable<object> rekordy = menedzer.Sekcja == SectionTypeEnum.Detail
                        ? raport.DataSource.Rekordy.Cast<object>() : new object[] { null };
                    foreach (object rekord in rekordy)
                    {
                        tekst.AppendLine(menedzer.DajWiersz(rekord));
                    }
                }
                if (!pole.CzyPodraport && menedzery.Count == 0 && pole.Text.Length > 0)
                {
                    tekst.AppendLine(pole.Text);
                }
            }
            return tekst.ToString();
        }
    }
}
