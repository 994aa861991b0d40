// Stands in for the controls of Infra.Formy, the maker's library Infra (not to be had here):
// text box, combo, date box, grids, sort choice, binding list and the form extender, on top of
// Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;

namespace Infra.Formy
{
    /// <summary>A text box that knows its field name and whether it must be filled in.</summary>
    public class InfraTextBox : TextBox, ISupportInitialize
    {
        public InfraTextBox()
        {
            ErrorInfo = new ErrorInfo();
        }

        /// <summary>Shown with the field name when a required field is empty.</summary>
        public string _ErrorText { get; set; }
        public string _NazwaPola { get; set; }
        public bool _PoleWymagane { get; set; }
        /// <summary>When set, the first letter becomes a capital on leaving the field.</summary>
        public bool _PowiekszajPierwszaLitere { get; set; }

        // Designer settings of the original box: kept, not used.
        public string EditMask { get; set; }
        public ErrorInfo ErrorInfo { get; private set; }
        public string NullText { get; set; }

        public object Value
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnLeave(EventArgs e)
        {
            if (_PowiekszajPierwszaLitere && Text.Length > 0)
            {
                Text = char.ToUpper(Text[0]) + Text.Substring(1);
            }
            base.OnLeave(e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A drop-down list that can be made read-only.</summary>
    public class InfraC1Combo : ComboBox
    {
        public InfraC1Combo()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }
    }

    public class InfraFlexGrid : C1FlexGrid
    {
        /// <summary>Kept, not used.</summary>
        public string OriginalFilter { get; set; }
    }

    /// <summary>
    /// The grid of level-1 rows; the level-2 rows of its current row are shown in
    /// GridSzczegolow, a second grid that the window places.
    /// </summary>
    public class C1FlexDataTree : C1FlexGrid
    {
        private C1FlexDataTree gridSzczegolow;

        public C1FlexDataTree()
        {
            RowColChange += (s, e) => PokazSzczegoly();
        }

        /// <summary>The level-2 rows of a level-1 row's object; null: no level 2.</summary>
        public Func<object, IList> DaneSzczegolowe { get; set; }

        public C1FlexDataTree GridSzczegolow
        {
            get { return gridSzczegolow ?? (gridSzczegolow = new C1FlexDataTree()); }
        }

        /// <summary>Binding leaves no current row, so a click on any row raises RowColChange.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = value;
                Row = -1;
            }
        }

        private void PokazSzczegoly()
        {
            object wiersz = Row < 0 ? null : Rows[Row].DataSource;
            GridSzczegolow.DataSource = DaneSzczegolowe == null || wiersz == null ? null : DaneSzczegolowe(wiersz);
        }
    }

    /// <summary>A date box that may be empty (its check box cleared).</summary>
    public class InfraDateEdit : DateTimePicker
    {
        public InfraDateEdit()
        {
            ShowCheckBox = true;
            Format = DateTimePickerFormat.Short;
        }

        public bool ValueIsDbNull
        {
            get { return !Checked; }
            set { Checked = !value; }
        }

        public new DateTime Value
        {
            get { return base.Value; }
            set { base.Value = value; Checked = true; }
        }
    }

    /// <summary>An item of WyborSortowania: Nazwa holds an id, Opis is shown.</summary>
    public class KolumnaSortowania
    {
        public KolumnaSortowania(string nazwa, string opis)
        {
            Nazwa = nazwa;
            Opis = opis;
        }

        public string Nazwa { get; private set; }
        public string Opis { get; private set; }
        public SortOrder KierunekSortowania { get; set; }

        public override string ToString()
        {
            return (KierunekSortowania == SortOrder.Ascending ? "+ " : KierunekSortowania == SortOrder.Descending ? "- " : "   ") + Opis;
        }
    }

    /// <summary>
    /// A list of items, each with a direction that a click cycles through none, ascending (+) and
    /// descending (-); the check box above switches the choice on.
    /// </summary>
    public class WyborSortowania : UserControl
    {
        private readonly CheckBox chkAktywny = new CheckBox();
        private readonly ListBox lstKolumny = new ListBox();

        public WyborSortowania()
        {
            Kolumny = new BindingList<KolumnaSortowania>();
            chkAktywny.Dock = DockStyle.Top;
            lstKolumny.Dock = DockStyle.Fill;
            lstKolumny.IntegralHeight = false;
            lstKolumny.DataSource = Kolumny;
            lstKolumny.Click += (s, e) => ZmienKierunek(lstKolumny.SelectedIndex);
            Controls.Add(lstKolumny);
            Controls.Add(chkAktywny);
        }

        public BindingList<KolumnaSortowania> Kolumny { get; private set; }

        public bool SortZlozonyAktywny
        {
            get { return chkAktywny.Checked; }
            set { chkAktywny.Checked = value; }
        }

        public override string Text
        {
            get { return chkAktywny.Text; }
            set { chkAktywny.Text = value; }
        }

        private void ZmienKierunek(int indeks)
        {
            if (indeks >= 0)
            {
                KolumnaSortowania kolumna = Kolumny[indeks];
                kolumna.KierunekSortowania = kolumna.KierunekSortowania == SortOrder.None ? SortOrder.Ascending
                    : kolumna.KierunekSortowania == SortOrder.Ascending ? SortOrder.Descending : SortOrder.None;
                Kolumny.ResetItem(indeks);
            }
        }
    }

    /// <summary>A list of objects that a BindingSource can show and edit.</summary>
    public class ObjectBindingList<T> : BindingList<T>
    {
        public ObjectBindingList(IEnumerable<T> obiekty) : base(new List<T>(obiekty))
        {
        }
    }

    public static class InfraFormExtender
    {
        /// <summary>
        /// Makes the buttons named btnOK and btnAnuluj the form's accept and cancel buttons
        /// where the form has none; the cancel button closes the form with Cancel.
        /// </summary>
        public static void ExtendButtons(Form forma)
        {
            foreach (Control kontrolka in Kontrolki(forma))
            {
                Button przycisk = kontrolka as Button;
                if (przycisk != null && przycisk.Name == "btnOK" && forma.AcceptButton == null)
                {
                    forma.AcceptButton = przycisk;
                }
                else if (przycisk != null && przycisk.Name == "btnAnuluj" && forma.CancelButton == null)
                {
                    przycisk.DialogResult = DialogResult.Cancel;
                    forma.CancelButton = przycisk;
                }
            }
        }

        /// <summary>
        /// False, with a message naming the field, when a required InfraTextBox of the form is
        /// empty.
        /// </summary>
        public static bool Validate(Form forma)
        {
            foreach (Control kontrolka in Kontrolki(forma))
            {
                InfraTextBox pole = kontrolka as InfraTextBox;
                if (pole != null && pole._PoleWymagane && pole.Text.Trim().Length == 0)
                {
                    MessageBox.Show(forma, pole._NazwaPola + ": " + pole._ErrorText, forma.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    pole.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>All the controls inside, in tab order.</summary>
        private static IEnumerable<Control> Kontrolki(Control rodzic)
        {
            foreach (Control kontrolka in rodzic.Controls.Cast<Control>().OrderBy(k => k.TabIndex))
            {
                yield return kontrolka;
                foreach (Control dziecko in Kontrolki(kontrolka))
                {
                    yield return dziecko;
                }
            }
        }
    }
}
