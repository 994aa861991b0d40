using Infra.Formy;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EvlaZa.Widok.Slowniki
{
    partial class FrmOsobyKontrolowaneDM
    {
        private IContainer components = null;
        private TableLayoutPanel pnlDane;
        private InfraTextBox txtNazwisko;
        private InfraTextBox txtImie;
        private InfraTextBox txtPesel;
        private InfraTextBox txtImionaRodzicow;
        private InfraTextBox txtNazwiskoRodowe;
        private InfraDateEdit ideDataUrodzenia;
        private InfraC1Combo cmbMiejsceUrodzenia;
        private InfraC1Combo cmbRodzajDokumentu;
        private InfraTextBox txtNumerDokumentu;
        private KontrolkiAdresu adresZameldowania;
        private KontrolkiAdresu adresZamieszkania;
        private FlowLayoutPanel pnlPrzyciski;
        private Button btnAnuluj;
        private Button btnOK;
        private Button btnEdytuj;
        private Button btnDrukuj;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlDane = new TableLayoutPanel();
            this.txtNazwisko = new InfraTextBox();
            this.txtImie = new InfraTextBox();
            this.txtPesel = new InfraTextBox();
            this.txtImionaRodzicow = new InfraTextBox();
            this.txtNazwiskoRodowe = new InfraTextBox();
            this.ideDataUrodzenia = new InfraDateEdit();
            this.cmbMiejsceUrodzenia = new InfraC1Combo();
            this.cmbRodzajDokumentu = new InfraC1Combo();
            this.txtNumerDokumentu = new InfraTextBox();
            this.adresZameldowania = new KontrolkiAdresu();
            this.adresZamieszkania = new KontrolkiAdresu();
            this.pnlPrzyciski = new FlowLayoutPanel();
            this.btnAnuluj = new Button();
            this.btnOK = new Button();
            this.btnEdytuj = new Button();
            this.btnDrukuj = new Button();
            this.pnlDane.SuspendLayout();
            this.pnlPrzyciski.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNazwisko, txtImie
            // 
            this.txtNazwisko._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwisko._NazwaPola = "Nazwisko";
            this.txtNazwisko._PoleWymagane = true;
            this.txtNazwisko._PowiekszajPierwszaLitere = true;
            this.txtNazwisko.MaxLength = 200;
            this.txtImie._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtImie._NazwaPola = "Imię";
            this.txtImie._PoleWymagane = true;
            this.txtImie._PowiekszajPierwszaLitere = true;
            this.txtImie.MaxLength = 200;
            this.txtPesel.MaxLength = 11;
            this.txtImionaRodzicow._PowiekszajPierwszaLitere = true;
            this.txtImionaRodzicow.MaxLength = 200;
            this.txtNazwiskoRodowe._PowiekszajPierwszaLitere = true;
            this.txtNazwiskoRodowe.MaxLength = 200;
            this.txtNumerDokumentu.MaxLength = 50;
            // 
            // pnlDane
            // 
            this.pnlDane.ColumnCount = 2;
            this.pnlDane.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.pnlDane.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.pnlDane.Controls.Add(UtworzGrupe("Dane osobowe",
                new string[] { "Nazwisko:", "Imię:", "PESEL:", "Imiona rodziców:", "Nazwisko rodowe:", "Data urodzenia:", "Miejsce urodzenia:", "Dokument tożsamości:", "Seria i numer:" },
                new Control[] { this.txtNazwisko, this.txtImie, this.txtPesel, this.txtImionaRodzicow, this.txtNazwiskoRodowe, this.ideDataUrodzenia, this.cmbMiejsceUrodzenia, this.cmbRodzajDokumentu, this.txtNumerDokumentu }), 0, 0);
            this.pnlDane.SetRowSpan(this.pnlDane.GetControlFromPosition(0, 0), 2);
            this.pnlDane.Controls.Add(UtworzGrupe("Adres zameldowania", this.adresZameldowania), 1, 0);
            this.pnlDane.Controls.Add(UtworzGrupe("Adres zamieszkania", this.adresZamieszkania), 1, 1);
            this.pnlDane.Dock = DockStyle.Fill;
            this.pnlDane.Name = "pnlDane";
            this.pnlDane.Padding = new Padding(4);
            this.pnlDane.RowCount = 2;
            this.pnlDane.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.pnlDane.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.pnlDane.TabIndex = 0;
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.Controls.Add(this.btnAnuluj);
            this.pnlPrzyciski.Controls.Add(this.btnOK);
            this.pnlPrzyciski.Controls.Add(this.btnEdytuj);
            this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
            this.pnlPrzyciski.Dock = DockStyle.Bottom;
            this.pnlPrzyciski.FlowDirection = FlowDirection.RightToLeft;
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlPrzyciski.Size = new Size(760, 33);
            this.pnlPrzyciski.TabIndex = 1;
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new Size(75, 23);
            this.btnAnuluj.Text = "&Anuluj";
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnEdytuj.Name = "btnEdytuj";
            this.btnEdytuj.Size = new Size(75, 23);
            this.btnEdytuj.Text = "&Edytuj";
            this.btnEdytuj.Click += new System.EventHandler(this.btnEdytuj_Click);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new Size(75, 23);
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // FrmOsobyKontrolowaneDM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(760, 420);
            this.Controls.Add(this.pnlDane);
            this.Controls.Add(this.pnlPrzyciski);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOsobyKontrolowaneDM";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dane osoby - ";
            this.Load += new System.EventHandler(this.FrmOsobyKontrolowaneDM_Load);
            this.pnlDane.ResumeLayout(false);
            this.pnlPrzyciski.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static GroupBox UtworzGrupe(string tytul, KontrolkiAdresu adres)
        {
            return UtworzGrupe(tytul,
                new string[] { "Ulica:", "Nr domu:", "Nr lokalu:", "Kod pocztowy:", "Miejscowość:", "Poczta:" },
                new Control[] { adres.Ulica, adres.NrDomu, adres.NrLokalu, adres.KodPocztowy, adres.Miejscowosc, adres.Poczta });
        }

        /// <summary>
        /// A group of labelled fields, one per row.
        /// </summary>
        private static GroupBox UtworzGrupe(string tytul, string[] etykiety, Control[] pola)
        {
            TableLayoutPanel tabela = new TableLayoutPanel();
            tabela.ColumnCount = 2;
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tabela.Dock = DockStyle.Fill;
            for (int i = 0; i < pola.Length; i++)
            {
                tabela.Controls.Add(new Label { Text = etykiety[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                pola[i].Dock = DockStyle.Fill;
                tabela.Controls.Add(pola[i], 1, i);
                tabela.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            // The last, empty row takes the space left over.
            tabela.RowCount = pola.Length + 1;
            tabela.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            GroupBox grupa = new GroupBox();
            grupa.Controls.Add(tabela);
            grupa.Dock = DockStyle.Fill;
            grupa.Text = tytul;
            return grupa;
        }
    }
}
