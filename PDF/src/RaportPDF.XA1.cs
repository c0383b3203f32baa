/*
 * Builds the PDF report for a WELTERIXHybridXA1 astronomical switch, showing only channel 2, whose
 * settings sit at index 1 of each per-channel collection. CreatePDF appends to the shared `raport`
 * document in page order. The order is header, a legend of the off/on symbols, location, the
 * sunrise/sunset correction table, the night-break table and the deactivation settings. It then
 * calls the cost, signature and rendering steps of the partial class. The paragraph and image
 * fields `p` and `im` are reused scratch references, and each block reassigns them before
 * formatting.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Windows.Forms;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore;

using WELTERIX;
using WELTERIX.Devices;

using MathSet;


namespace PDF
{
	/// <summary>
	/// Klasa generująca raport do pliku PDF
	/// </summary>
	public partial class RaportPDF
	{
		public void CreatePDF(Project project, WELTERIXHybridXA1 astro1C, string fullFilename, bool addSwitchInfo, DateTime from, DateTime to, bool openAfterCreate)
		{
			// The header must come first because every later block appends to
			// `raport.LastSection`.
			WypiszNaglowek(project);
			
			#region Opis piktogramów w szablonie
			p = raport.LastSection.AddParagraph("Opis kanałów:\t", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), MigraDocCore.DocumentObjectModel.TabAlignment.Left);
			// Later images add to the last paragraph, so the symbols and their captions land on
			// the same "Opis kanałów" line after the 40 mm tab.
			im = raport.LastSection.LastParagraph.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			raport.LastSection.LastParagraph.AddFormattedText(" - styki rozwarte,  ", "Normal");
			im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			raport.LastSection.LastParagraph.AddFormattedText(" - styki zwarte, ", "Normal");

			p = raport.LastSection.AddParagraph();
			p.Format.LeftIndent = "0.5cm";
			p.AddFormattedText("Kanał 2 (CH2):\t", "Bold");
			p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), MigraDocCore.DocumentObjectModel.TabAlignment.Left);
			p.AddText("styki 3 i 5 listwy zaciskowej  - sterowanie oświetleniem");

			// This empty paragraph only draws a bottom border, acting as a separator line below
			// the legend.
			p = raport.LastSection.AddParagraph();
			p.Format.SpaceAfter = Unit.FromMillimeter(6);
			p.Format.Borders.Bottom.Visible = true;

			#endregion

			DocumentRenderer docRenderer = new DocumentRenderer(raport);
			docRenderer.PrepareDocument();

			raport.LastSection.AddParagraph("Parametry programu przełączeń:", "Bold");
			raport.LastSection.AddParagraph();
			p = raport.LastSection.AddParagraph("Lokalizacja:", "Bold");
			p.AddFormattedText("\tnumer strefy:", "Normal");
			// The printed value is one more than the stored one: a stored Longitude of 20 appears
			// as "Lon = 21". The same applies to Latitude below.
			p.AddFormattedText(string.Format("\tLon = {0}", astro1C.Position.Longitude + 1), "Normal");
			p = raport.LastSection.AddParagraph("\t\tnumer strefy:", "Normal");
			p.AddFormattedText(string.Format("\tLat = {0}", astro1C.Position.Latitude + 1), "Normal");

			raport.LastSection.AddParagraph();
			p = raport.LastSection.AddParagraph("Korekty    ", "Bold");
			p.AddFormattedText("wyłączenia i włączenia kanałów w stosunku do wschodów i zachodów słońca wyrażone w minutach.", "Normal");

			p = raport.LastSection.AddParagraph();
			p.Format.Alignment = ParagraphAlignment.Center;
			int maxRowsIndex = 0, A = 0, B = 0;
			
			// CorrectionType is read as a period count. The switches below handle 1 (whole year),
			// 4 (quarters) and 12 (months).
			A = (int)astro1C.SunriseCorrection[1].CorrectionType;
			B = (int)astro1C.SunsetCorrection[1].CorrectionType;
			// Both halves share one table, so it gets as many data rows as the longer side. For
			// example, A = 4 and B = 12 give 12 rows, and the sunrise half stays blank from row 5
			// on.
			maxRowsIndex = Math.Max(A, B);

			Table tableSunCorrection = raport.LastSection.AddTable();
			tableSunCorrection.Borders.Width = 0.5;
			tableSunCorrection.Borders.Visible = true;
			tableSunCorrection.TopPadding = 1;
			tableSunCorrection.BottomPadding = 1;
			// Six columns form two mirrored groups of number / period / ΔT. Cells 0–2 hold sunrise
			// corrections and cells 3–5 hold sunset corrections.
			tableSunCorrection.AddColumn("7mm");
			tableSunCorrection.AddColumn("26.5mm");
			tableSunCorrection.AddColumn("9mm");
			tableSunCorrection.AddColumn("7mm");
			tableSunCorrection.AddColumn("26.5mm");
			tableSunCorrection.AddColumn("9mm");

			Unit cellPadding = 0;
			//row0
			tableSunCorrection.AddRow();
			Row row1 = tableSunCorrection.AddRow();
			Row row2 = tableSunCorrection.AddRow();
			Row row;

			for (int i = 0; i < maxRowsIndex; i++)
			{
				row = tableSunCorrection.AddRow();
				switch (A)
				{
					case 1:
						// The guard keeps a one-period side from reading CorrectionArray past
						// index 0 when the other side needs more rows.
						if (i < 1)
						{
							row.Cells[0].AddParagraph(string.Format("{0}", i + 1));
							p = row.Cells[1].AddParagraph("Cały rok");
							p.Format.Alignment = ParagraphAlignment.Left;
							p.Format.LeftIndent = Unit.FromMillimeter(1);
							row.Cells[2].AddParagraph(astro1C.SunriseCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
						}
						break;
					case 4:
						if (i < 4)
						{
							row.Cells[0].AddParagraph(string.Format("{0}", i + 1));
							p = row.Cells[1].AddParagraph((i + 1).ToString() + ". Kwartał");
							p.Format.Alignment = ParagraphAlignment.Left;
							p.Format.LeftIndent = Unit.FromMillimeter(1);
							row.Cells[2].AddParagraph(astro1C.SunriseCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
						}
						break;
					// There is no guard here because 12 is the largest handled count, so `i` stays
					// below 12 whenever both types are 1, 4 or 12.
					case 12:
						row.Cells[0].AddParagraph(string.Format("{0}", i + 1));
						// Only the month of the fixed date matters. Its full name, formatted in
						// the current culture, becomes the period label: i = 0 gives January's
						// name.
						p = row.Cells[1].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
						p.Format.Alignment = ParagraphAlignment.Left;
						p.Format.LeftIndent = Unit.FromMillimeter(1);
						row.Cells[2].AddParagraph(astro1C.SunriseCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
						break;
				}
				switch (B)
				{
					case 1:
						if (i < 1)
						{
							row.Cells[3].AddParagraph(string.Format("{0}", i + 1));
							p = row.Cells[4].AddParagraph("Cały rok");
							p.Format.Alignment = ParagraphAlignment.Left;
							p.Format.LeftIndent = Unit.FromMillimeter(1);
							row.Cells[5].AddParagraph(astro1C.SunsetCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
						}
						break;
					case 4:
						if (i < 4)
						{
							row.Cells[3].AddParagraph(string.Format("{0}", i + 1));
							p = row.Cells[4].AddParagraph((i + 1).ToString() + ". Kwartał");
							p.Format.Alignment = ParagraphAlignment.Left;
							p.Format.LeftIndent = Unit.FromMillimeter(1);
							row.Cells[5].AddParagraph(astro1C.SunsetCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
						}
						break;
					case 12:
						row.Cells[3].AddParagraph(string.Format("{0}", i + 1));
						p = row.Cells[4].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
						p.Format.Alignment = ParagraphAlignment.Left;
						p.Format.LeftIndent = Unit.FromMillimeter(1);
						row.Cells[5].AddParagraph(astro1C.SunsetCorrection[1].CorrectionArray[i].TotalMinutes.ToString());
						break;
				}
			}
			tableSunCorrection.Format.Alignment = ParagraphAlignment.Center;
			// MergeRight = 5 spans the title across all six columns. Row 1 then merges three
			// columns per half for the two group captions.
			tableSunCorrection.Rows[0].Cells[0].MergeRight = 5;
			tableSunCorrection.Rows[0].Cells[0].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;
			tableSunCorrection.Rows[1].Cells[0].MergeRight = 2;
			tableSunCorrection.Rows[1].Cells[3].MergeRight = 2;
			tableSunCorrection.Rows[1].Format.Alignment=ParagraphAlignment.Left;
			// The sunrise half is captioned as switch-off corrections with the off symbol. The
			// sunset half is captioned as switch-on corrections with the on symbol.
			p = tableSunCorrection.Rows[1].Cells[0].AddParagraph("Korekty wyłączenia   ");
			p.Format.Alignment = ParagraphAlignment.Center;
			im = p.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			p = tableSunCorrection.Rows[1].Cells[3].AddParagraph("Korekty włączenia   ");
			p.Format.Alignment = ParagraphAlignment.Center;
			im = p.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);

			p = tableSunCorrection.Rows[2].Cells[0].AddParagraph("Lp.");
			p = tableSunCorrection.Rows[2].Cells[1].AddParagraph("Okres");
			p = tableSunCorrection.Rows[2].Cells[2].AddParagraph("ΔT");
			p = tableSunCorrection.Rows[2].Cells[3].AddParagraph("Lp.");
			p = tableSunCorrection.Rows[2].Cells[4].AddParagraph("Okres");
			p = tableSunCorrection.Rows[2].Cells[5].AddParagraph("ΔT");
			// Zakończenie tabeli korekt
			raport.LastSection.AddParagraph();
			raport.LastSection.AddParagraph("Przerwy nocne:", "Bold");
			p = raport.LastSection.AddParagraph();
			// Rozpoczęcie tabeli przerw nocnych (dla CH2)

			Table tableNightBreak = raport.LastSection.AddTable();
			tableNightBreak.Borders.Width = 0.5;
			tableNightBreak.Borders.Visible = true;
			tableNightBreak.TopPadding = 1;
			tableNightBreak.BottomPadding = 1;
			// The two 4.25 cm columns total 8.5 cm. Row 0 holds the merged title, row 1 the
			// start/end captions and row 2 the times.
			tableNightBreak.AddColumn("4.25cm");
			tableNightBreak.AddColumn("4.25cm");

			tableNightBreak.AddRow();
			tableNightBreak.AddRow();
			tableNightBreak.AddRow();
			tableNightBreak.Rows[0].Cells[0].MergeRight = 1;
			tableNightBreak.Rows[0].Cells[0].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;
			
			// Ch2
			if (!astro1C.NightBreak[1].Active)
			{
				tableNightBreak.Rows[2].Cells[0].AddParagraph("Niezaprogramowany");
				tableNightBreak.Rows[2].Cells[1].AddParagraph("Niezaprogramowany");
			}
			else
			{
				// Hours come from (int)TotalHours and minutes are padded to two digits. A Begin of
				// 22:05 prints "22:05", and a span over one day, such as 1.02:00, would print
				// "26:00".
				tableNightBreak.Rows[2].Cells[0].AddParagraph(string.Format("Od godziny   {0}:{1:00}", (int)astro1C.NightBreak[1].Begin.TotalHours, astro1C.NightBreak[1].Begin.Minutes));
				tableNightBreak.Rows[2].Cells[1].AddParagraph(string.Format("Do godziny   {0}:{1:00}", (int)astro1C.NightBreak[1].End.TotalHours, astro1C.NightBreak[1].End.Minutes));
			}
			foreach (Cell cell in tableNightBreak.Rows[0].Cells)
				cell.Format.Alignment = ParagraphAlignment.Center;
			p = tableNightBreak.Rows[1].Cells[0].AddParagraph("Początek   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(offSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			p = tableNightBreak.Rows[1].Cells[1].AddParagraph("Koniec   ");
			p.Format.LeftIndent = Unit.FromMillimeter(2);
			im = p.AddImage(onSymbolName);
			im.LockAspectRatio = true;
			im.Height = Unit.FromPoint(9);
			// Koniec tabeli przerw nocnych

			raport.LastSection.AddParagraph();

			p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni świąteczne - ", "Bold");
			// Only this flag is printed as text. WypiszSwieta is then given the whole device to
			// add its holiday content below the line.
			string active = astro1C.Deactivation.DeactivateNightBreakInHolidays ? "aktywna" : "nie aktywna";
			p.AddFormattedText(active, "Bold");
			WypiszSwieta(astro1C);

			// SelectedDays is tested as a set of bit flags. None means no weekday deactivates the
			// night break.
			SelectedDays selectedDays = astro1C.Deactivation.DeactivateNightBreakInSelectedDaysOfWeek;
			
			p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni tygodnia - ", "Bold");
			active = selectedDays == SelectedDays.None ? "nie aktywna" : "aktywna";
			p.AddFormattedText(active, "Bold");
			p.Format.SpaceBefore = 6;
			p.Format.SpaceAfter = 6;

			if (selectedDays != SelectedDays.None)
			{
				p = raport.LastSection.AddParagraph("Ustawione dni: ", "Normal");
				p.Format.LeftIndent = 5;
				p.Format.SpaceAfter = 6;
				string dni = string.Empty;
				// Each set day appends its name followed by ", ". Sunday is added last without a
				// separator.
				if ((selectedDays & SelectedDays.Monday) == SelectedDays.Monday)
					dni += "Poniedziałek, ";
				if ((selectedDays & SelectedDays.Tuesday) == SelectedDays.Tuesday)
					dni += "Wtorek, ";
				if ((selectedDays & SelectedDays.Wednesday) == SelectedDays.Wednesday)
					dni += "Środa, ";
				if ((selectedDays & SelectedDays.Thursday) == SelectedDays.Thursday)
					dni += "Czwartek, ";
				if ((selectedDays & SelectedDays.Friday) == SelectedDays.Friday)
					dni += "Piątek, ";
				if ((selectedDays & SelectedDays.Saturday) == SelectedDays.Saturday)
					dni += "Sobota, ";
				if ((selectedDays & SelectedDays.Sunday) == SelectedDays.Sunday)
					dni += "Niedziela";
				// This removes the dangling separator when Sunday is not set. For example, Monday
				// | Friday builds "Poniedziałek, Piątek, ", which is cut to "Poniedziałek,
				// Piątek".
				if (dni.EndsWith(", "))
					dni = dni.Remove(dni.Length - 2, 2);
				p.AddFormattedText(dni);
			}


			// Each label is split over two bold paragraphs. The status is appended to the second
			// one.
			p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio przed", "Bold");
			p = raport.LastSection.AddParagraph("dniem świątecznym lub przed wybranym dniem tygodnia - ", "Bold");
			p.AddFormattedText(astro1C.Deactivation.DeactivateNightBreakInDayBeforeHoliday ? "aktywna" : "nie aktywna");
			p.Format.SpaceAfter = 6;
			p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio po", "Bold");
			p = raport.LastSection.AddParagraph("dniu świątecznym lub po wybranym dniu tygodnia - ", "Bold");
			p.AddFormattedText(astro1C.Deactivation.DeactivateNightBreakInDayAfterHoliday ? "aktywna" : "nie aktywna");

			// The tariff cost section and the signature area follow the settings. Rendering is the
			// last call, so the file receives the whole document.
			DodajObliczeniaKosztowAstroTaryfowego(ObliczeniaXMLAstro);

			WstawMiejsceNaPodpisy();

			RenderujDokument(fullFilename, openAfterCreate);
		}

	}
}
