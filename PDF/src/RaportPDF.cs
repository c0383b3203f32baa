/*
 * Builds a PDF settings report for a WELTERIX time switch with MigraDocCore and PdfSharpCore, in
 * one of two forms chosen by the CreatePDF overload: a tariff program or an Astro program. Each
 * overload first calls WypiszNaglowek, which writes the project header and then the
 * daylight-saving changes through ZmianyCzasu. It then appends channel descriptions and
 * program-specific tables and paragraphs to the last section of the shared raport document, and
 * ends with space for signatures and a call to RenderujDokument. All methods share the raport
 * document and the scratch fields p and im, which every step overwrites. The static constructor
 * installs the font resolver before any instance exists, and the instance constructor calls
 * InicjujZasoby before either CreatePDF overload can run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using PdfSharpCore.Pdf;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using WELTERIX;
using WELTERIX.Devices;

namespace PDF
{
	/// <summary>
	/// Klasa generujaca raport w formacie PDF.
	/// </summary>
	public partial class RaportPDF
	{
		/// <summary>
		/// Obiekt reprezentujacy raport PDF.
		/// </summary>
		private Document raport;
		/// <summary>
		/// Folder plików tymczasowych
		/// </summary>
		private string temporaryFolder;
		/// <summary>
		/// Nazwa pliku graficznego przedstawiajacego styki rozwarte
		/// </summary>
		private string offSymbolName;
		/// <summary>
		/// Nazwa pliku graficznego przedstawiajacego styki zwarte
		/// </summary>
		private string onSymbolName;
		/// <summary>
		/// Nazwa pliku graficznego przedstawiajacego logo WELTERIX
		/// </summary>
		private string logoName;
		/// <summary>
		/// Sekcja w raporcie.
		/// </summary>
		private Section section;
		/// <summary>
		/// Obiekt paragrafowy w raporcie.
		/// </summary>
		private Paragraph p;
		/// <summary>
		/// Obiekt obrazu w raporcie.
		/// </summary>
		private Image im;
		/// <summary>
		/// Dokument XML z obliczeniami kosztow
		/// </summary>
		private XmlDocument obliczeniaXMLAstro;
		/// <summary>
		/// Dokument XML z obliczeniami kosztow
		/// </summary>
		public XmlDocument ObliczeniaXMLAstro { get { return obliczeniaXMLAstro; } set { obliczeniaXMLAstro = value; } }
		/// <summary>
		/// Kolejne numery rozkazow okolo-zegarowych.
		/// </summary>
		private int numerRozkazu = 1;

		/// <summary>
		/// Sets the fonts of every report once, before the first one is rendered.
		/// </summary>
		static RaportPDF()
		{
			// Runs once per process, before the first instance is created; the font resolver is a
			// global PdfSharpCore setting, so it applies to every PDF rendered in the same
			// process.
			PdfSharpCore.Fonts.GlobalFontSettings.FontResolver = new ReportFontResolver();
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="temporaryFolder">Podaj gdzie system ma tworzyc pliki tymczasowe</param>
		public RaportPDF(string temporaryFolder)
		{
			// Stored before InicjujZasoby runs, so the folder path already holds the caller's
			// value while that call executes.
			this.temporaryFolder = temporaryFolder;
			this.InicjujZasoby();
		}

		/// <summary>
		/// Wypisywanie naglowka raportu
		/// </summary>
		/// <param name="project">Obiekt programu abstrakcyjnego</param>
		private void WypiszNaglowek(WELTERIX.Project project)
		{
			// Adds an empty paragraph above the title through the section field, while every later
			// paragraph goes through raport.LastSection, so both must refer to the same section
			// for the header to come out in order.
			section.AddParagraph();
			Paragraph naglowek = section.AddParagraph("RAPORT USTAWIEŃ PRZEŁĄCZNIKA CZASOWEGO WELTERIX", "Heading1");
			naglowek.Format.SpaceAfter = Unit.FromMillimeter(10);

			// The device line is built once here and written further down as "name - description".
			string dt = project.Device.Name + " - " + project.Device.Description;
			// The file name and the save and modify dates are written only for a saved project; an
			// unsaved one goes straight to the project name, and the separator rule that closes
			// this block is skipped too.
			if (project.IsSaved)
			{
				//Nazwa pliku
				p = raport.LastSection.AddParagraph("Nazwa pliku: ", "Bold");
				// A left tab stop at 40 mm puts every value in one column after its bold label;
				// each labelled line below repeats the same pattern of label, tab stop, tab and
				// value in Normal style.
				p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
				p.AddTab();
				p.AddFormattedText(Path.GetFileName(project.ProjectName), "Normal");

				//Data utworzenia
				p = raport.LastSection.AddParagraph("Data utworzenia:", "Bold");
				p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
				p.AddTab();
				// Prints the day, the full month name in the current culture, the year and the
				// 24-hour time with seconds.
				p.AddFormattedText(project.DateTimeSaved.ToString("d MMMM yyyy HH:mm:ss"), "Normal");

				//Data modyfikacji
				p = raport.LastSection.AddParagraph("Data modyfikacji:", "Bold");
				p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
				p.AddTab();
				p.AddFormattedText(project.DateTimeModyfied.ToString("d MMMM yyyy HH:mm:ss"), "Normal");

				// An empty paragraph with a bottom border and 6 mm of space after it draws a
				// horizontal rule between report blocks; the same three lines recur after each
				// block.
				p = raport.LastSection.AddParagraph();
				p.Format.SpaceAfter = Unit.FromMillimeter(6);
				p.Format.Borders.Bottom.Visible = true;
			}

			//Nazwa zadania

			p = raport.LastSection.AddParagraph("Nazwa projektu: ", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			p.AddTab();
			p.AddFormattedText(project.FileName, "Normal");

			//Typ urzadzenia

			p = raport.LastSection.AddParagraph("Typ urządzenia: ", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			p.AddTab();
			p.AddFormattedText(dt, "Normal");
			// A negative first-line indent equal to the left indent makes a hanging indent: the
			// label starts at 0 mm and wrapped lines of a long device description start at 40 mm,
			// under the value column.
			p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
			p.Format.LeftIndent = Unit.FromMillimeter(40);

			//Opis sluzacy do zapewnienia funkcjonalnosci

			p = raport.LastSection.AddParagraph("Opis:", "Bold");
			// The same hanging indent as for the device type, set before the tab so that a
			// multi-line project description stays aligned at 40 mm.
			p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
			p.Format.LeftIndent = Unit.FromMillimeter(40);
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			p.AddTab();
			p.AddFormattedText(project.Description, "Normal");

			//Programujacy

			p = raport.LastSection.AddParagraph("Programujący:", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			p.AddTab();
			p.AddFormattedText(project.Programmer, "Normal");

			p = raport.LastSection.AddParagraph();
			p.Format.SpaceAfter = Unit.FromMillimeter(6);
			p.Format.Borders.Bottom.Visible = true;

			//Wypisanie zmian czasu
			ZmianyCzasu(project.Device.TimeSettings);
		}

		/// <summary>
		/// Wypisanie zmian czasu w bieżącym roku
		/// </summary>
		/// <param name="timeSettings">Ustawienia czasu urządzenia</param>
		private void ZmianyCzasu(TimeSettings timeSettings)
		{
			// The year comes from the system clock, not from the project, so the printed time
			// changes are those of the year in which the report is generated.
			int rok = DateTime.Now.Year;
			p = raport.LastSection.AddParagraph("Zmiany czasu (" + rok + "r.):", "Bold");
			// When time changes are disabled, only one "no changes" line is written; either way
			// the block ends with the separator rule below.
			if (timeSettings.Enabled)
			{
				p = raport.LastSection.AddParagraph("Z → L - zmiana czasu z zimowego na letni: ", "Normal");
				// GetBegin and GetEnd take the year and return the switch moments, printed with
				// the day, the full month name, the year and the time without seconds.
				p.AddText(timeSettings.GetBegin(rok).ToString("d MMMM yyyy HH:mm"));
				p = raport.LastSection.AddParagraph("L → Z - zmiana czasu z letniego na zimowy: ", "Normal");
				p.AddText(timeSettings.GetEnd(rok).ToString("d MMMM yyyy HH:mm"));
			}
			else
				raport.LastSection.AddParagraph("brak zmian czasu", "Normal");

			p = raport.LastSection.AddParagraph();
			p.Format.SpaceAfter = Unit.FromMillimeter(6);
			p.Format.Borders.Bottom.Visible = true;
		}

		/// <summary>
		/// Tworzy obiekt PDF i eksportuje do pliku
		/// </summary>
		/// <param name="project">Obiekt programu abstrakcyjnego</param>
		/// <param name="welterix">Obiekt programu przełączeniowego</param>
		/// <param name="liczbaKanalow">Liczba kanałów urządzenia</param>
		/// <param name="fullFilename">Pełna ścieżka do pliku do którego zostanei zrenderowany plik PDF</param>
		/// <param name="addSwitchInfo">Wartość true oznacza, że do pliku załącznik A będą dodane przełączenia w danym okresie czasu</param>
		/// <param name="from">Początek przedziału czasowego do dodania przełączeń</param>
		/// <param name="to">Koniec przedziału czasowego do dodania przełączeń</param>
		/// <param name="openAfterCreate">Otwórz plik PDF po utworzeniu</param>
		public void CreatePDF(WELTERIX.Project project, WELTERIXTariff welterix, ChannelCount liczbaKanalow, string fullFilename, bool addSwitchInfo, DateTime from, DateTime to, bool openAfterCreate)
		{
			// Paragraphs pile up in raport.LastSection, so the order of the calls in this method
			// is the order of the blocks in the PDF.
			this.WypiszNaglowek(project);
			//opisy styków
			p = raport.LastSection.AddParagraph("Opis kanałów:\t", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			im = raport.LastSection.LastParagraph.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			raport.LastSection.LastParagraph.AddFormattedText(" - styki rozwarte,  ", "Normal");
			im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			raport.LastSection.LastParagraph.AddFormattedText(" - styki zwarte, ", "Normal");

			// Channel 1 is always described; in the tariff report it is labelled as tariff
			// control.
			p = raport.LastSection.AddParagraph();
			p.Format.LeftIndent = Unit.Parse("0.5cm");
			p.AddFormattedText("Kanał 1 (CH1):\t", "Bold");
			p.AddText("styki 3 i 4 listwy zaciskowej - sterowanie taryfą");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);

			// This paragraph is created for any channel count, but only ChannelCount.Two fills it;
			// otherwise it stays empty and renders as a blank line.
			p = raport.LastSection.AddParagraph();
			if (liczbaKanalow == ChannelCount.Two)
			{
				p.Format.LeftIndent = Unit.Parse("0.5cm");
				p.AddFormattedText("Kanał 2 (CH2):\t", "Bold");
				p.AddText("styki 3 i 5 listwy zaciskowej  - sterowanie taryfą");
				p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			}

			p = raport.LastSection.AddParagraph();
			p.Format.SpaceAfter = Unit.FromMillimeter(6);
			p.Format.Borders.Bottom.Visible = true;

			raport.LastSection.AddParagraph("Parametry programu przełączeń:", "Bold");
			raport.LastSection.AddParagraph();

			// Holiday commands are listed before the regular commands.
			this.WypiszListeRozkazowSwiatecznych(welterix, liczbaKanalow);
			this.WypiszListeRozkazow(welterix, liczbaKanalow);

			// Only element 0 of HolidayCommands is checked, so the collection needs at least one
			// element; the holiday list is written only when that first entry holds commands.
			if (welterix.HolidayCommands[0].HolidayCommandCollection.Count != 0)
			{
				this.WypiszSwieta(welterix);
			}

			// The notes on attachments come before the signatures, while attachment A itself is
			// appended after them, and only when addSwitchInfo is true, using the from–to range.
			DodajInformacjeOZalacznikach(welterix, addSwitchInfo);

			//podpisy inwestora i wykonwaw
			this.WstawMiejsceNaPodpisy();

			if (addSwitchInfo)
				DodajZalacznikA(project, welterix, liczbaKanalow, from, to);

			// Lays out the whole document once before RenderujDokument writes it to fullFilename;
			// the renderer object rend is not passed on.
			MigraDocCore.Rendering.DocumentRenderer rend = new DocumentRenderer(raport);
			rend.PrepareDocument();
			RenderujDokument(fullFilename, openAfterCreate);

		}

		/// <summary>
		/// Tworzy obiekt PDF i eksportuje do pliku
		/// </summary>
		/// <param name="project">Obiekt programu abstrakcyjnego</param>
		/// <param name="astro">Obiekt programu Astro</param>
		/// <param name="fullFilename">Pełna ścieżka do pliku do którego zostanei zrenderowany plik PDF</param>
		public void CreatePDF(WELTERIX.Project project, WELTERIXAstro astro, string fullFilename, bool openAfterCreate)
		{
			// Writes the same header and channel legend as the tariff overload, but both channels
			// are always described, here as lighting control.
			this.WypiszNaglowek(project);
			//opisy styków
			p = raport.LastSection.AddParagraph("Opis kanałów:\t", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			im = raport.LastSection.LastParagraph.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			raport.LastSection.LastParagraph.AddFormattedText(" - styki rozwarte,  ", "Normal");
			im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			raport.LastSection.LastParagraph.AddFormattedText(" - styki zwarte, ", "Normal");

			p = raport.LastSection.AddParagraph();
			p.Format.LeftIndent = Unit.Parse("0.5cm");
			p.AddFormattedText("Kanał 1 (CH1):\t", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			p.AddText("styki 3 i 4 listwy zaciskowej - sterowanie oświetleniem");

			p = raport.LastSection.AddParagraph();
			p.Format.LeftIndent = Unit.Parse("0.5cm");
			p.AddFormattedText("Kanał 2 (CH2):\t", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
			p.AddText("styki 3 i 5 listwy zaciskowej - sterowanie oświetleniem");

			p = raport.LastSection.AddParagraph();
			p.Format.SpaceAfter = Unit.FromMillimeter(6);
			p.Format.Borders.Bottom.Visible = true;

			// Layout is prepared at this point, before any of the Astro parameters below are
			// appended.
			MigraDocCore.Rendering.DocumentRenderer rend = new DocumentRenderer(raport);
			rend.PrepareDocument();

			raport.LastSection.AddParagraph("Parametry programu przełączeń:", "Bold");
			raport.LastSection.AddParagraph();

			p = raport.LastSection.AddParagraph("Lokalizacja:", "Bold");
			p.AddFormattedText("\tnumer strefy:", "Normal");
			// The stored longitude and latitude are printed plus one under the "zone number"
			// label, so a stored 0 appears as 1.
			p.AddFormattedText(String.Format("\tLon = {0}", astro.Position.Longitude+1), "Normal");
			p = raport.LastSection.AddParagraph("\t\tnumer strefy:", "Normal");
			p.AddFormattedText(String.Format("\tLat = {0}", astro.Position.Latitude+1), "Normal");

			raport.LastSection.AddParagraph();

			p = raport.LastSection.AddParagraph("Korekty    ", "Bold");
			p.AddFormattedText("wyłączenia i włączenia kanałów w stosunku do wschodów i zachodów słońca wyrażone w minutach.", "Normal");

			p = raport.LastSection.AddParagraph();
			p.Format.Alignment = ParagraphAlignment.Center;

			// The correction type also gives the number of entries: 1 for the whole year, 4 for
			// quarters and 12 for months; each channel has one sunrise correction and one sunset
			// correction.
			int sunriseCorrectionTypeOne = (int)astro.SunriseCorrection[0].CorrectionType;
			int sunriseCorrectionTypeTwo = (int)astro.SunriseCorrection[1].CorrectionType;
			int sunsetCorrectionTypeOne = (int)astro.SunsetCorrection[0].CorrectionType;
			int sunsetCorrectionTypeTwo = (int)astro.SunsetCorrection[1].CorrectionType;

			// The largest of the four types sets the number of data rows; for example, types 12,
			// 4, 1 and 1 give 12 rows. The quarterly group then fills only the first four data
			// rows, the yearly groups only the first one, and their remaining cells stay empty.
			int max = Math.Max(sunriseCorrectionTypeOne, Math.Max(sunriseCorrectionTypeTwo, Math.Max(sunsetCorrectionTypeOne, sunsetCorrectionTypeTwo)));

			// Twelve columns form four groups of number, period and correction in minutes: CH1
			// sunrise, CH1 sunset, CH2 sunrise and CH2 sunset. Each group is 39.2 mm wide, 156.8
			// mm in all.
			Table table = raport.LastSection.AddTable();
			table.Borders.Width = 0.5;
			table.Borders.Visible = true;
			table.TopPadding = 1;
			table.BottomPadding = 1;
			table.AddColumn("6.7mm"); // numer
			table.AddColumn("22.5mm"); // data
			table.AddColumn("10mm"); // korekta
			table.AddColumn("6.7mm"); // numer
			table.AddColumn("22.5mm"); // data
			table.AddColumn("10mm"); // korekta
			table.AddColumn("6.7mm"); // numer
			table.AddColumn("22.5mm"); // data
			table.AddColumn("10mm"); // korekta
			table.AddColumn("6.7mm"); // numer
			table.AddColumn("22.5mm"); // data
			table.AddColumn("10mm"); // korekta

			// Rows 0 and 1 are kept for the headers, which are filled after the loop, so the data
			// rows start at index 2.
			Row row = table.AddRow();
			row = table.AddRow();

			for (int i = 0; i < max; i++)
			{
				row = table.AddRow();
				//rano 1
				switch (sunriseCorrectionTypeOne)
				{
				// A whole-year correction has one entry, written only in the first data row.
				case 1: // cały rok
					if (i < 1)
					{
						row.Cells[0].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[1].AddParagraph("Cały rok");
						row.Cells[2].AddParagraph(astro.SunriseCorrection[0].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				case 4: // kwartal
					if (i < 4)
					{
						row.Cells[0].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[1].AddParagraph("Kwartał");
						row.Cells[2].AddParagraph(astro.SunriseCorrection[0].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				// A month case needs no bound check as long as every type is 1, 4 or 12, because
				// then i stays at 11 or below. The month name comes from a fixed date whose year
				// plays no part and is formatted in the current culture.
				case 12: // miesiac
					row.Cells[0].AddParagraph(String.Format("{0}", i + 1));//numer
					p = row.Cells[1].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
					p.Format.Alignment = ParagraphAlignment.Left;
					p.Format.LeftIndent = Unit.FromMillimeter(1);
					row.Cells[2].AddParagraph(astro.SunriseCorrection[0].CorrectionArray[i].TotalMinutes.ToString());
					break;
				}

				//wieczór 1
				switch (sunsetCorrectionTypeOne)
				{
				// Uses the same three cases as sunrise, placed in columns 3–5 and read from
				// SunsetCorrection[0].
				case 1: // cały rok
					if (i < 1)
					{
						row.Cells[3].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[4].AddParagraph("Cały rok");
						row.Cells[5].AddParagraph(astro.SunsetCorrection[0].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				case 4: // kwartal
					if (i < 4)
					{
						row.Cells[3].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[4].AddParagraph("Kwartał");
						row.Cells[5].AddParagraph(astro.SunsetCorrection[0].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				case 12: // miesiac
					row.Cells[3].AddParagraph(String.Format("{0}", i + 1));//numer
					p = row.Cells[4].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
					p.Format.Alignment = ParagraphAlignment.Left;
					p.Format.LeftIndent = Unit.FromMillimeter(1);
					row.Cells[5].AddParagraph(astro.SunsetCorrection[0].CorrectionArray[i].TotalMinutes.ToString());
					break;
				}

				//rano 2
				switch (sunriseCorrectionTypeTwo)
				{
				// Channel 2 mirrors channel 1 in columns 6–11, using index 1 of the correction
				// arrays.
				case 1: // cały rok
					if (i < 1)
					{
						row.Cells[6].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[7].AddParagraph("Cały rok");
						row.Cells[8].AddParagraph(astro.SunriseCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				case 4: // kwartal
					if (i < 4)
					{
						row.Cells[6].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[7].AddParagraph("Kwartał");
						row.Cells[8].AddParagraph(astro.SunriseCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				case 12: // miesiac
					row.Cells[6].AddParagraph(String.Format("{0}", i + 1));//numer
					p = row.Cells[7].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
					p.Format.Alignment = ParagraphAlignment.Left;
					p.Format.LeftIndent = Unit.FromMillimeter(1);
					row.Cells[8].AddParagraph(astro.SunriseCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
					break;
				}

				//wieczór 2
				switch (sunsetCorrectionTypeTwo)
				{
				case 1: // cały rok
					if (i < 1)
					{
						row.Cells[9].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[10].AddParagraph("Cały rok");
						row.Cells[11].AddParagraph(astro.SunsetCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				case 4: // kwartal
					if (i < 4)
					{
						row.Cells[9].AddParagraph(String.Format("{0}", i + 1));
						row.Cells[10].AddParagraph("Kwartał");
						row.Cells[11].AddParagraph(astro.SunsetCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
					}
					break;
				case 12: // miesiac
					row.Cells[9].AddParagraph(String.Format("{0}", i + 1));//numer
					p = row.Cells[10].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
					p.Format.Alignment = ParagraphAlignment.Left;
					p.Format.LeftIndent = Unit.FromMillimeter(1);
					row.Cells[11].AddParagraph(astro.SunsetCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
					break;
				}
			}

			table.Format.Alignment = ParagraphAlignment.Center;
			// MergeRight = 5 joins six cells, so each channel title spans both its sunrise group
			// and its sunset group.
			table.Rows[0].Cells[0].MergeRight = 5;
			table.Rows[0].Cells[6].MergeRight = 5;
			table.Rows[0].Cells[0].AddParagraph("Kanał 1 (CH1)").Format.Font.Bold = true;
			table.Rows[0].Cells[6].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;

			// MergeRight = 2 joins the three columns of each group under one label.
			table.Rows[1].Cells[0].MergeRight = 2;
			table.Rows[1].Cells[3].MergeRight = 2;
			table.Rows[1].Cells[6].MergeRight = 2;
			table.Rows[1].Cells[9].MergeRight = 2;
			table.Rows[1].Format.Alignment = ParagraphAlignment.Left;

			// Sunrise groups are labelled as switch-off corrections with the open-contact symbol,
			// and sunset groups as switch-on corrections with the closed-contact symbol.
			p = table.Rows[1].Cells[0].AddParagraph("Korekty wyłączenia   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			p = table.Rows[1].Cells[3].AddParagraph("Korekty włączenia   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			p = table.Rows[1].Cells[6].AddParagraph("Korekty wyłączenia   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			p = table.Rows[1].Cells[9].AddParagraph("Korekty włączenia   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			raport.LastSection.AddParagraph();

			raport.LastSection.AddParagraph("Przerwy nocne:", "Bold");
			p = raport.LastSection.AddParagraph();
			// The night-break table sits in a 14 cm frame centred on the page; its four 3.5 cm
			// columns fill exactly that width.
			TextFrame paramsFrame = raport.LastSection.AddTextFrame();
			paramsFrame.Width = "14.0cm";
			paramsFrame.Height = "1.5cm";
			paramsFrame.Left = ShapePosition.Center;
			Table sh;

			sh = paramsFrame.AddTable();
			sh.Borders.Width = 0.5;
			sh.Borders.Visible = true;
			sh.TopPadding = 1;
			sh.BottomPadding = 1;
			sh.AddColumn("3.5cm");
			sh.AddColumn("3.5cm");
			sh.AddColumn("3.5cm");
			sh.AddColumn("3.5cm");

			// Creates three rows: channel titles, begin and end labels, and the times; row keeps
			// the third one for the values.
			sh.AddRow();
			sh.AddRow();
			row = sh.AddRow();

			sh.Rows[0].Cells[0].MergeRight = 1;
			sh.Rows[0].Cells[2].MergeRight = 1;
			sh.Rows[0].Cells[0].AddParagraph("Kanał 1 (CH1)").Format.Font.Bold = true;
			sh.Rows[0].Cells[2].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;
			// An inactive break prints "Niezaprogramowany" in both of its cells instead of times.
			if (!astro.NightBreak[0].Active)
			{
				row.Cells[0].AddParagraph("Niezaprogramowany");
				row.Cells[1].AddParagraph("Niezaprogramowany");
			}
			else
			{
				// The hours are the truncated TotalHours and the minutes are padded to two digits,
				// so 22 h 5 min prints as 22:05 and 25 h 30 min prints as 25:30 rather than
				// wrapping past midnight.
				row.Cells[0].AddParagraph(String.Format("Od godziny   {0}:{1:00}",
					(int)astro.NightBreak[0].Begin.TotalHours,
					astro.NightBreak[0].Begin.Minutes));
				row.Cells[1].AddParagraph(String.Format("Do godziny   {0}:{1:00}",
					(int)astro.NightBreak[0].End.TotalHours,
					astro.NightBreak[0].End.Minutes));
			}

			if (!astro.NightBreak[1].Active)
			{
				row.Cells[2].AddParagraph("Niezaprogramowany");
				row.Cells[3].AddParagraph("Niezaprogramowany");
			}
			else
			{
				row.Cells[2].AddParagraph(String.Format("Od godziny   {0}:{1:00}",
					(int)astro.NightBreak[1].Begin.TotalHours,
					astro.NightBreak[1].Begin.Minutes));
				row.Cells[3].AddParagraph(String.Format("Do godziny   {0}:{1:00}",
					(int)astro.NightBreak[1].End.TotalHours,
					astro.NightBreak[1].End.Minutes));
			}

			// Centres only the channel titles; the label row and the time row keep the table's
			// default alignment.
			foreach (Cell c in sh.Rows[0].Cells)
				c.Format.Alignment = ParagraphAlignment.Center;

			p = sh.Rows[1].Cells[0].AddParagraph("Początek   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			p = sh.Rows[1].Cells[1].AddParagraph("Koniec   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			p = sh.Rows[1].Cells[2].AddParagraph("Początek   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			p = sh.Rows[1].Cells[3].AddParagraph("Koniec   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			raport.LastSection.AddParagraph();

			p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni świąteczne - ", "Bold");
			// Holiday deactivation is shown as "aktywna" or "nie aktywna" and is followed by the
			// holiday list from WypiszSwieta.
			string holidayDact = astro.Deactivation.DeactivateNightBreakInHolidays ? "aktywna" : "nie aktywna";
			p.AddFormattedText(holidayDact, "Bold");
			this.WypiszSwieta(astro);
			p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni tygodnia - ", "Bold");
			p.Format.SpaceBefore = 6;
			p.Format.SpaceAfter = 6;
			p = raport.LastSection.AddParagraph("Ustawione dni: ", "Normal");
			p.Format.LeftIndent = 5;
			p.Format.SpaceAfter = 6;

			// The weekday setting is a bit mask read from the high bit down, 0x80 for Monday
			// through 0x02 for Sunday; bit 0x01 is not read here.
			int dniWolne = (int)astro.Deactivation.DeactivateNightBreakInSelectedDaysOfWeek;
			string tmp = String.Empty;

			if ((dniWolne & 0x80/*Poniedzialek*/) == 0x80)
				tmp+= "Poniedziałek, ";
			if ((dniWolne & 0x40/*Wtorek*/) == 0x40)
				tmp+= "Wtorek, ";
			if ((dniWolne & 0x20/*Sroda*/) == 0x20)
				tmp+= "Środa, ";
			if ((dniWolne & 0x10/*Czwartek*/) == 0x10)
				tmp+= "Czwartek, ";
			if ((dniWolne & 0x8/*Piatek*/) == 0x8)
				tmp+= "Piątek, ";
			if ((dniWolne & 0x4/*Sobota*/) == 0x4)
				tmp += "Sobota, ";
			if ((dniWolne & 0x2/*Niedziela*/) == 0x2)
				tmp+= "Niedziela";

			// Every day except Sunday adds a trailing separator, which is cut off when Sunday is
			// not set. For example, 0x84 gives "Poniedziałek, Sobota, ", trimmed to "Poniedziałek,
			// Sobota"; 0x82 gives "Poniedziałek, Niedziela" unchanged; 0 leaves the list empty.
			if (tmp.EndsWith(", "))
				tmp = tmp.Remove(tmp.Length - 2, 2);
			p.AddFormattedText(tmp);

			// The heading is split over two bold paragraphs, and the status is appended to the
			// second one.
			p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio przed", "Bold");
			p = raport.LastSection.AddParagraph("dniem świątecznym lub przed wybranym dniem tygodnia - ", "Bold");
			string holidayBeforeDact;

			if (astro.Deactivation.DeactivateNightBreakInDayBeforeHoliday)
				holidayBeforeDact = "aktywna";
			else
				holidayBeforeDact = "nie aktywna";
			p.AddFormattedText(holidayBeforeDact);
			p.Format.SpaceAfter = 6;
			p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio po", "Bold");
			p = raport.LastSection.AddParagraph("dniu świątecznym lub po wybranym dniu tygodnia - ", "Bold");
			string holidayAfterDact;

			if (astro.Deactivation.DeactivateNightBreakInDayAfterHoliday)
				holidayAfterDact = "aktywna";
			else
				holidayAfterDact = "nie aktywna";
			p.AddFormattedText(holidayAfterDact);
			// One-time commands come first, then the cost calculation, which reads whatever
			// ObliczeniaXMLAstro holds at this moment, so the caller sets that property before
			// calling this overload.
			this.DodajParagrafRozkazyJednorazowe(astro);

			this.DodajObliczeniaKosztowAstro(this.ObliczeniaXMLAstro);
			// Signature space goes last, after all the content, and then the document is written
			// to fullFilename.
			this.WstawMiejsceNaPodpisy();
			RenderujDokument(fullFilename, openAfterCreate);

		}
	}
}
