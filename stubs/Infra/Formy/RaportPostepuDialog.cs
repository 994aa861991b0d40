// Stands in for the progress dialog of Infra.Formy, the maker's library Infra (not to be had
// here): runs Logika on a BackgroundWorker with a progress bar and a cancel button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.Formy
{
    /// <summary>Passes the work's reports on to its BackgroundWorker.</summary>
    public class RaportPostepuBGW : IRaportPostepu
    {
        public delegate object PracaZRaportem(IRaportPostepu reporter);

        private readonly BackgroundWorker bgw;

        public RaportPostepuBGW(BackgroundWorker bgw)
        {
            this.bgw = bgw;
        }

        public void RaportWiadomosc(string wiadomosc)
        {
            bgw.ReportProgress(0, wiadomosc);
        }

        public bool CzyAnulowano()
        {
            return bgw.CancellationPending;
        }
    }

    /// <summary>
    /// Closes with OK and the work's result in Wynik, with Cancel when the user cancelled, or
    /// with Abort and the exception in Blad.
    /// </summary>
    public class RaportPostepuDialog : Form
    {
        private readonly Label lblInformacja = new Label();
        private readonly ProgressBar pasekPostepu = new ProgressBar();
        private readonly Button btnAnuluj = new Button();
        private readonly BackgroundWorker bgw = new BackgroundWorker();

        public RaportPostepuDialog()
        {
            InformacjaFormat = "{0}";
            lblInformacja.SetBounds(12, 12, 360, 20);
            pasekPostepu.SetBounds(12, 36, 360, 20);
            btnAnuluj.SetBounds(297, 64, 75, 23);
            btnAnuluj.Text = "&Anuluj";
            btnAnuluj.Click += (s, e) => bgw.CancelAsync();
            Controls.AddRange(new Control[] { lblInformacja, pasekPostepu, btnAnuluj });
            ClientSize = new Size(384, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            bgw.WorkerReportsProgress = true;
            bgw.WorkerSupportsCancellation = true;
            bgw.DoWork += (s, e) => e.Result = Logika(new RaportPostepuBGW(bgw));
            bgw.ProgressChanged += (s, e) => lblInformacja.Text = string.Format(InformacjaFormat, e.UserState);
            bgw.RunWorkerCompleted += bgw_RunWorkerCompleted;
        }

        public string InformacjaPoczatkowa { get; set; }
        /// <summary>Format of the messages the work reports ({0} is the message).</summary>
        public string InformacjaFormat { get; set; }
        public RaportPostepuBGW.PracaZRaportem Logika { get; set; }
        public object Wynik { get; private set; }
        public Exception Blad { get; private set; }

        public ProgressBarStyle StylPaskaPostepu
        {
            get { return pasekPostepu.Style; }
            set { pasekPostepu.Style = value; }
        }

        public bool MoznaAnulowac
        {
            get { return btnAnuluj.Visible; }
            set { btnAnuluj.Visible = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lblInformacja.Text = InformacjaPoczatkowa;
            bgw.RunWorkerAsync();
        }

        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown after a cancel request counts as the work stopping on it.
            if (e.Error != null && !bgw.CancellationPending)
            {
                Blad = e.Error;
                DialogResult = DialogResult.Abort;
            }
            else
            {
                Wynik = e.Error == null ? e.Result : null;
                DialogResult = bgw.CancellationPending ? DialogResult.Cancel : DialogResult.OK;
            }
        }
    }
}
