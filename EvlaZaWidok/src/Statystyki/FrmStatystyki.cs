/*
 * Shows one statistics panel, or two side by side, and the toolbar button toggles the second,
 * comparison panel while resizing the form to match. The constructor toggles once, so the form
 * opens with the comparison panel hidden.
 */
using System;
using System.Windows.Forms;
using EvlaZa.Widok.Kontrolki;
using EvlaZa.Widok.Model;
using C1.Win.C1Input;

namespace EvlaZa.Widok.Statystyki
{
    public partial class FrmStatystyki : Form
    {
        public FrmStatystyki()
        {
            InitializeComponent();
            NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);

            PokazUkryjStatystyke2();
        }

        private void PokazUkryjStatystyke2()
        {
            // Whether the panel is in the table decides which way to toggle. Integer division
            // halves the width and a later toggle doubles it, e.g. 1165 becomes 583, then 1166.
            if (tblPanelGlowny.Controls.Contains(ucPanelStatstyki2))
            {
                tblPanelGlowny.Controls.Remove(ucPanelStatstyki2);
                tblPanelGlowny.ColumnStyles[1].Width = 0;
                tblPanelGlowny.ColumnStyles[0].Width = 100;
                Width -= Width / 2;
            }
            else
            {
                Width += Width;
                tblPanelGlowny.ColumnStyles[0].Width = 50;
                tblPanelGlowny.ColumnStyles[1].Width = 50;
                tblPanelGlowny.Controls.Add(ucPanelStatstyki2, 1, 0);
            }
        }

        private void btnPokazUkryjStatystyke2_Click(object sender, EventArgs e)
        {
            PokazUkryjStatystyke2();
        }
    }
}
