/*
 * Print preview form whose font size follows the user's settings.
 */
using System.Windows.Forms;
using Infra.Formy;
using Infra.Log;
using Infra.Runda;
using EvlaZa.Logika;
using EvlaZa.Konfiguracja;

namespace EvlaZa.Widok.Kontrolki
{
    public partial class FrmPodgladWydruku : C1PrintPreviewForm
    {
        #region Konstruktor

        public FrmPodgladWydruku()
        {
            InitializeComponent();

            // Called after InitializeComponent so the designer's font is replaced; a settings
            // failure leaves the font unchanged.
            NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);
        }

        #endregion


    }
}
