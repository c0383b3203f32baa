/*
 * Builds the body of a PDF report describing the switching program of a WELTERIXHybridXA2 device
 * and hands it to the rendering step. CreatePDF writes into the shared raport document through the
 * class fields p and im, so every block lands in raport.LastSection in call order. It writes a
 * symbol legend and the channel wiring, then the location, and then a six-column table of sunrise
 * and sunset corrections. A two-column night-break table and the night-break deactivation rules
 * follow. Every channel value is read from ChannelCollection[1], which the text labels CH2. The
 * other partial-class helpers run in a fixed order: the header first, then the closing sections,
 * and RenderujDokument last, once all content is in raport.
 */
using System;
using PdfSharpCore.Pdf;
using WELTERIX;
using WELTERIX.Devices;
using MigraDocCore.DocumentObjectModel;
using PdfSharpCore.Drawing;
using MigraDocCore.Rendering;
using System.Collections.Generic;
using MigraDocCore.DocumentObjectModel.Tables;
using Font = PdfSharpCore.Drawing.XFont;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;

namespace PDF
{
    public partial class RaportPDF
    {
        /// <summary>
        /// from and to are used only by DodajZalacznikA, so they matter only when addSwitchInfo is
        /// true; addSwitchInfo is also passed to DodajInformacjeOZalacznikach, and openAfterCreate
        /// is passed straight to RenderujDokument.
        /// </summary>
        public void CreatePDF(WELTERIX.Project project, WELTERIXHybridXA2 astro1C, string fullFilename, bool addSwitchInfo, DateTime from, DateTime to, bool openAfterCreate)
        {

            // Runs first, so the header sits above everything else this method adds to raport.
            WypiszNaglowek(project);

            // ChnaelsInfo
            p = raport.LastSection.AddParagraph("Opis kanałów:\t", "Bold");
            // The tab stop at 40 mm makes the "\t" after the heading start the legend in a fixed
            // column.
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            // LastParagraph is the paragraph just assigned to p, so the symbol follows the heading
            // on the same line.
            im = raport.LastSection.LastParagraph.AddImage(offSymbolName);

            // With the aspect ratio locked, setting only the height to 9 pt scales the width to
            // match, keeping the symbol about as tall as the text.
            im.LockAspectRatio = true;
            im.Height = MigraDocCore.DocumentObjectModel.Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" - styki rozwarte,  ", "Normal");
            im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = MigraDocCore.DocumentObjectModel.Unit.FromPoint(9);

