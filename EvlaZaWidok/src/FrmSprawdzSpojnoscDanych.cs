/*
 * Builds a window that, once shown, checks the stored case summaries for consistency and prints a
 * text report into a multiline text box. The Shown handler gives WykonajSprawdzenia to a progress
 * dialog as its work. It then either shows the returned report or shows the dialog's error when
 * the dialog ends with Abort. All three checks run over one list of cases fetched once from the
 * dictionary controller. Each check adds a heading and one indented number per finding only when
 * it finds something, so an empty text box means no problems were found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using EvlaZa.Konfiguracja;
using EvlaZa.DostepDoDanych;
using EvlaZa.Model;
using EvlaZa.Logika;
using Infra.Formy;
using Infra.Standardy;

namespace EvlaZa.Widok
{
    public class FrmSprawdzSpojnoscDanych : Form
    {
        private KontrolerSlownikow kontroler;
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private TextBox txtKomunikaty;
        private Button btnZamknij;

        public FrmSprawdzSpojnoscDanych()
        {
            InitializeComponent();

            Kontrolki.NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);
            // The controller is created after the controls exist. In the shown code it is used
            // only by WykonajSprawdzenia, which does not use its reporter argument.
            kontroler = new KontrolerSlownikow();
        }

        private void FrmSprawdzSpojnoscDanych_Shown(object sender, EventArgs e)
        {
            RaportPostepuDialog dlg = new RaportPostepuDialog();
            dlg.Text = "Sprawdzanie danych";
            dlg.InformacjaPoczatkowa = "Sprawdzanie danych, proszę czekać...";
            dlg.InformacjaFormat = "{0}";
            dlg.StylPaskaPostepu = ProgressBarStyle.Marquee;
            dlg.MoznaAnulowac = true;

            // The report string this lambda returns is read back as dlg.Wynik and cast to string
            // after the dialog closes.
            dlg.Logika = new RaportPostepuBGW.PracaZRaportem(reporter => { return WykonajSprawdzenia(reporter); });

            DialogResult rezultat = dlg.ShowDialog(this);

            // Any dialog result other than Abort is treated as success and displays the report.
            if (rezultat != DialogResult.Abort)
            {
                txtKomunikaty.Text = (string)dlg.Wynik;
            }
            else
            {
                MessageBox.Show("Wystąpił błąd w funkcji sprawdzenia spójności danych." + Environment.NewLine +
                    "Dane dodatkowe: " + dlg.Blad.ToString(), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private string WykonajSprawdzenia(Infra.Standardy.IRaportPostepu reporter)
        {
            // The capacity of 100 is only a starting size, and the builder grows as lines are
            // added.
            StringBuilder sb = new StringBuilder(100);

            {
                IList<SprawaSkrot> sprawy = kontroler.DajSprawySkrot();

                // znajdź sprawy z takim samym numerem
                IList<string> listaNumerow = (from s in sprawy where !string.IsNullOrEmpty(s.Numer) select s.Numer).ToList();
                IList<string> duplikaty = new List<string>();
                foreach (string numer in listaNumerow)
                {
                    // Each number is counted against the full case list. For example, with numbers
                    // A, B, A, the first A counts 2 and is added, B counts 1, and the second A is
                    // skipped by Contains. Empty numbers are filtered out above, so they are never
                    // reported as duplicates.
                    if (sprawy.Count(s => s.Numer == numer) > 1 && !duplikaty.Contains(numer))
                    {
                        duplikaty.Add(numer);
                    }
                }
                if (duplikaty.Count > 0)
                {
                    sb.AppendLine();
                    sb.AppendLine("Takie same numery spraw:");
                    foreach (string s in duplikaty)
                    {
                        sb.AppendLine(" " + s);
                    }
                }

                // Both the number and the date rules come from the controller's number handler.
                // Unlike the duplicate check, the checks below do not skip empty numbers.
                IObslugaNumerowSpraw obslugaNumerow = kontroler.DajObslugeNumerowSpraw();

                // sprawdź poprawność numerów spraw
                listaNumerow = (from s in sprawy where !obslugaNumerow.CzyNumerPoprawny(s.Numer) select s.Numer).ToList();
                if (listaNumerow.Count > 0)
                {
                    sb.AppendLine();
                    sb.AppendLine("Niepoprawny numer sprawy:");
                    foreach (string n in listaNumerow)
                    {
                        sb.AppendLine(" " + n);
                    }
                }

                // sprawdź zgodność daty sprawy z jej numerem
                listaNumerow = (from s in sprawy where s.Data.HasValue && !obslugaNumerow.CzyDataZgodnaZNumerem(s.Numer, s.Data.Value) select s.Numer).ToList();
                if (listaNumerow.Count > 0)
                {
                    sb.AppendLine();
                    sb.AppendLine("Nieprawidłowa data sprawy:");
                    foreach (string n in listaNumerow)
                    {
                        sb.AppendLine(" " + n);
                    }
                }
            }
            return sb.ToString();
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel2 is docked to the bottom and holds the close button anchored right. panel1 fills
        /// the rest with the text box, so resizing widens the report and keeps the button at the
        /// right edge.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSprawdzSpojnoscDanych));
            this.panel1 = new Panel();
            this.txtKomunikaty = new TextBox();
            this.panel2 = new Panel();
            this.btnZamknij = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtKomunikaty);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(638, 337);
            this.panel1.TabIndex = 0;
            // 
            // txtKomunikaty
            // 
            this.txtKomunikaty.Dock = DockStyle.Fill;
            this.txtKomunikaty.Location = new Point(0, 0);
            this.txtKomunikaty.Multiline = true;
            this.txtKomunikaty.Name = "txtKomunikaty";
            this.txtKomunikaty.ScrollBars = ScrollBars.Vertical;
            this.txtKomunikaty.Size = new Size(638, 337);
            this.txtKomunikaty.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnZamknij);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 337);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(638, 38);
            this.panel2.TabIndex = 1;
            // 
            // btnZamknij
            // 
            this.btnZamknij.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnZamknij.Location = new Point(551, 6);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new Size(75, 23);
            this.btnZamknij.TabIndex = 0;
            this.btnZamknij.Text = "&Zamknij";
            this.btnZamknij.UseVisualStyleBackColor = true;
            this.btnZamknij.Click += new EventHandler(this.btnZamknij_Click);
            // 
            // FrmSprawdzSpojnoscDanych
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(638, 375);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FrmSprawdzSpojnoscDanych";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sprawdzenie spójności danych";
            this.Shown += new EventHandler(this.FrmSprawdzSpojnoscDanych_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
