/*
 * Starts the desktop program: sets up settings and the data-access factory, checks that the
 * database answers and has its tables, and offers to create missing tables. It then shows the
 * login dialog and opens the case register window only after a successful login. Any failed check,
 * refusal or cancelled login ends Main without opening that window.
 */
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
            // FabrykaBazyDanych passes every call to this factory, so any call on it before this
            // line would fail on a null factory.
            FabrykaBazyDanych.Instancja.UstawFabryke(new EvlaZa.DostepDoDanych.FabrykaKlas());
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The database must answer and have its schema (offered on the first run) before
            // anyone logs in.
            string connectionString = MenedzerUstawien.DajAktualneUstawienia().ConnectionString;
            MenedzerBazyDanych menedzerBazy = new MenedzerBazyDanych();
            try
            {
                if (!menedzerBazy.TestPolaczenia(connectionString))
                {
                    MessageBox.Show("Brak połączenia z bazą danych:" + Environment.NewLine + connectionString, "EvlaZa", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!menedzerBazy.TestSchematuBazyDanych(connectionString))
                {
                    // Answering No leaves the database unchanged and closes the program.
                    if (MessageBox.Show("Baza danych nie zawiera tabel programu. Utworzyć je?", "EvlaZa", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                    menedzerBazy.StworzSchematBazy(connectionString);
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception's type, message and stack trace.
                MessageBox.Show("Wystąpił błąd bazy danych." + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(), "EvlaZa", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (FrmLogowanie frmLogowanie = new FrmLogowanie())
            {
                // FrmLogowanie sets OK only after KontrolerLogowania.Zaloguj returns true.
                if (frmLogowanie.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            // The logged-in user and the encryption stay in KontrolerLogowania's static properties
            // after the login form is disposed.
            Application.Run(new FrmKartotekaSpraw());
        }
    }
}
