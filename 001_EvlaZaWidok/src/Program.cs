using System;
using System.Drawing;
using System.Windows.Forms;
using EvlaZa.Konfiguracja;
using EvlaZa.Logika;

namespace EvlaZa.Widok
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Settings and the data factory are set up before the main form is constructed, so the
            // form's own constructor can already use them.
            MenedzerUstawien.Konfiguruj(Application.ExecutablePath);
            MenedzerUstawien.UstawKoloryDomyslne(SystemColors.Window, ProfessionalColors.ToolStripGradientMiddle);
            FabrykaBazyDanych.Instancja.UstawFabryke(new EvlaZa.DostepDoDanych.FabrykaKlas());
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmKartotekaSpraw());
        }
    }
}
