using Infra.Formy;
using EvlaZa.Konfiguracja;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvlaZa.Widok.Kontrolki
{
    public class NarzedziaKontrolek
    {
        /// <summary>
        /// Ustawia textboxy i comboboxy w danej kontrolce jako "Read Only"
        /// </summary>
        /// <param name="panel">Panel, którego kontrolki należy zmienić na "Read Only"</param>
        /// <param name="readOnly">Wartość określająca czy ustawić "Read Only"</param>
        public static void WszystkieKontrolkiReadOnly(Control panel, bool readOnly)
        {
            // Only direct children are handled; containers are handled through recursion.
            foreach (Control ctrl in panel.Controls)
            {
                // The Infra types are checked before the standard ones, so that they get their own
                // ReadOnly property.
                if(ctrl is InfraTextBox)
                {
                    ((InfraTextBox)ctrl).ReadOnly = readOnly;
                }
                else if (ctrl is InfraC1Combo)
                {
                    ((InfraC1Combo)ctrl).ReadOnly = readOnly;
                }
                else if (ctrl is ComboBox)
                {
                    ((ComboBox)ctrl).Enabled = !readOnly;
                }
                else if (ctrl is TextBox)
                {
                    ((TextBox)ctrl).ReadOnly = readOnly;
                }
                else if (ctrl.Controls != null)
                {
                    WszystkieKontrolkiReadOnly(ctrl, readOnly);
                }
            }
        }

        /// <summary>
        /// Ustawia czcionkę na formie wg ustawień użytkownika
        /// </summary>
        /// <param name="forma">Formularz, który ma mieć ustawioną czcionkę</param>
        /// <returns>Informację, czy udało się ustawić czcionkę</returns>
        public static bool UstawCzcionkeWgUstawien(Control forma)
        {
            bool ustawiono = false;

            try
            {
                Ustawienia ustawienia = MenedzerUstawien.DajAktualneUstawienia();
                if (ustawienia.RozmiarCzcionkiPt.HasValue)
                {
                    // Only the size changes; the font family stays the same. Child controls that
                    // have no font of their own inherit it.
                    forma.Font = new Font(forma.Font.FontFamily, ustawienia.RozmiarCzcionkiPt.Value);
                }

                // The method also returns true when the settings have no font size, because that
                // counts as success with nothing changed.
                ustawiono = true;
            }
            catch
            {
                /* Brak czcionki w ustawieniach */
            }

            return ustawiono;
        }

        /// <summary>
        /// Daje rozmiar czcionki ustawiony w ustawieniach użytkownika
        /// </summary>
        /// <param name="domyslnyRozmiar">Domyślny rozmiar czcionki, jeśli nie ma ustawienia w ustawieniach
        /// użytkownika</param>
        /// <returns>Rozmiar czcionki ustawiony w ustawieniach lub domyślny</returns>
        public static float DajRozmiarCzcionkiWUstawieniach(float domyslnyRozmiar)
        {
            // Unlike the methods above, an exception from the settings manager is not caught here.
            return MenedzerUstawien.DajAktualneUstawienia().RozmiarCzcionkiPt.GetValueOrDefault(domyslnyRozmiar);
        }

        /// <summary>
        /// Daje czcionkę opartą na wzorcowej, ale ze zmienionym rozmiarem z ustawień użytkownika
        /// </summary>
        /// <param name="czcionkaWzorcowa">Czcionka używana do wygenerowania docelowej czcionki - nie jest
        /// zmieniana</param>
        /// <returns>Czcionka o rodzinie zapeatnionych taką, jak czcionka wzorcowa, ale używa rozmiaru z ustawień
        /// użytkownika, jeśli takowe jest</returns>
        public static Font DajCzcionkeWgUstawien(Font czcionkaWzorcowa)
        {
            Font czcionkaDocelowa = null;

            try
            {
                Ustawienia ustawienia = MenedzerUstawien.DajAktualneUstawienia();
                if (ustawienia.RozmiarCzcionkiPt.HasValue)
                {
                    czcionkaDocelowa = new Font(czcionkaWzorcowa.FontFamily, ustawienia.RozmiarCzcionkiPt.Value);
                }
                else
                {
                    // Without a size setting, the same Font instance is returned, not a copy.
                    czcionkaDocelowa = czcionkaWzorcowa;
                }
            }
            catch
            {
                /* Brak czcionki w ustawieniach */
            }

            // The result is null if reading the settings throws.
            return czcionkaDocelowa;
        }
    }
}
