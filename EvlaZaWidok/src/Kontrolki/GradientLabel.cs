using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvlaZa.Widok.Kontrolki
{
    /// <summary>
    /// A label with a vertical gradient background and an optional close image on the right that
    /// raises ZamknijClick.
    /// </summary>
    public class GradientLabel : Label
    {
        #region Pola

        private SizeF wspolczynnikSkalowania = new SizeF(1F, 1F);
        private Color kolorGora = Color.WhiteSmoke;
        private Color kolorDol = Color.DimGray;
        private bool myszNadPrzyciskiem;
        private Image obrazekZamknij;
        private int marginesPrawoObrazek = 3;

        #endregion

        #region Properties

        /// <summary>
        /// Kolor u góry
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color KolorGora
        {
            get
            {
                return kolorGora;
            }
            set
            {
                kolorGora = value;
            }
        }

        /// <summary>
        /// Kolor u dołu
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color KolorDol
        {
            get
            {
                return kolorDol;
            }
            set
            {
                kolorDol = value;
            }
        }

        /// <summary>
        /// Obrazek X do zamykania
        /// </summary>
        [DefaultValue(null)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ObrazekZamknij
        {
            get
            {
                return obrazekZamknij;
            }
            set
            {
                obrazekZamknij = value;
            }
        }

        /// <summary>
        /// Margines z prawej dla obrazka
        /// </summary>
        [DefaultValue(3)]
        public int MarginesPrawoObrazek
        {
            get
            {
                return marginesPrawoObrazek;
            }
            set
            {
                marginesPrawoObrazek = value;
            }
        }

        #endregion

        #region Zdarzenia

        /// <summary>
        /// Zdarzenie wywoływane na kliknięcie obrazka do zamknięcia
        /// </summary>
        public event EventHandler ZamknijClick;

        /// <summary>
        /// Wywołanie zdarzenia ZamknijClick.
        /// </summary>
        /// <param name="args">Argumenty zdarzenia.</param>
        protected virtual void OnZamknijClick(EventArgs args)
        {
            if (ZamknijClick != null)
            {
                ZamknijClick(this, args);
            }
        }

        #endregion

        #region Metody zdarzeń wewnętrznych

        /// <summary>
        /// Obsługa zdarzenia "mysz wewnątrz"
        /// </summary>
        /// <param name="e">Dane zdarzenia</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Rectangle pozycja = DajPolozenieObrazka();
            UstawMyszNadPrzyciskiem(pozycja.Contains(e.Location));

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Obsługa zdarzenia "mysz wyszła"
        /// </summary>
        /// <param name="e">Dane zdarzenia</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            UstawMyszNadPrzyciskiem(false);

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Obsługa zdarzenia "rysowanie"
        /// </summary>
        /// <param name="e">Dane zdarzenia</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            LinearGradientBrush pedzel = new LinearGradientBrush(
                new Point(0, 0),
                new Point(0, Height),
                this.kolorGora,
                this.kolorDol);

            // Filling only the clip rectangle is enough because the brush always spans the full
            // height, from 0 to Height, so partial repaints line up with the rest of the gradient.
            e.Graphics.FillRectangle(pedzel, e.ClipRectangle);
            pedzel.Dispose();

            if(obrazekZamknij != null)
            {
                Rectangle pozycjaObrazka = DajPolozenieObrazka();
                e.Graphics.DrawImage(obrazekZamknij, pozycjaObrazka);

                // While the cursor is over the image, a black frame marks it as a button.
                if(myszNadPrzyciskiem)
                {
                    e.Graphics.DrawRectangle(Pens.Black, pozycjaObrazka);
                }
            }

            // The base Label paints its text last, on top of the gradient and the image.
            base.OnPaint(e);
        }

        /// <summary>
        /// Obsługa zdarzenia "klik"
        /// </summary>
        /// <param name="e">Dane zdarzenia</param>
        protected override void OnClick(EventArgs e)
        {
            // A click raises ZamknijClick only when the last mouse move placed the cursor over the
            // image. The ordinary Click event is raised either way.
            if(myszNadPrzyciskiem)
            {
                OnZamknijClick(EventArgs.Empty);
            }

            base.OnClick(e);
        }

        /// <summary>
        /// Obsługa zdarzenia "ScaleControl"
        /// </summary>
        /// <param name="factor">Współczynnik skalowania</param>
        /// <param name="specified">Określa, co skalować</param>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Scale factors arrive one call at a time, so they are multiplied into a running
            // total that starts at (1, 1). For example, 1.25 followed by 1.2 gives 1.5.
            if (wspolczynnikSkalowania == SizeF.Empty)
            {
                wspolczynnikSkalowania = factor;
            }
            else
            {
                wspolczynnikSkalowania = new SizeF(
                    wspolczynnikSkalowania.Width * factor.Width,
                    wspolczynnikSkalowania.Height * factor.Height);
            }

            base.ScaleControl(factor, specified);
        }

        #endregion

        #region Metody wewnętrzne

        /// <summary>
        /// Ustawia, czy mysz jest nad przyciskiem zamknij
        /// </summary>
        /// <param name="nowaWartosc">Wartość do ustawienia</param>
        private void UstawMyszNadPrzyciskiem(bool nowaWartosc)
        {
            bool byloNad = myszNadPrzyciskiem;
            myszNadPrzyciskiem = nowaWartosc;

            // Repaint only when the hover state flips, so mouse moves inside the same region do
            // not cause redraws.
            if(myszNadPrzyciskiem != byloNad)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Daje pozycję obrazka
        /// </summary>
        /// <returns>Prostokąt obrazka</returns>
        private Rectangle DajPolozenieObrazka()
        {
            // Until ScaleControl has run, the factor is (1, 1), so the image keeps its own size.
            float szerokosc;
            float wysokosc;
            if (obrazekZamknij != null)
            {
                szerokosc = obrazekZamknij.Width * wspolczynnikSkalowania.Width;
                wysokosc = obrazekZamknij.Height * wspolczynnikSkalowania.Height;
            }
            else
            {
                // With no image, a 13 x 13 area is still reserved for hit-testing.
                szerokosc = 13 * wspolczynnikSkalowania.Width;
                wysokosc = 13 * wspolczynnikSkalowania.Height;
            }
            // This anchors the image to the right edge, inside both the control's Margin and the
            // scaled extra margin. For example, with Width 200, Margin.Right 3, a 16 px image,
            // factor 1.25 and the default margin 3: 200 - 3 - 20 - 3.75 = 173.25, which becomes x
            // = 173.
            float x = this.Width - this.Margin.Right - szerokosc - (marginesPrawoObrazek * wspolczynnikSkalowania.Width);
            float y = (this.Height - wysokosc) / 2;

            // Casting to int truncates the fractional part, it does not round.
            return new Rectangle((int)x, (int)y, (int)szerokosc, (int)wysokosc);
        }

        #endregion
    }
}