            raport.LastSection.LastParagraph.AddFormattedText(" - styki zwarte, ", "Normal");

           
            // The 0.5 cm left indent sets the CH2 line under the legend; its own 40 mm tab stop
            // aligns the terminal description with the legend above.
            p = raport.LastSection.AddParagraph(); 
            p.Format.LeftIndent = (Unit)"0.5cm";
            p.AddFormattedText("Kanał 2 (CH2):\t", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddText("styki 3 i 5 listwy zaciskowej  - sterowanie oświetleniem");

            // This empty paragraph draws a separator line through its bottom border, with 6 mm of
            // space after it.
            p = raport.LastSection.AddParagraph();
            p.Format.SpaceAfter = Unit.FromMillimeter(6);
            p.Format.Borders.Bottom.Visible = true;

            MigraDocCore.Rendering.DocumentRenderer renderer = new MigraDocCore.Rendering.DocumentRenderer(raport);
            renderer.PrepareDocument();

            raport.LastSection.AddParagraph("Parametry programu przełączeń:", "Bold");
            raport.LastSection.AddParagraph();

            p = raport.LastSection.AddParagraph("Lokalizacja:", "Bold");
            p.AddFormattedText("\tnumer strefy:", "Normal");
            // The printed value is the stored longitude plus one, so a stored 20 appears as "Lon =
            // 21"; latitude below is shifted the same way.
            p.AddFormattedText(string.Format("\tLon = {0}", astro1C.Localization.Longitude + 1), "Normal");
            p = raport.LastSection.AddParagraph("\t\tnumer strefy:", "Normal");
            p.AddFormattedText(string.Format("\tLat = {0}", astro1C.Localization.Latitude + 1), "Normal");

            raport.LastSection.AddParagraph();

            p = raport.LastSection.AddParagraph("Korekty    ", "Bold");
            p.AddFormattedText("wyłączenia i włączenia kanałów w stosunku do wschodów i zachodów słońca wyrażone w minutach.", "Normal");

            p = raport.LastSection.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;

            // The correction types are read as integers; the switches below handle only 1, 4 and
            // 12, and any other value leaves its half of a row empty.
            int sunriseCorrectionType = (int)astro1C.ChannelCollection[1].SunriseCorrection.CorrectionType;
            int sunsetCorrectionType = (int)astro1C.ChannelCollection[1].SunsetCorrection.CorrectionType;
            // The table gets as many data rows as the larger of the two types. For example,
            // sunrise 4 and sunset 12 give 12 rows, and the sunrise columns are filled only in the
            // first four.
            int sunriseSunsetCorrectionType = Math.Max(sunriseCorrectionType,sunsetCorrectionType);


            Table Tbl = raport.LastSection.AddTable();
            // The six columns add up to 85 mm (two groups of 7 + 26.5 + 9 mm): Lp., Okres and ΔT
            // for sunrise on the left, then the same three for sunset.
            Tbl.Rows.LeftIndent = Unit.FromCentimeter(4.25);
            Tbl.Borders.Width = 0.5;
            Tbl.Borders.Visible = true;

            Tbl.TopPadding = 1;
            Tbl.BottomPadding = 1;
            Tbl.AddColumn("7mm");
            Tbl.AddColumn("26.5mm");
            Tbl.AddColumn("9mm");
            Tbl.AddColumn("7mm");
            Tbl.AddColumn("26.5mm");
            Tbl.AddColumn("9mm");

            // Rows 0 to 2 are header rows, so data row i is written to Tbl.Rows[i + 3].
            Tbl.AddRow(); // (i=0) Kanał 2 (CH2)
            Tbl.AddRow(); // (i=1) Symbolika
            Tbl.AddRow(); // (i=2) Opis Lista


            for (int i = 0; i < sunriseSunsetCorrectionType; i++)
            {


                // One row is added per i before any cell is written, so Rows[i + 3] always exists
                // when the switches below use it.
                Tbl.AddRow();

                switch (sunriseCorrectionType)
                {
                    case 1:  // CH 1
                        {
                            // The bound keeps a type 1 table to a single "whole year" row when the
                            // other side needs more rows.
                            if (i < 1)
                            {
                                Tbl.Rows[i + 3].Cells[0].AddParagraph(string.Format("{0}", i + 1));
                                p = Tbl.Rows[i + 3].Cells[1].AddParagraph("Cały rok");
                                p.Format.LeftIndent = Unit.FromMillimeter(1.0);


                                Tbl.Rows[i + 3].Cells[2].AddParagraph(astro1C.ChannelCollection[1].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                            }
                            break;
                        }
                    case 4://CH 1
                        {
                            if (i < 4)
                            {
                                Tbl.Rows[i + 3].Cells[0].AddParagraph(string.Format("{0}", i + 1));
                                p = Tbl.Rows[i + 3].Cells[1].AddParagraph(string.Format("{0}", i + 1) + ". Kwartał");
                                p.Format.LeftIndent = Unit.FromMillimeter(1.0);


                                Tbl.Rows[i + 3].Cells[2].AddParagraph(astro1C.ChannelCollection[1].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                            }
                            break;
                        }
                    case 12://CH 1
                        {
                            Tbl.Rows[i + 3].Cells[0].AddParagraph(string.Format("{0}", i + 1));
                            // The year 2010 only makes a valid date; ToString("MMMM") gives the
                            // month name in the current culture. For i = 0 that is the first
                            // month, and TurnFirstToUpper changes its first letter.
                            p = Tbl.Rows[i + 3].Cells[1].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
                            p.Format.LeftIndent = Unit.FromMillimeter(1.0);


                            // TotalMinutes gives the correction as a number of minutes, so a
                            // correction of minus half an hour prints as -30.
                            Tbl.Rows[i + 3].Cells[2].AddParagraph(astro1C.ChannelCollection[1].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                            break;
                        }
                }



                // The sunset half mirrors the sunrise switch, writing into cells 3 to 5 of the
                // same row and reading SunsetCorrection.
                switch (sunsetCorrectionType)
                {
                    case 1:   // CH 1
                        {
                            if (i < 1)
                            {
                                Tbl.Rows[i + 3].Cells[3].AddParagraph(string.Format("{0}", i + 1));
                                p = Tbl.Rows[i + 3].Cells[4].AddParagraph("Cały rok");
                                p.Format.LeftIndent = Unit.FromMillimeter(1.0);

                                Tbl.Rows[i + 3].Cells[5].AddParagraph(astro1C.ChannelCollection[1].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                            }
                            break;
                        }
                    case 4://CH 1
                        {
                            if (i < 4)
                            {
                                Tbl.Rows[i + 3].Cells[3].AddParagraph(string.Format("{0}", i + 1));
                                p = Tbl.Rows[i + 3].Cells[4].AddParagraph(string.Format("{0}", i + 1) + ". Kwartał");
                                p.Format.LeftIndent = Unit.FromMillimeter(1.0);


                                Tbl.Rows[i + 3].Cells[5].AddParagraph(astro1C.ChannelCollection[1].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                            }
                            break;
                        }
                    case 12://CH 1
                        {
                            Tbl.Rows[i + 3].Cells[3].AddParagraph(string.Format("{0}", i + 1));
                            p = Tbl.Rows[i + 3].Cells[4].AddParagraph(TurnFirstToUpper(new DateTime(2010, i + 1, 1).ToString("MMMM")));
                            p.Format.LeftIndent = Unit.FromMillimeter(1.0);

                            Tbl.Rows[i + 3].Cells[5].AddParagraph(astro1C.ChannelCollection[1].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                            break;
                        }
                }
            }

            Tbl.Format.Alignment = ParagraphAlignment.Center;

            // kanał 2
            Tbl.Rows[0].Cells[0].MergeRight = 5;
            // MergeRight = 5 joins cell 0 with the five cells to its right, so the channel title
            // spans all six columns.
            Tbl.Rows[0].Cells[0].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;


            // Merging two cells to the right of cells 0 and 3 splits row 1 into one three-column
            // heading per correction group.
            Tbl.Rows[1].Cells[0].MergeRight = 2;
            Tbl.Rows[1].Cells[3].MergeRight = 2;
            Tbl.Rows[1].Format.Alignment = ParagraphAlignment.Left;

            p = Tbl.Rows[1].Cells[0].AddParagraph("Korekty wyłączenia   ");
            p.Format.Alignment = ParagraphAlignment.Center;

            im = p.AddImage(offSymbolName);
            im.LockAspectRatio = true;
            im.Height = MigraDocCore.DocumentObjectModel.Unit.FromPoint(9);

            p = Tbl.Rows[1].Cells[3].AddParagraph("Korekty włączenia   ");
            p.Format.Alignment = ParagraphAlignment.Center;
            im = p.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = MigraDocCore.DocumentObjectModel.Unit.FromPoint(9);


            // Row 2 holds the column captions over each group of three data columns.
            p = Tbl.Rows[2].Cells[0].AddParagraph("Lp.");
            p = Tbl.Rows[2].Cells[1].AddParagraph("Okres");
            p = Tbl.Rows[2].Cells[2].AddParagraph("ΔT");


            p = Tbl.Rows[2].Cells[3].AddParagraph("Lp.");
            p = Tbl.Rows[2].Cells[4].AddParagraph("Okres");
            p = Tbl.Rows[2].Cells[5].AddParagraph("ΔT");

            raport.LastSection.AddParagraph();
            raport.LastSection.AddParagraph("Przerwy nocne:", "Bold");

            p = raport.LastSection.AddParagraph(); //Blank Paragraph

            // The two 4.25 cm columns also add up to 85 mm, and the left indent is 4.25 cm as in
            // the first table, so both tables line up.
            Table Tbl2 = raport.LastSection.AddTable();
            Tbl2.Rows.LeftIndent = Unit.FromCentimeter(4.25);
            Tbl2.Format.Alignment = ParagraphAlignment.Center;
            Tbl2.Borders.Width = 0.5;
            Tbl2.Borders.Visible = true;

            Tbl2.TopPadding = 1;
            Tbl2.BottomPadding = 1;
            Tbl2.AddColumn("4.25cm");
            Tbl2.AddColumn("4.25cm");

            Tbl2.AddRow(); // (i=0) Kanał 2 (CH2)
            Tbl2.AddRow(); // (i=1) Symbolika
            Tbl2.AddRow(); // (i=2) Opis


            Tbl2.Rows[0].Cells[0].MergeRight = 1;
            Tbl2.Rows[0].Cells[0].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;


            // When the night break is inactive, both cells read "Niezaprogramowany" and no times
            // are printed.
            if (!astro1C.ChannelCollection[1].NightBreak.Active) //brak przerwy nocnej - niezaprogramowane
            {
                Tbl2.Rows[2].Cells[0].AddParagraph("Niezaprogramowany");
                Tbl2.Rows[2].Cells[1].AddParagraph("Niezaprogramowany");
            }
            else
            {
                // The hour is the truncated TotalHours and the minutes use two digits, so a begin
                // of 23 h 5 min prints as "23:05".
                Tbl2.Rows[2].Cells[0].AddParagraph(String.Format("Od godziny   {0}:{1:00}", (int)astro1C.ChannelCollection[1].NightBreak.Begin.TotalHours, astro1C.ChannelCollection[1].NightBreak.Begin.Minutes));
                Tbl2.Rows[2].Cells[1].AddParagraph(String.Format("Do godziny   {0}:{1:00}", (int)astro1C.ChannelCollection[1].NightBreak.End.TotalHours, astro1C.ChannelCollection[1].NightBreak.End.Minutes));
            }


            // Only row 0 is centred here; rows 1 and 2 use the table-wide centre alignment unless
            // their paragraphs override it.
            foreach (Cell papener in Tbl2.Rows[0].Cells)
            {
                papener.Format.Alignment = ParagraphAlignment.Center;
            }

            // The 2 mm indent and the off symbol mark the start column; the end column uses the on
            // symbol in the same way.
            p = Tbl2.Rows[1].Cells[0].AddParagraph("Początek   ");
            p.Format.LeftIndent = Unit.FromMillimeter(2.0);

            im = p.AddImage(offSymbolName);
            im.LockAspectRatio = true;
            im.Height = MigraDocCore.DocumentObjectModel.Unit.FromPoint(9);

            p = Tbl2.Rows[1].Cells[1].AddParagraph("Koniec   ");
            p.Format.LeftIndent = Unit.FromMillimeter(2.0);

            im = p.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = MigraDocCore.DocumentObjectModel.Unit.FromPoint(9);

            raport.LastSection.AddParagraph();

            p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni świąteczne - ", "Bold");
            // The deactivation state is shown as "aktywna" or "nie aktywna", in bold, after the
            // heading text.
            string active = (astro1C.NightBreakDeactivation.DeactivateNightBreakInHolidays) ? "aktywna" : "nie aktywna";
            p.AddFormattedText(active, "Bold");
            WypiszSwieta(astro1C);

            // SelectedDays is tested as a bit set: None means no weekday is selected, and each day
            // is checked separately below.
            SelectedDays selectedDays = astro1C.NightBreakDeactivation.SelectedDays;

            p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni tygodnia - ", "Bold");
            // Day-of-week deactivation counts as active as soon as any day bit is set.
            active = (selectedDays != SelectedDays.None) ? "aktywna" : "nie aktywna";
            p.AddFormattedText(active, "Bold");
            p.Format.SpaceBefore = 6;
            p.Format.SpaceAfter = 6;

            if (selectedDays != SelectedDays.None)
            {
                p = raport.LastSection.AddParagraph("Ustawione dni: ", "Normal");
                p.Format.LeftIndent = 5;
                p.Format.SpaceAfter = 6;
                // The day names are built in Monday-to-Sunday order. For Monday and Friday the
                // string is "Poniedziałek, Piątek, ", and the trailing ", " is removed below.
                active = string.Empty;
                if ((selectedDays & SelectedDays.Monday) == SelectedDays.Monday)
                    active += "Poniedziałek, ";
                if ((selectedDays & SelectedDays.Tuesday) == SelectedDays.Tuesday)
                    active += "Wtorek, ";
                if ((selectedDays & SelectedDays.Wednesday) == SelectedDays.Wednesday)
                    active += "Środa, ";
                if ((selectedDays & SelectedDays.Thursday) == SelectedDays.Thursday)
                    active += "Czwartek, ";
                if ((selectedDays & SelectedDays.Friday) == SelectedDays.Friday)
                    active += "Piątek, ";
                if ((selectedDays & SelectedDays.Saturday) == SelectedDays.Saturday)
                    active += "Sobota, ";
                if ((selectedDays & SelectedDays.Sunday) == SelectedDays.Sunday)
                    active += "Niedziela";
                if (active.EndsWith(", "))
                    active = active.Remove(active.Length - 2, 2);
                p.AddFormattedText(active);
            }

            // The heading is split over two paragraphs, and the state is appended to the second
            // one, so it ends that line.
            p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio przed", "Bold");
            p = raport.LastSection.AddParagraph("dniem świątecznym lub przed wybranym dniem tygodnia - ", "Bold");
            p.AddFormattedText((astro1C.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday) ? "aktywna" : "nie aktywna");
            p.Format.SpaceAfter = 6;

            p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio po", "Bold");
            p = raport.LastSection.AddParagraph("dniu świątecznym lub po wybranym dniu tygodnia - ", "Bold");
            p.AddFormattedText((astro1C.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday) ? "aktywna" : "nie aktywna");

            // The sections after the rules are added in this fixed order, and the appendix depends
            // on addSwitchInfo.
            DodajObliczeniaKosztowAstroTaryfowego(ObliczeniaXMLAstro);
            DodajInformacjeOZalacznikach(astro1C, addSwitchInfo);
            WstawMiejsceNaPodpisy();
            if (addSwitchInfo)
            {
                // Only this call receives the from and to range.
                DodajZalacznikA(project, astro1C, from, to);
            }
            // RenderujDokument is called last, after every section has been added to raport.
            RenderujDokument(fullFilename, openAfterCreate);
        }
    }
}
