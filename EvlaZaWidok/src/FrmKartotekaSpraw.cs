/*
 * Browses the case register with a filter built from the filter controls. Cases load in the
 * background into a two-level grid, either as a flat list or grouped under the persons they
 * concern. Selecting a row fills a read-only detail panel: a case through a second background
 * load, a person through a direct controller call. The fields wyswietlanaSprawa and filtrSpraw are
 * read by the background completions, which compare them with what they loaded to drop results a
 * newer request has overtaken. The print buttons load full cases behind a cancellable progress
 * dialog and pass them to a report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using EvlaZa.Model;
using EvlaZa.Logika;
using EvlaZa.DostepDoDanych;

namespace EvlaZa.Widok
{
	public partial class FrmKartotekaSpraw : Form
	{
		/// <summary>
		/// Single controller through which every load, save and dictionary lookup in this form
		/// goes, including those made on background threads.
		/// </summary>
		private KontrolerSlownikow kontroler;
		/// <summary>
		/// Id of the case whose details are shown or being loaded, null when none; it is set before
		/// the load starts, so the completion handler can tell whether its result is still wanted.
		/// </summary>
		private int? wyswietlanaSprawa;
		/// <summary>
		/// Filter passed to every list load; AktualizujFiltrSpraw leaves it null when no criterion
		/// is set, and the completion of a load compares it by reference to spot a newer filter.
		/// </summary>
		private FiltrSpraw filtrSpraw;
		/// <summary>
		/// The cases of the last loaded list (in the person view those of every listed person),
		/// printed by the list's print button.
		/// </summary>
		private SprawaSkrot[] wyswietlaneSprawy = new SprawaSkrot[0];

		public FrmKartotekaSpraw()
		{
			InitializeComponent();
			Kontrolki.NarzedziaKontrolek.UstawCzcionkeWgUstawien(this);
			// Both detail panels only display data, so their controls are made read-only once
			// here.
			Kontrolki.NarzedziaKontrolek.WszystkieKontrolkiReadOnly(pnlDaneSprawy, true);
			Kontrolki.NarzedziaKontrolek.WszystkieKontrolkiReadOnly(pnlDaneOsoby, true);
			this.kontroler = new KontrolerSlownikow();

			// WgOsob comes first: the Load fallback shows the person panel with index 0.
			cmbPrezentacjaWg.Items.Add(new DaneOpis<SposobPrezentacjiSpraw>(SposobPrezentacjiSpraw.WgOsob, "osób"));
			cmbPrezentacjaWg.Items.Add(new DaneOpis<SposobPrezentacjiSpraw>(SposobPrezentacjiSpraw.WgSpraw, "spraw"));
			// Niezdefiniowane stands for no type filter: AktualizujFiltrSpraw adds a type to the
			// filter only for the other entries.
			cmbFiltrRodzajSprawy.Items.Add(new DaneOpis<RodzajSprawy>(RodzajSprawy.Niezdefiniowane, "Wszystkie"));
			cmbFiltrRodzajSprawy.Items.Add(new DaneOpis<RodzajSprawy>(RodzajSprawy.Wykroczenie, "Wykroczenie"));
			cmbFiltrRodzajSprawy.Items.Add(new DaneOpis<RodzajSprawy>(RodzajSprawy.Karna, "Karna"));
			cmbFiltrRodzajSprawy.SelectedIndex = 0;
			// A null flag means no flag filter, since AktualizujFiltrSpraw skips empty flag
			// strings; the other entries pass their letters on to FiltrSpraw.FlagaSpraw as they
			// stand.
			cmbFiltrWyroznienie.Items.Add(new DaneOpis<string>(null, "Wszystkie"));
			cmbFiltrWyroznienie.Items.Add(new DaneOpis<string>("R", "Robocze"));
			cmbFiltrWyroznienie.Items.Add(new DaneOpis<string>("W", "Ważne"));
			cmbFiltrWyroznienie.Items.Add(new DaneOpis<string>("RW", "Robocze i ważne"));
			cmbFiltrWyroznienie.SelectedIndex = 0;
			// Ascending marks an entry the case must have, descending one it must not have.
			foreach (var miejsce in kontroler.DajMiejscaSkierowania(false, false))
			{
				// The column name holds the dictionary Id as text, which AktualizujFiltrSpraw
				// parses back with int.Parse to build the include and exclude lists.
				wybFiltrMiejscaSkierowania.Kolumny.Add(new Infra.Formy.KolumnaSortowania(miejsce.Id.ToString(), miejsce.Nazwa));
			}
			foreach (var sposob in kontroler.DajSposobyZalatwienia(false, false))
			{
				wybFiltrSposobZalatwienia.Kolumny.Add(new Infra.Formy.KolumnaSortowania(sposob.Id.ToString(), sposob.Nazwa));
			}

			// Level-1 rows (cases, or persons) and level-2 rows (the cases of a person) take their
			// colours from the settings.
			var ust = Konfiguracja.MenedzerUstawien.DajAktualneUstawienia();
			flexSprawy.Styles[CellStyleEnum.Normal].BackColor = ust.KolorSiatkiPoziom1;
			flexSprawy.Styles[CellStyleEnum.Alternate].BackColor = ust.KolorSiatkiPoziom1Naprzemienny;
			// GridSzczegolow is the level-2 grid that holds a person's cases in the person view;
			// it has its own styles, so it is coloured separately.
			var flexPoziom2 = flexSprawy.GridSzczegolow;
			flexPoziom2.Styles[CellStyleEnum.Fixed].BackColor = ust.KolorNaglowkowSiatkiPoziom2;
			flexPoziom2.Styles[CellStyleEnum.Normal].BackColor = ust.KolorSiatkiPoziom2;
			flexPoziom2.Styles[CellStyleEnum.Alternate].BackColor = ust.KolorSiatkiPoziom2Naprzemienny;
			flexPoziom2.Styles[CellStyleEnum.Highlight].BackColor = ust.KolorSiatkiPoziom2Zaznaczenie;
			flexPoziom2.Styles[CellStyleEnum.Highlight].ForeColor = ust.KolorSiatkiPoziom2ZaznaczenieTekst;
			// The level-2 grid shares the row-change handler, so picking a case under a person
			// fills the case panel just as a case row in the flat list does.
			flexPoziom2.RowColChange += flexSprawy_RowColChange;
		}

		#region funkcje prywatne

		/// <summary>
		/// Shows or hides the busy indicator; the list load, the case load and the error path all
		/// switch it.
		/// </summary>
		private void PokazUkryjKolkoOdswiezania(bool pokaz)
		{
			prgOdswiezanie.Visible = pokaz;
		}

		/// <summary>
		/// Switches the buttons that act on the shown case.
		/// </summary>
		private void WlaczWylaczPrzyciskiEdycji(bool wlacz)
		{
			// Printing the shown case is the only action tied to it, so this button alone follows
			// whether a case is displayed.
			btnDrukujSprawe.Enabled = wlacz;
		}

		private void PokazPanelDaneSprawy()
		{
			pnlDaneSprawy.Visible = true;
			pnlDaneOsoby.Visible = false;
		}

		private void PokazPanelDaneOsoby()
		{
			pnlDaneOsoby.Visible = true;
			pnlDaneSprawy.Visible = false;
		}

		/// <summary>
		/// Tests the connection synchronously on the UI thread with the connection string from the
		/// current settings, so the form waits for the test before it goes on loading.
		/// </summary>
		private void UstawStatusPolaczeniaZBaza()
		{
			var ust = Konfiguracja.MenedzerUstawien.DajAktualneUstawienia();
			bool polaczono = new MenedzerBazyDanych().TestPolaczenia(ust.ConnectionString);
			lblStatusPolaczenia.Text = polaczono ? "Połączono z bazą danych" : "Brak połączenia z bazą danych";
		}

		/// <summary>
		/// Loads the list with the current filter in the background: by cases, or by persons with
		/// each person's cases as level-2 rows (cases without a person under an extra row). With
		/// zachowajZaznaczenie the row of the same object is selected again after loading.
		/// </summary>
		private void OdswiezDaneAsync(bool zachowajZaznaczenie)
		{
			// Presentation, filter and selection are read on the UI thread before the worker
			// starts, so the worker never touches controls and the completion can compare these
			// captured values with the current ones.
			var sposob = ((DaneOpis<SposobPrezentacjiSpraw>)cmbPrezentacjaWg.SelectedItem).Dane;
			var filtr = this.filtrSpraw;
			// The selection is remembered as the row's data object, not its index, because
			// reloading can move it; fixed header rows carry no object and give null.
			object zaznaczony = zachowajZaznaczenie && flexSprawy.Row >= flexSprawy.Rows.Fixed ? flexSprawy.Rows[flexSprawy.Row].DataSource : null;
			// Filled by the worker and read only after it completes; the level-2 grid keeps
			// reading it through the DaneSzczegolowe lambda for as long as this list is shown.
			var sprawyOsob = new Dictionary<OsobaKontrolowanaSkrot, SprawaSkrot[]>();

			PokazUkryjKolkoOdswiezania(true);
			BackgroundWorker bgw = new BackgroundWorker();
			bgw.DoWork += (s, e) =>
			{
				if (sposob == SposobPrezentacjiSpraw.WgSpraw)
				{
					e.Result = kontroler.DajSprawySkrot(filtr);
					return;
				}
				// One query for the persons, then one per person for that person's cases under the
				// same filter, so a list of n persons costs n + 2 controller calls counting the
				// query for cases without a person.
				var osoby = kontroler.DajOsobyKontrolowaneSkrotFiltrSpraw(filtr).ToList();
				foreach (var osoba in osoby)
				{
					sprawyOsob[osoba] = kontroler.DajSprawySkrotOsobyFiltr(osoba.Id, filtr);
				}
				// A null person id asks for the cases with no person; they are grouped under an
				// extra entry added only when such cases exist.
				var sprawyBezOsoby = kontroler.DajSprawySkrotOsobyFiltr(null, filtr);
				if (sprawyBezOsoby.Length > 0)
				{
					// The extra entry keeps the default Id of 0, which flexSprawy_RowColChange
					// reads as the row of cases without a person.
					var brakOsoby = new OsobaKontrolowanaSkrot { Nazwisko = "(sprawy bez osoby)" };
					osoby.Add(brakOsoby);
					sprawyOsob[brakOsoby] = sprawyBezOsoby;
				}
				e.Result = osoby;
			};
			bgw.RunWorkerCompleted += (s, e) =>
			{
				// A load overtaken by one with another filter or presentation is dropped.
				if (filtr != this.filtrSpraw || sposob != ((DaneOpis<SposobPrezentacjiSpraw>)cmbPrezentacjaWg.SelectedItem).Dane)
				{
					return;
				}
				// On error the indicator is hidden by PokazBladPobieraniaDanychAsync and the grid
				// keeps its previous data.
				if (e.Error != null)
				{
					PokazBladPobieraniaDanychAsync(e.Error);
					return;
				}
				PokazUkryjKolkoOdswiezania(false);
				// Both result shapes, a case array or a list of persons, are IList, so the grid
				// takes either as its data source.
				var lista = (System.Collections.IList)e.Result;
				// In the person view the list to print joins every person's cases, so the same
				// case id can occur in several arrays; btnDrukujListe_Click removes repeated ids
				// with Distinct.
				this.wyswietlaneSprawy = sposob == SposobPrezentacjiSpraw.WgSpraw ? (SprawaSkrot[])e.Result : sprawyOsob.Values.SelectMany(v => v).ToArray();
				// The detail delegate is set before DataSource so the grid can ask it for the
				// level-2 rows of every person as soon as rows are bound; in the case view null
				// means no level-2 rows.
				flexSprawy.DaneSzczegolowe = sposob == SposobPrezentacjiSpraw.WgSpraw ? null : (Func<object, System.Collections.IList>)(o => sprawyOsob[(OsobaKontrolowanaSkrot)o]);
				flexSprawy.DataSource = lista;
				// The second pane of the list split is used only in the person view and collapses
				// in the case view.
				splitLista.Panel2Collapsed = sposob == SposobPrezentacjiSpraw.WgSpraw;
				btnDrukujListe.Enabled = this.wyswietlaneSprawy.Length > 0;
				// IndexOf finds the remembered object only if a reloaded item equals it under the
				// item type's Equals; otherwise the selection is not restored. For example, with
				// one fixed row and the object at index 3, Row becomes 4.
				if (zaznaczony != null && lista.IndexOf(zaznaczony) >= 0)
				{
					flexSprawy.Row = lista.IndexOf(zaznaczony) + flexSprawy.Rows.Fixed;
				}
			};
			bgw.RunWorkerAsync();
		}

		/// <summary>
		/// Loads the full cases for printing; null when the user cancels.
		/// </summary>
		private Sprawa[] DajPelneDaneSpraw(int[] idSpraw)
		{
			// The loading runs inside the dialog's worker logic; the dialog closes with OK and a
			// result, with Abort and the error in Blad, or otherwise on cancel.
			Infra.Formy.RaportPostepuDialog dlg = new Infra.Formy.RaportPostepuDialog();
			dlg.Text = "Wydruk spraw";
			dlg.InformacjaPoczatkowa = "Pobieranie danych spraw, proszę czekać...";
			dlg.InformacjaFormat = "{0}";
			dlg.StylPaskaPostepu = ProgressBarStyle.Marquee;
			dlg.MoznaAnulowac = true;
			// Each case is fetched by a separate DajSprawe call, in the order of the given ids.
			dlg.Logika = new Infra.Formy.RaportPostepuBGW.PracaZRaportem(reporter => idSpraw.Select(id => kontroler.DajSprawe(id)).ToArray());

			DialogResult rezultat = dlg.ShowDialog(this);
			if (rezultat == DialogResult.Abort)
			{
				// The worker's exception is rethrown here so that WydrukSpraw reports it together
				// with its own errors.
				throw dlg.Blad;
			}
			return rezultat == DialogResult.OK ? (Sprawa[])dlg.Wynik : null;
		}

		/// <summary>
		/// Fills the person panel; null clears every field, and so does a null address for its
		/// boxes.
		/// </summary>
		private void WyswietlDaneOsoby(OsobaKontrolowana osoba)
		{
			// A person is shown synchronously, so the indicator a case load may have left on is
			// hidden, and the case print button goes off because no case is displayed.
			PokazUkryjKolkoOdswiezania(false);
			WlaczWylaczPrzyciskiEdycji(false);

			if (osoba != null)
			{
				txtOsobaNazwisko.Text = osoba.Nazwisko;
				txtOsobaImie.Text = osoba.Imie;
				txtOsobaPesel.Text = osoba.PESEL;
				txtOsobaImonaRodzicow.Text = osoba.ImionaRodzicow;
				txtOsobaNazwiskoRodowe.Text = osoba.NazwiskoRodowe;
				// Optional values become empty text instead of failing; the same applies to the
				// dictionary names below, which are read only when their object is present.
				txtOsobaDataUrodzenia.Text = osoba.DataUrodzenia.HasValue ? osoba.DataUrodzenia.Value.ToShortDateString() : string.Empty;
				txtOsobaMiejsceUrodzenia.Text = osoba.MiejsceUrodzenia != null ? osoba.MiejsceUrodzenia.Nazwa : string.Empty;
				txtOsobaDokumentTozsamosci.Text = osoba.RodzajDokumentuToz != null ? osoba.RodzajDokumentuToz.Nazwa : string.Empty;
				txtOsobaDokumentTozNumer.Text = osoba.SeriaINumerDokumentuToz;
				if (osoba.AdresZameldowania != null)
				{
					var adresMel = osoba.AdresZameldowania;
					txtOsobaAdresMelUlica.Text = adresMel.Ulica;
					txtOsobaAdresMelNrDomu.Text = adresMel.NrDomu;
					txtOsobaAdresMelNrLok.Text = adresMel.NrLokalu;
					txtOsobaAdresMelKodPoczt.Text = adresMel.KodPocztowy;
					txtOsobaAdresMelMiejscowosc.Text = adresMel.Miejscowosc != null ? adresMel.Miejscowosc.Nazwa : string.Empty;
					txtOsobaAdresMelPoczta.Text = adresMel.Poczta != null ? adresMel.Poczta.Nazwa : string.Empty;
				}
				else
				{
					txtOsobaAdresMelUlica.Text = string.Empty;
					txtOsobaAdresMelNrDomu.Text = string.Empty;
					txtOsobaAdresMelNrLok.Text = string.Empty;
					txtOsobaAdresMelKodPoczt.Text = string.Empty;
					txtOsobaAdresMelMiejscowosc.Text = string.Empty;
					txtOsobaAdresMelPoczta.Text = string.Empty;
				}
				if (osoba.AdresZamieszkania != null)
				{
					var adresZam = osoba.AdresZamieszkania;
					txtOsobaAdresZamUlica.Text = adresZam.Ulica;
					txtOsobaAdresZamNrDomu.Text = adresZam.NrDomu;
					txtOsobaAdresZamNrLok.Text = adresZam.NrLokalu;
					txtOsobaAdresZamKodPoczt.Text = adresZam.KodPocztowy;
					txtOsobaAdresZamMiejscowosc.Text = adresZam.Miejscowosc != null ? adresZam.Miejscowosc.Nazwa : string.Empty;
					txtOsobaAdresZamPoczta.Text = adresZam.Poczta != null ? adresZam.Poczta.Nazwa : string.Empty;
				}
				else
				{
					txtOsobaAdresZamUlica.Text = string.Empty;
					txtOsobaAdresZamNrDomu.Text = string.Empty;
					txtOsobaAdresZamNrLok.Text = string.Empty;
					txtOsobaAdresZamKodPoczt.Text = string.Empty;
					txtOsobaAdresZamMiejscowosc.Text = string.Empty;
					txtOsobaAdresZamPoczta.Text = string.Empty;
				}
				// Last change and creation are each shown as operator followed by timestamp.
				txtOperDataCzas.Text = osoba.Oper + " " + osoba.DataCzas.ToString();
				txtOperZalozDataCzasZaloz.Text = osoba.OperZaloz + " " + osoba.DataCzasZaloz.ToString();
			}
			else
			{
				txtOsobaNazwisko.Text = string.Empty;
				txtOsobaImie.Text = string.Empty;
				txtOsobaPesel.Text = string.Empty;
				txtOsobaImonaRodzicow.Text = string.Empty;
				txtOsobaNazwiskoRodowe.Text = string.Empty;
				txtOsobaDataUrodzenia.Text = string.Empty;
				txtOsobaMiejsceUrodzenia.Text = string.Empty;
				txtOsobaDokumentTozsamosci.Text = string.Empty;
				txtOsobaDokumentTozNumer.Text = string.Empty;
				txtOsobaAdresMelUlica.Text = string.Empty;
				txtOsobaAdresMelNrDomu.Text = string.Empty;
				txtOsobaAdresMelNrLok.Text = string.Empty;
				txtOsobaAdresMelKodPoczt.Text = string.Empty;
				txtOsobaAdresMelMiejscowosc.Text = string.Empty;
				txtOsobaAdresMelPoczta.Text = string.Empty;
				txtOsobaAdresZamUlica.Text = string.Empty;
				txtOsobaAdresZamNrDomu.Text = string.Empty;
				txtOsobaAdresZamNrLok.Text = string.Empty;
				txtOsobaAdresZamKodPoczt.Text = string.Empty;
				txtOsobaAdresZamMiejscowosc.Text = string.Empty;
				txtOsobaAdresZamPoczta.Text = string.Empty;
				txtOperDataCzas.Text = "(brak)";
				txtOperZalozDataCzasZaloz.Text = "(brak)";
			}
		}

		/// <summary>
		/// Starts a case load only when the selected row's case differs from the shown one: from
		/// none to a case, from a case to none, or to another id. Reselecting the same case, even
		/// while its load is still running, just sets the print button.
		/// </summary>
		private void WyswietlDaneSprawyAsync(Infra.Formy.C1FlexDataTree flex, int rowIndex)
		{
			PokazPanelDaneSprawy();
			// A row without a case, such as a person row, gives null here and clears the case
			// panel.
			SprawaSkrot sprawaSkrot = flex.Rows[rowIndex].DataSource as SprawaSkrot;
			if ((sprawaSkrot == null && this.wyswietlanaSprawa != null) ||
				(sprawaSkrot != null && this.wyswietlanaSprawa == null) ||
				(sprawaSkrot != null && this.wyswietlanaSprawa != null && sprawaSkrot.Id != this.wyswietlanaSprawa.Value))
			{
				WyswietlDaneSprawyAsync(sprawaSkrot);
			}
			else
			{
				WlaczWylaczPrzyciskiEdycji(sprawaSkrot != null);
			}
		}

		private void WyswietlDaneSprawyAsync(SprawaSkrot sprawaSkrot)
		{
			// Set first, so a load still running for a previous case finds a different id when it
			// completes and is dropped in bgwDaneSprawy_RunWorkerCompleted.
			this.wyswietlanaSprawa = sprawaSkrot == null ? (int?)null : sprawaSkrot.Id;

			if (sprawaSkrot == null)
			{
				WyswietlDaneSprawy(null);
				return;
			}

			// Clears the fields left from the previous case before the placeholder text appears,
			// so old data is never shown beside the new case's number.
			WyswietlDaneSprawy(null);
			txtNumerSprawy.Text = "Pobieranie danych...";
			txtOperDataCzasSprawy.Text = "Pobieranie danych...";
			txtOperZalozDataCzasZalozSprawy.Text = "Pobieranie danych...";

			PokazUkryjKolkoOdswiezania(true);

			BackgroundWorker bgw = new BackgroundWorker();
			// The worker gets the short case as its argument and returns the full case through
			// DoWork's Result.
			bgw.DoWork += bgwDaneSprawy_DoWork;
			bgw.RunWorkerCompleted += bgwDaneSprawy_RunWorkerCompleted;
			bgw.RunWorkerAsync(sprawaSkrot);
		}

		private void WyswietlDaneSprawy(Sprawa sprawa)
		{
			PokazUkryjKolkoOdswiezania(false);
			// Hides the indicator turned on by the case load and enables printing only when a case
			// is shown.
			WlaczWylaczPrzyciskiEdycji(sprawa != null);

			if (sprawa != null)
			{
				txtNumerSprawy.Text = sprawa.Numer;
				txtData.Text = sprawa.Data.HasValue ? sprawa.Data.Value.ToShortDateString() : string.Empty;
				txtMiejscowosc.Text = sprawa.Miejscowosc != null ? sprawa.Miejscowosc.Nazwa : string.Empty;
				txtZbiornikWodny.Text = sprawa.ZbiornikWodny != null ? sprawa.ZbiornikWodny.Nazwa : string.Empty;
				// Trim drops the space left when the first name or surname is empty.
				txtOsobaKontrolowana.Text = sprawa.Sprawca != null ? (sprawa.Sprawca.Nazwisko + " " + sprawa.Sprawca.Imie).Trim() : string.Empty;

				if (sprawa.SposobyZalatwienia != null && sprawa.SposobyZalatwienia.Count > 0)
				{
					// With two or more entries each name is cut to 18 characters followed by
					// "...", while a single entry is shown in full. A 25-character name in a list
					// of two becomes its first 18 characters plus "...", and a 10-character name
					// stays as it is.
					int dlugoscNazwySkr = sprawa.SposobyZalatwienia.Count > 1 ? 18 : int.MaxValue;
					var nazwySposobow = (from s in sprawa.SposobyZalatwienia
						let nazwaLen = Math.Min(s.Nazwa.Length, dlugoscNazwySkr)
						let sufix = nazwaLen < s.Nazwa.Length ? "..." : ""
						select s.Nazwa.Substring(0, nazwaLen) + sufix)
						.ToArray();
					txtSposobZalatwienia.Text = string.Join(", ", nazwySposobow);
				}
				else
				{
					txtSposobZalatwienia.Text = string.Empty;
				}

				if (sprawa.SkierowaniaSprawy != null && sprawa.SkierowaniaSprawy.Count > 0)
				{
					int dlugoscNazwySkr = sprawa.SkierowaniaSprawy.Count > 1 ? 18 : int.MaxValue;
					var nazwySkierowan = (from s in sprawa.SkierowaniaSprawy
						let nazwaLen = Math.Min(s.Nazwa.Length, dlugoscNazwySkr)
						let sufix = nazwaLen < s.Nazwa.Length ? "..." : ""
						select s.Nazwa.Substring(0, nazwaLen) + sufix)
						.ToArray();
					txtSkierowano.Text = string.Join(", ", nazwySkierowan);
				}
				else
				{
					txtSkierowano.Text = string.Empty;
				}

				this.txtOpis.Text = sprawa.Opis;
				// One blank line separates the description from the seized-item sections that
				// follow; it is added once, only if at least one section will be written.
				if (sprawa.ZakwestionowaneRyby.Count > 0 || sprawa.ZakwestionowanySprzet.Count > 0 || !string.IsNullOrEmpty(sprawa.ZakwestionowanoInne))
				{
					this.txtOpis.AppendText(Environment.NewLine);
				}
				if (sprawa.ZakwestionowaneRyby.Count > 0)
				{
					this.txtOpis.AppendText(Environment.NewLine);
					this.txtOpis.AppendText("Zakwestionowano ryby:");
					foreach (var ryba in sprawa.ZakwestionowaneRyby)
					{
						this.txtOpis.AppendText(Environment.NewLine);
						var parametry = new List<string>();
						if (ryba.Ilosc.HasValue)
						{
							// The quoted text in the format string is a literal suffix, so a count
							// of 3 shows as "3 szt."; the weight keeps three decimals, and the
							// value uses the current culture's currency format.
							parametry.Add(ryba.Ilosc.Value.ToString("0 'szt.'"));
						}
						if (ryba.Waga.HasValue)
						{
							parametry.Add(ryba.Waga.Value.ToString("0.000 'kg'"));
						}
						if (ryba.Wartosc.HasValue)
						{
							parametry.Add(ryba.Wartosc.Value.ToString("C"));
						}
						var opis = string.IsNullOrEmpty(ryba.Opis) ? "" : " " + ryba.Opis;
						// Parameters appear only when present and are joined with commas after the
						// species name, followed by the item's own description if it has one.
						this.txtOpis.AppendText(ryba.Gatunek.Nazwa + " " + string.Join(", ",parametry.ToArray()) + opis);
					}
				}
				if (sprawa.ZakwestionowanySprzet.Count > 0)
				{
					this.txtOpis.AppendText(Environment.NewLine);
					this.txtOpis.AppendText("Zakwestionowano sprzęt:");
					foreach (var sprzet in sprawa.ZakwestionowanySprzet)
					{
						this.txtOpis.AppendText(Environment.NewLine);
						var opis = string.IsNullOrEmpty(sprzet.Opis) ? "" : " " + sprzet.Opis;
						// Unlike fish, the equipment count is not optional and is always printed.
						this.txtOpis.AppendText(sprzet.Sprzet.Nazwa + " " + sprzet.Ilosc.ToString("0 'szt.'") + opis);
					}
				}
				if (!string.IsNullOrEmpty(sprawa.ZakwestionowanoInne))
				{
					this.txtOpis.AppendText(Environment.NewLine);
					this.txtOpis.AppendText("Zakwestionowano:");
					this.txtOpis.AppendText(Environment.NewLine);
					this.txtOpis.AppendText(sprawa.ZakwestionowanoInne);
				}
				// Tickets are appended below the handling description after a blank line, one line
				// per ticket.
				this.txtOpisSposobuPostepowania.Text = sprawa.OpisSposobuZalatwienia;
				if (sprawa.Mandaty.Count > 0)
				{
					this.txtOpisSposobuPostepowania.AppendText(Environment.NewLine);
					this.txtOpisSposobuPostepowania.AppendText(Environment.NewLine);

					this.txtOpisSposobuPostepowania.AppendText("Mandaty:");
					foreach (var mandat in sprawa.Mandaty)
					{
						List<string> fragmenty = new List<string>();
						// The date is printed only when it adds something: the ticket has no date,
						// the case has none, or the two differ. A ticket issued on the case's own
						// date shows no date at all.
						if (!mandat.DataWystawienia.HasValue || (!sprawa.Data.HasValue || (sprawa.Data.HasValue && sprawa.Data.Value != mandat.DataWystawienia.Value)))
						{
							if (!mandat.DataWystawienia.HasValue)
							{
								fragmenty.Add("(brak daty)");
							}
							else
							{
								fragmenty.Add(mandat.DataWystawienia.Value.ToShortDateString());
							}
						}
						// A VELRIVIK ticket shows that marker and whether it is credit or cash,
						// any other ticket the name of the issuing body, and each line ends with
						// the amount as currency.
						if (mandat.CzyMandatVELRIVIK)
						{
							fragmenty.Add("VELRIVIK");
							fragmenty.Add(mandat.Rodzaj == RodzajMandatu.Kredytowy ? "Kredytowany" : "Gotówkowy");
						}
						else
						{
							fragmenty.Add(mandat.OrganWydajacy.Nazwa);
						}
						fragmenty.Add(mandat.Kwota.ToString("C"));

						this.txtOpisSposobuPostepowania.AppendText(Environment.NewLine);
						this.txtOpisSposobuPostepowania.AppendText(string.Join(" " , fragmenty));
					}
				}
				if (sprawa.Straznicy != null && sprawa.Straznicy.Count > 0)
				{
					var nazwyStraznikow = sprawa.Straznicy
						.Select(s => (s.Nazwisko + " " + s.Imie).Trim())
						.ToArray();
					txtSwiadkowieVELRIVIK.Text = string.Join(Environment.NewLine, nazwyStraznikow);
				}
				else
				{
					txtSwiadkowieVELRIVIK.Text = string.Empty;
				}
				txtInniSwiadkowie.Text = sprawa.SwiadkowieInni;
				// The null-conditional gives null when no organisation is set, which leaves the
				// box empty.
				txtSSR.Text = sprawa.SpolecznaEvlaZa?.Nazwa;
				// The link opens the person of the case, so it is enabled only when the case has
				// one.
				lnkPokazDaneOsoby.Enabled = sprawa.Sprawca != null;

				// Both toggle buttons only reflect the case's flag value, decoded by the
				// SprawaFlaga helpers.
				btnRobocza.Checked = SprawaFlaga.CzyFlagaRobocza(sprawa.Flaga);
				btnWazna.Checked = SprawaFlaga.CzyFlagaWazna(sprawa.Flaga);

				txtOperDataCzasSprawy.Text = sprawa.Oper + " " + sprawa.DataCzas.ToString();
				txtOperZalozDataCzasZalozSprawy.Text = sprawa.OperZaloz + " " + sprawa.DataCzasZaloz.ToString();
			}
			else
			{
				txtNumerSprawy.Text = string.Empty;
				txtData.Text = string.Empty;
				txtMiejscowosc.Text = string.Empty;
				txtZbiornikWodny.Text = string.Empty;
				txtOsobaKontrolowana.Text = string.Empty;
				txtSposobZalatwienia.Text = string.Empty;
				txtSkierowano.Text = string.Empty;
				txtOpis.Text = string.Empty;
				txtOpisSposobuPostepowania.Text = string.Empty;
				txtSwiadkowieVELRIVIK.Text = string.Empty;
				txtInniSwiadkowie.Text = string.Empty;
				txtSSR.Text = string.Empty;
				lnkPokazDaneOsoby.Enabled = false;

				btnRobocza.Checked = false;
				btnWazna.Checked = false;

				txtOperDataCzasSprawy.Text = "(brak)";
				txtOperZalozDataCzasZalozSprawy.Text = "(brak)";
			}
		}

		/// <summary>
		/// Called only on the UI thread, from worker completions and row-change handlers; it hides
		/// the indicator before the modal message so the form does not keep looking busy.
		/// </summary>
		private void PokazBladPobieraniaDanychAsync(Exception ex)
		{
			PokazUkryjKolkoOdswiezania(false);
			MessageBox.Show("Wystąpił błąd podczas pobierania danych. " + Environment.NewLine + "Dane dodatkowe: " + ex.ToString(),
				"Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Loads the shown case again, synchronously, to get its person and opens the person dialog
		/// in preview mode. The person is saved, and the list reloaded with its selection kept,
		/// only if the dialog leaves preview mode and closes with OK. Any error is written to the
		/// trace and reported in a message box.
		/// </summary>
		private void PokazDaneOsobySprawy()
		{
			if (wyswietlanaSprawa != null)
			{
				try
				{
					Sprawa sprawa = kontroler.DajSprawe(wyswietlanaSprawa.Value);

					Slowniki.FrmOsobyKontrolowaneDM frm = new Slowniki.FrmOsobyKontrolowaneDM();
					// A case without a person passes null to the dialog here.
					frm.DaneWprowadzone = sprawa.Sprawca;
					frm.TrybPodgladu = true;
					frm.ShowDialog(this);
					if (!frm.TrybPodgladu && frm.DialogResult == DialogResult.OK)
					{
						kontroler.ZmienOsobeKontrolowana(frm.DaneWprowadzone);
						OdswiezDaneAsync(true);
					}
					frm.Dispose();
				}
				catch (Exception ex)
				{
					Infra.Standardy.KonsolaBledow.WypiszBladNaTrace("Podgląd danych osoby", ex);
					MessageBox.Show("Wystąpił błąd w trakcie wykonywania funkcji podglądu danych osoby",
						"Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Every filled box, set date, non-default combo entry and marked dictionary column becomes
		/// one criterion. Dates are cut to the day. When nothing is set the stored filter becomes
		/// null, not an empty FiltrSpraw object.
		/// </summary>
		private void AktualizujFiltrSpraw()
		{
			var filtrLoc = new FiltrSpraw();
			bool czyAktywny = false;
			if (!string.IsNullOrEmpty(txtFiltrOsobaImie.Text))
			{
				filtrLoc.ImieOsoby = txtFiltrOsobaImie.Text;
				czyAktywny = true;
			}
			if (!string.IsNullOrEmpty(txtFiltrOsobaNazwisko.Text))
			{
				filtrLoc.NazwiskoOsoby = txtFiltrOsobaNazwisko.Text;
				czyAktywny = true;
			}
			if (!string.IsNullOrEmpty(txtFiltrOsobaMiejscowosc.Text))
			{
				filtrLoc.MiejscowoscOsoby = txtFiltrOsobaMiejscowosc.Text;
				czyAktywny = true;
			}
			if (!string.IsNullOrEmpty(txtFiltrOsobaPESEL.Text))
			{
				filtrLoc.PESELOsoby = txtFiltrOsobaPESEL.Text;
				czyAktywny = true;
			}
			if (!string.IsNullOrEmpty(txtFiltrMiejscowosc.Text))
			{
				filtrLoc.Miejscowosc = txtFiltrMiejscowosc.Text;
				czyAktywny = true;
			}
			if (!string.IsNullOrEmpty(txtFiltrZbiornikWodny.Text))
			{
				filtrLoc.ZbiornikWodny = txtFiltrZbiornikWodny.Text;
				czyAktywny = true;
			}
			if (!string.IsNullOrEmpty(txtFiltrSpolecznaEvlaZa.Text))
			{
				filtrLoc.SpolecznaEvlaZa = txtFiltrSpolecznaEvlaZa.Text;
				czyAktywny = true;
			}
			if (!string.IsNullOrEmpty(txtFiltrSwiadek.Text))
			{
				filtrLoc.Swiadek = txtFiltrSwiadek.Text;
				czyAktywny = true;
			}
			if (!ideFiltrDataOd.ValueIsDbNull)
			{
				filtrLoc.DataSprawyOd = ideFiltrDataOd.Value.Date;
				czyAktywny = true;
			}
			if (!ideFiltrDataDo.ValueIsDbNull)
			{
				filtrLoc.DataSprawyDo = ideFiltrDataDo.Value.Date;
				czyAktywny = true;
			}
			DaneOpis<RodzajSprawy> rodzajSprawyDc = (DaneOpis<RodzajSprawy>)cmbFiltrRodzajSprawy.SelectedItem;
			if (rodzajSprawyDc.Dane != RodzajSprawy.Niezdefiniowane)
			{
				filtrLoc.RodzajSprawy = rodzajSprawyDc.Dane;
				czyAktywny = true;
			}
			DaneOpis<string> filtrFlagiDc = (DaneOpis<string>)cmbFiltrWyroznienie.SelectedItem;
			if (!string.IsNullOrEmpty(filtrFlagiDc.Dane))
			{
				filtrLoc.FlagaSpraw = filtrFlagiDc.Dane;
				czyAktywny = true;
			}
			// The include and exclude lists are read only when the selector's compound mode is on.
			// For example, with column 3 ascending and column 5 descending the filter gets include
			// {3} and exclude {5}.
			if (wybFiltrMiejscaSkierowania.SortZlozonyAktywny)
			{
				filtrLoc.MiejscaSkierowaniaPlus = wybFiltrMiejscaSkierowania.Kolumny
					.Where(k => k.KierunekSortowania == SortOrder.Ascending)
					.Select(k => int.Parse(k.Nazwa)).ToArray();
				// Empty arrays do not count as a criterion, so a selector switched on with no
				// column marked leaves the filter inactive.
				czyAktywny = czyAktywny || (filtrLoc.MiejscaSkierowaniaPlus != null && filtrLoc.MiejscaSkierowaniaPlus.Length > 0);
				filtrLoc.MiejscaSkierowaniaMinus = wybFiltrMiejscaSkierowania.Kolumny
					.Where(k => k.KierunekSortowania == SortOrder.Descending)
					.Select(k => int.Parse(k.Nazwa)).ToArray();
				czyAktywny = czyAktywny || (filtrLoc.MiejscaSkierowaniaMinus != null && filtrLoc.MiejscaSkierowaniaMinus.Length > 0);
			}
			if (wybFiltrSposobZalatwienia.SortZlozonyAktywny)
			{
				filtrLoc.SposobyZalatwieniaPlus = wybFiltrSposobZalatwienia.Kolumny
					.Where(k => k.KierunekSortowania == SortOrder.Ascending)
					.Select(k => int.Parse(k.Nazwa)).ToArray();
				czyAktywny = czyAktywny || (filtrLoc.SposobyZalatwieniaPlus != null && filtrLoc.SposobyZalatwieniaPlus.Length > 0);
				filtrLoc.SposobyZalatwieniaMinus = wybFiltrSposobZalatwienia.Kolumny
					.Where(k => k.KierunekSortowania == SortOrder.Descending)
					.Select(k => int.Parse(k.Nazwa)).ToArray();
				czyAktywny = czyAktywny || (filtrLoc.SposobyZalatwieniaMinus != null && filtrLoc.SposobyZalatwieniaMinus.Length > 0);
			}
			this.filtrSpraw = czyAktywny ? filtrLoc : null;
		}

		/// <summary>
		/// Does nothing for an empty id list or a cancelled load; a load or report error, including
		/// one rethrown from the progress dialog, goes to the trace and a message box.
		/// </summary>
		private void WydrukSpraw(int[] idSpraw, string tytulWydruku)
		{
			if (idSpraw.Length > 0)
			{
				try
				{
					Sprawa[] sprawy = DajPelneDaneSpraw(idSpraw);
					if (sprawy != null)
					{
						Kartoteki.RptWydrukSpraw raport = new Kartoteki.RptWydrukSpraw();
						raport.PokazRaport(sprawy,tytulWydruku, this);
					}
				}
				catch (Exception ex)
				{
					Infra.Standardy.KonsolaBledow.WypiszBladNaTrace("Wydruk spraw", ex);
					MessageBox.Show("Wystąpił błąd w funkcji wydruku spraw." + Environment.NewLine +
						"Dane dodatkowe: " + ex.ToString(), "Wydruk spraw", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		#endregion

		#region zdarzenia

		/// <summary>
		/// Builds the filter before selecting a presentation, because selecting it raises
		/// SelectedIndexChanged and thereby the first list load, which reads filtrSpraw.
		/// </summary>
		private void FrmKartotekaSpraw_Load(object sender, EventArgs e)
		{
			UstawStatusPolaczeniaZBaza();
			AktualizujFiltrSpraw();

			var ust = Konfiguracja.MenedzerUstawien.DajAktualneUstawienia();
			// The default presentation comes from the settings; a value with no entry in the combo
			// falls back to the person view.
			var sposobPrezentacji = cmbPrezentacjaWg.Items.Cast<DaneOpis<SposobPrezentacjiSpraw>>().FirstOrDefault(s => s.Dane == ust.DomyslnySposobPrezentacjiSpraw);
			if(sposobPrezentacji != null)
			{
				switch (sposobPrezentacji.Dane)
				{
					case SposobPrezentacjiSpraw.WgSpraw:
						PokazPanelDaneSprawy();
						break;
					case SposobPrezentacjiSpraw.WgOsob:
						PokazPanelDaneOsoby();
						break;
				}
				// The panel is chosen before this assignment, so the list load it triggers starts
				// with the matching detail panel visible.
				cmbPrezentacjaWg.SelectedItem = sposobPrezentacji;
			}
			else
			{
				PokazPanelDaneOsoby();
				cmbPrezentacjaWg.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Each change of presentation reloads from scratch without keeping the selection, since
		/// rows of the other view hold other object types.
		/// </summary>
		private void cmbPrezentacjaWg_SelectedIndexChanged(object sender, EventArgs e)
		{
			OdswiezDaneAsync(false);
		}

		/// <summary>
		/// Raised by the list and by its level-2 grid: a person row fills the person panel, a case
		/// row the case panel.
		/// </summary>
		private void flexSprawy_RowColChange(object sender, EventArgs e)
		{
			var flex = (Infra.Formy.C1FlexDataTree)sender;
			// Raised for header positions too; those carry no data and are ignored.
			if (flex.Row < flex.Rows.Fixed)
			{
				return;
			}
			// A row that is not a person is handed to the case path, which itself treats a row
			// without a case as none.
			var osoba = flex.Rows[flex.Row].DataSource as OsobaKontrolowanaSkrot;
			if (osoba == null)
			{
				WyswietlDaneSprawyAsync(flex, flex.Row);
				return;
			}
			try
			{
				PokazPanelDaneOsoby();
				// The extra row of the cases without a person has Id 0 and clears the panel.
				WyswietlDaneOsoby(osoba.Id != 0 ? kontroler.DajOsobeKontrolowana(osoba.Id) : null);
			}
			catch (Exception ex)
			{
				PokazBladPobieraniaDanychAsync(ex);
			}
		}

		/// <summary>
		/// Runs on the worker thread and uses only the controller and the argument, never the
		/// controls.
		/// </summary>
		private void bgwDaneSprawy_DoWork(object sender, DoWorkEventArgs e)
		{
			e.Result = kontroler.DajSprawe(((SprawaSkrot)e.Argument).Id);
		}

		/// <summary>
		/// A case that is no longer the selected one when its data arrives is dropped.
		/// </summary>
		private void bgwDaneSprawy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// An error is reported even when its case is no longer selected; only a successful
			// result is checked against the selected case.
			if (e.Error != null)
			{
				PokazBladPobieraniaDanychAsync(e.Error);
			}
			else if (((Sprawa)e.Result).Id == this.wyswietlanaSprawa)
			{
				WyswietlDaneSprawy((Sprawa)e.Result);
			}
		}

		private void lnkPokazDaneOsoby_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PokazDaneOsobySprawy();
		}

		/// <summary>
		/// The filter is rebuilt only here, in btnFiltrWyczysc_Click through this handler, and on
		/// Load, so edits in the filter controls take effect on Apply.
		/// </summary>
		private void btnFiltrZastosuj_Click(object sender, EventArgs e)
		{
			AktualizujFiltrSpraw();
			OdswiezDaneAsync(false);
		}

		/// <summary>
		/// Resets every filter control to its empty state and then applies it, which stores a null
		/// filter and reloads the list.
		/// </summary>
		private void btnFiltrWyczysc_Click(object sender, EventArgs e)
		{
			foreach (var txt in new[] { txtFiltrOsobaImie, txtFiltrOsobaNazwisko, txtFiltrOsobaMiejscowosc, txtFiltrOsobaPESEL, txtFiltrMiejscowosc, txtFiltrZbiornikWodny, txtFiltrSpolecznaEvlaZa, txtFiltrSwiadek })
			{
				txt.Text = string.Empty;
			}
			ideFiltrDataOd.ValueIsDbNull = true;
			ideFiltrDataDo.ValueIsDbNull = true;
			cmbFiltrRodzajSprawy.SelectedIndex = 0;
			cmbFiltrWyroznienie.SelectedIndex = 0;
			wybFiltrMiejscaSkierowania.SortZlozonyAktywny = false;
			wybFiltrSposobZalatwienia.SortZlozonyAktywny = false;
			btnFiltrZastosuj_Click(sender, e);
		}

		private void btnDrukujSprawe_Click(object sender, EventArgs e)
		{
			if (wyswietlanaSprawa != null)
			{
				// The report title uses the number currently shown in the panel, which at this
				// point belongs to the shown case.
				WydrukSpraw(new[] { wyswietlanaSprawa.Value }, "Sprawa " + txtNumerSprawy.Text);
			}
		}

		private void btnDrukujListe_Click(object sender, EventArgs e)
		{
			// Prints every case of the last loaded list, not just the selected row; the print
			// button is disabled when that list is empty.
			WydrukSpraw(wyswietlaneSprawy.Select(s => s.Id).Distinct().ToArray(), "Wykaz spraw");
		}

		private void mnuStraznicyVELRIVIK_Click(object sender, EventArgs e)
		{
			// The guards dictionary opens with PozwolNaWybor off and is disposed when the modal
			// dialog closes.
			using (var frm = new Slowniki.FrmStraznicyVELRIVIK() { PozwolNaWybor = false })
			{
				frm.ShowDialog(this);
			}
		}

		private void mnuStatystyki_Click(object sender, EventArgs e)
		{
			// Modal statistics dialog, disposed after it closes; it takes nothing from this form's
			// filter or selection.
			using (var frm = new Statystyki.FrmStatystyki())
			{
				frm.ShowDialog(this);
			}
		}

		private void mnuSprawdzSpojnoscDanych_Click(object sender, EventArgs e)
		{
			using (var frm = new FrmSprawdzSpojnoscDanych())
			{
				frm.ShowDialog(this);
			}
		}

		#endregion
	}
}
