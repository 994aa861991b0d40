// Stands in for ComponentOne's C1.Win.C1FlexGrid (not to be had here): a DataGridView that
// shows the rows of its DataSource, with the few members of C1FlexGrid the windows use.
// Row indexes count the fixed (header) rows first, as in C1FlexGrid.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum CellStyleEnum { Normal, Alternate, Fixed, Highlight }

    public enum KeyActionEnum { None, MoveAcrossOut }

    public class C1FlexGrid : DataGridView
    {
        private int wiazanie;
        private CurrencyManager menedzer;

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Styles = new CellStyleCollection(this);
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            RowHeadersVisible = false;
            EnableHeadersVisualStyles = false;
        }

        /// <summary>Raised when the current row or column changes.</summary>
        public event EventHandler RowColChange;

        public new RowCollection Rows { get; private set; }

        public CellStyleCollection Styles { get; private set; }

        /// <summary>The current row, counting the fixed rows; -1 when there is none.</summary>
        public int Row
        {
            get { return CurrentCell == null ? -1 : CurrentCell.RowIndex + Rows.Fixed; }
            set
            {
                int wiersz = value - Rows.Fixed;
                CurrentCell = wiersz >= 0 && wiersz < base.Rows.Count && ColumnCount > 0 ? base.Rows[wiersz].Cells[PierwszaWidocznaKolumna()] : null;
            }
        }

        /// <summary>Binding to a new source raises no RowColChange.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                BezRowColChange(() =>
                {
                    PilnujPozycji(value);
                    base.DataSource = value;
                });
            }
        }

        // Layout strings of the designer and keyboard settings: kept, not interpreted (the
        // columns come from the DataSource).
        public string ColumnInfo { get; set; }
        public string StyleInfo { get; set; }
        public double AutoSearchDelay { get; set; }
        public KeyActionEnum KeyActionEnter { get; set; }
        public KeyActionEnum KeyActionTab { get; set; }

        // Mono's DataGridView binds again on these two.
        protected override void OnBindingContextChanged(EventArgs e)
        {
            BezRowColChange(() =>
            {
                PilnujPozycji(DataSource);
                base.OnBindingContextChanged(e);
            });
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            BezRowColChange(() => base.OnHandleCreated(e));
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (wiazanie == 0)
            {
                RowColChange?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Mono's CurrencyManager passes a BindingSource's new, shorter list on to the grid before
        /// it moves its position into that list, and the grid then fails on the old position.
        /// Subscribed before the grid, this brings the position into the list first.
        /// </summary>
        private void PilnujPozycji(object zrodlo)
        {
            CurrencyManager nowy = zrodlo != null && BindingContext != null ? BindingContext[zrodlo] as CurrencyManager : null;
            if (nowy != menedzer)
            {
                if (menedzer != null)
                {
                    menedzer.ListChanged -= menedzer_ListChanged;
                }
                menedzer = nowy;
                if (menedzer != null)
                {
                    menedzer.ListChanged += menedzer_ListChanged;
                }
            }
        }

        private void menedzer_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (menedzer.Position >= menedzer.Count)
            {
                menedzer.Refresh();
            }
        }

        private void BezRowColChange(Action wiazanieDanych)
        {
            wiazanie++;
            try
            {
                wiazanieDanych();
            }
            finally
            {
                wiazanie--;
            }
        }

        private int PierwszaWidocznaKolumna()
        {
            DataGridViewColumn kolumna = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return kolumna == null ? 0 : kolumna.Index;
        }
    }

    public class RowCollection
    {
        private readonly C1FlexGrid siatka;

        internal RowCollection(C1FlexGrid siatka)
        {
            this.siatka = siatka;
            Fixed = 1;
        }

        /// <summary>Fixed rows plus data rows; setting it has no effect on a bound grid.</summary>
        public int Count
        {
            get { return Fixed + ((DataGridView)siatka).Rows.Count; }
            set { }
        }

        public int Fixed { get; set; }

        /// <summary>
        /// Mono's grid draws a cell's text only when the whole line fits in the cell less its
        /// borders and 3 pixels of margin, so a row is never made lower than that.
        /// </summary>
        public int DefaultSize
        {
            get { return siatka.RowTemplate.Height; }
            set { siatka.RowTemplate.Height = Math.Max(value, TextRenderer.MeasureText("A", siatka.Font).Height + 5); }
        }

        public Row this[int indeks]
        {
            get
            {
                int wiersz = indeks - Fixed;
                DataGridViewRowCollection wiersze = ((DataGridView)siatka).Rows;
                return new Row(wiersz >= 0 && wiersz < wiersze.Count ? wiersze[wiersz] : null);
            }
        }
    }

    public class Row
    {
        private readonly DataGridViewRow wiersz;

        internal Row(DataGridViewRow wiersz)
        {
            this.wiersz = wiersz;
        }

        /// <summary>The object of the DataSource shown in this row; null for a fixed row.</summary>
        public object DataSource
        {
            get { return wiersz == null ? null : wiersz.DataBoundItem; }
        }
    }

    public class CellStyleCollection
    {
        private readonly C1FlexGrid siatka;

        internal CellStyleCollection(C1FlexGrid siatka)
        {
            this.siatka = siatka;
        }

        public CellStyle this[CellStyleEnum styl]
        {
            get
            {
                switch (styl)
                {
                    case CellStyleEnum.Alternate: return new CellStyle(siatka.AlternatingRowsDefaultCellStyle, false);
                    case CellStyleEnum.Fixed: return new CellStyle(siatka.ColumnHeadersDefaultCellStyle, false);
                    case CellStyleEnum.Highlight: return new CellStyle(siatka.DefaultCellStyle, true);
                    default: return new CellStyle(siatka.DefaultCellStyle, false);
                }
            }
        }
    }

    public class CellStyle
    {
        private readonly DataGridViewCellStyle styl;
        private readonly bool zaznaczenie;

        /// <summary>zaznaczenie: the colours of the selected cells of that style.</summary>
        internal CellStyle(DataGridViewCellStyle styl, bool zaznaczenie)
        {
            this.styl = styl;
            this.zaznaczenie = zaznaczenie;
        }

        public Color BackColor
        {
            get { return zaznaczenie ? styl.SelectionBackColor : styl.BackColor; }
            set { if (zaznaczenie) styl.SelectionBackColor = value; else styl.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return zaznaczenie ? styl.SelectionForeColor : styl.ForeColor; }
            set { if (zaznaczenie) styl.SelectionForeColor = value; else styl.ForeColor = value; }
        }
    }
}
