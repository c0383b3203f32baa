/*
 * Builds the PDF report for a two-channel astronomical switch device by appending content, in a
 * fixed order, to the shared MigraDoc document in the field raport. The content runs from the
 * header and channel legend through the location, the sunrise and sunset correction table, the
 * night-break table and the night-break deactivation settings. The fields p and im are reused as
 * the current paragraph and image across the partial class. The off and on symbol images come from
 * offSymbolName and onSymbolName. Helper methods from the partial class add holidays, one-time
 * commands, cost calculations, the attachment note, signatures and the optional attachment A, and
 * RenderujDokument writes the file last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using WELTERIX.Devices;


namespace PDF
{
    public partial class RaportPDF
    {
        /// <summary>
        /// Reads channels 0 and 1 of astro.ChannelCollection, so the device must expose at least
        /// two channels. The from and to dates are used only for attachment A, which is added only
        /// when addSwitchInfo is true. The output path and the open flag are passed straight to the
        /// final render.
        /// </summary>
        public void CreatePDF(WELTERIX.Project project, WELTERIX.Devices.AstroA02.WELTERIXAstroA02Device astro, string fullFilename, bool addSwitchInfo, DateTime from, DateTime to, bool openAfterCreate)
        {
            // The header goes in first because every later step appends to raport.LastSection, so
            // anything added before it would appear above the header.
            WypiszNaglowek(project);
            
            p = raport.LastSection.AddParagraph("Opis kanałów:\t", "Bold");
            // The 40 mm tab stop lines up the text after the "\t" in the heading with the channel
            // descriptions below, which use the same stop.
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);

            // LastParagraph is the legend paragraph just created, so the symbol and its caption
            // continue on the same line as the heading.
            im = raport.LastSection.LastParagraph.AddImage(this.offSymbolName);
            im.LockAspectRatio = true;
            // With the aspect ratio locked, setting only the height to 9 pt scales the width to
            // match, keeping the symbol close to text height; every symbol in this method uses the
            // same pair of settings.
            im.Height = Unit.FromPoint(9);

            raport.LastSection.LastParagraph.AddFormattedText(" - styki rozwarte,  ", "Normal");

            im = raport.LastSection.LastParagraph.AddImage(this.onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            raport.LastSection.LastParagraph.AddFormattedText(" - styki zwarte, ", "Normal");

            // Channel description lines are indented 0.5 cm so they sit under the legend heading.
            p = raport.LastSection.AddParagraph();
            p.Format.LeftIndent = Unit.FromCentimeter(0.5);
            p.AddFormattedText("Kanał 1 (CH1):\t", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);

            p.AddText("styki 3 i 4 listwy zaciskowej - sterowanie oświetleniem");
 
            p = raport.LastSection.AddParagraph();
            p.Format.LeftIndent = Unit.FromCentimeter(0.5);
            p.AddFormattedText("Kanał 2 (CH2):\t", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);

            p.AddText("styki 3 i 5 listwy zaciskowej - sterowanie oświetleniem");

            // An empty paragraph with only a bottom border serves as a horizontal rule, and
            // SpaceAfter leaves 6 mm below it.
            p = raport.LastSection.AddParagraph();
            p.Format.SpaceAfter = Unit.FromMillimeter(6);
            p.Format.Borders.Bottom.Visible = true;
            DocumentRenderer render = new DocumentRenderer(raport);
            render.PrepareDocument();

            raport.LastSection.AddParagraph("Parametry programu przełączeń:", "Bold");
            raport.LastSection.AddParagraph();

            //Lokalizacja
            p = raport.LastSection.AddParagraph("Lokalizacja:", "Bold");
            p.AddFormattedText("\tnumer strefy:", "Normal");
            // The stored value is shown plus one, so a stored longitude of 0 prints "Lon = 1".
            p.AddFormattedText(string.Format("\tLon = {0}", astro.Localization.Longitude+1), "Normal");

            // The two leading tabs place "numer strefy" under the same label in the previous row,
            // which follows "Lokalizacja:" and one tab.
            p = raport.LastSection.AddParagraph("\t\tnumer strefy:", "Normal");
            p.AddFormattedText(string.Format("\tLat = {0}", astro.Localization.Latitude+1), "Normal");
            raport.LastSection.AddParagraph();

            //Korekty
            p = raport.LastSection.AddParagraph("Korekty    ", "Bold");
            p.AddFormattedText("wyłączenia i włączenia kanałów w stosunku do wschodów i zachodów słońca wyrażone w minutach.", "Normal");
            p = raport.LastSection.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;

            // The correction type, cast to int, serves as the number of periods in the switch
            // statements below: 1 for the whole year, 4 for quarters and 12 for months.
            int sunriseCorrectionTypeCH1 = (int)astro.ChannelCollection[0].SunriseCorrection.CorrectionType;
            int sunriseCorrectionTypeCH2 = (int)astro.ChannelCollection[1].SunriseCorrection.CorrectionType;
            int sunsetCorrectionTypeCH1 = (int)astro.ChannelCollection[0].SunsetCorrection.CorrectionType;
            int sunsetCorrectionTypeCH2 = (int)astro.ChannelCollection[1].SunsetCorrection.CorrectionType;
            // The largest of the four counts sets the number of data rows. For example, types 4,
            // 1, 1 and 12 give 12 rows, and the 1 and 4 groups leave their later rows blank. If
            // all four types are 0, no data rows are added.
            int maximumNumberOfCorrections = Math.Max(sunriseCorrectionTypeCH1, Math.Max(sunriseCorrectionTypeCH2, Math.Max(sunsetCorrectionTypeCH1, sunsetCorrectionTypeCH2)));

            // The twelve columns form four groups of three (index, period, ΔT). In order they are
            // CH1 sunrise, CH1 sunset, CH2 sunrise and CH2 sunset. Each group is 42.5 mm wide, so
            // the table totals 170 mm.
            Table correctiontable = raport.LastSection.AddTable();
            correctiontable.Borders.Width = 0.5;
            correctiontable.Borders.Visible = true;
            correctiontable.TopPadding = 1;
            correctiontable.BottomPadding = 1;
            correctiontable.AddColumn("7mm");
            correctiontable.AddColumn("26.5mm");
            correctiontable.AddColumn("9mm");
            correctiontable.AddColumn("7mm");
            correctiontable.AddColumn("26.5mm");
            correctiontable.AddColumn("9mm");
            correctiontable.AddColumn("7mm");
            correctiontable.AddColumn("26.5mm");
            correctiontable.AddColumn("9mm");
            correctiontable.AddColumn("7mm");
            correctiontable.AddColumn("26.5mm");
            correctiontable.AddColumn("9mm");
            // Three header rows are created empty before the data loop, so data rows start at
            // index 3; the header rows are filled after the loop through Rows[0], Rows[1] and
            // Rows[2].
            correctiontable.AddRow();
            correctiontable.AddRow();
            correctiontable.AddRow();

            for (int i = 0; i < maximumNumberOfCorrections; i++)
            {
                Row row = correctiontable.AddRow();

                // Each group has its own switch, so the groups fill independently within the same
                // row. A type value other than 1, 4 or 12 matches no case and leaves that group's
                // three cells empty.
                switch (sunriseCorrectionTypeCH1)
                {
                    case 1:
                        // In the whole-year case only the first row gets an entry, and the group
                        // stays blank on every later row.
                        if (i < 1)
                        {
                            row.Cells[0].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[1].AddParagraph("Cały rok");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            // TotalMinutes prints the correction as a possibly negative, possibly
                            // fractional minute count, for example -15 for a TimeSpan of minus a
                            // quarter hour.
                            row.Cells[2].AddParagraph(astro.ChannelCollection[0].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    case 4:
                        // In the quarter case rows 0 to 3 are labelled "1. Kwartał" to "4.
                        // Kwartał" from i + 1, and later rows stay blank.
                        if (i < 4)
                        {
                            row.Cells[0].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[1].AddParagraph((i + 1).ToString() + ". Kwartał");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            row.Cells[2].AddParagraph(astro.ChannelCollection[0].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    // The month case has no bound check. It relies on the loop stopping at 12,
                    // because the DateTime constructor throws for a month above 12, so no
                    // correction type may exceed 12.
                    case 12:
                        row.Cells[0].AddParagraph(string.Format("{0}", i + 1));
                        // Only the month of the fixed date matters. "MMMM" yields the full month
                        // name in the current culture, so i = 0 gives the first month's name,
                        // which is passed to TurnFirstToUpper.
                        p = row.Cells[1].AddParagraph(TurnFirstToUpper(new System.DateTime(2010, i+1, 1).ToString("MMMM")));
                        p.Format.LeftIndent = Unit.FromMillimeter(1);
                        row.Cells[2].AddParagraph(astro.ChannelCollection[0].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        break;
                }

                // Same three cases as above, written to cells 3 to 5 from the CH1 sunset
                // correction.
                switch (sunsetCorrectionTypeCH1)
                {
                    case 1:
                        if (i < 1)
                        {
                            row.Cells[3].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[4].AddParagraph("Cały rok");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            row.Cells[5].AddParagraph(astro.ChannelCollection[0].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    case 4:
                        if (i < 4)
                        {
                            row.Cells[3].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[4].AddParagraph((i + 1).ToString() +  ". Kwartał");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            row.Cells[5].AddParagraph(astro.ChannelCollection[0].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    case 12:
                        row.Cells[3].AddParagraph(string.Format("{0}", i + 1));
                        p = row.Cells[4].AddParagraph(TurnFirstToUpper(new System.DateTime(2010, i + 1, 1).ToString("MMMM")));
                        p.Format.LeftIndent = Unit.FromMillimeter(1);
                        row.Cells[5].AddParagraph(astro.ChannelCollection[0].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        break;
                }

                // Same three cases, written to cells 6 to 8 from channel 1 (CH2) sunrise
                // corrections.
                switch (sunriseCorrectionTypeCH2)
                {
                    case 1:
                        if (i < 1)
                        {
                            row.Cells[6].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[7].AddParagraph("Cały rok");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            row.Cells[8].AddParagraph(astro.ChannelCollection[1].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    case 4:
                        if (i < 4)
                        {
                            row.Cells[6].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[7].AddParagraph((i + 1).ToString() + ". Kwartał");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            row.Cells[8].AddParagraph(astro.ChannelCollection[1].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    case 12:
                        row.Cells[6].AddParagraph(string.Format("{0}", i + 1));
                        p = row.Cells[7].AddParagraph(TurnFirstToUpper(new System.DateTime(2010, i + 1, 1).ToString("MMMM")));
                        p.Format.LeftIndent = Unit.FromMillimeter(1);
                        row.Cells[8].AddParagraph(astro.ChannelCollection[1].SunriseCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        break;
                }

                // Same three cases, written to cells 9 to 11 from CH2 sunset corrections.
                switch (sunsetCorrectionTypeCH2)
                {
                    case 1:
                        if (i < 1)
                        {
                            row.Cells[9].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[10].AddParagraph("Cały rok");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            row.Cells[11].AddParagraph(astro.ChannelCollection[1].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    case 4:
                        if (i < 4)
                        {
                            row.Cells[9].AddParagraph(string.Format("{0}", i + 1));
                            p = row.Cells[10].AddParagraph((i + 1).ToString() + ". Kwartał");
                            p.Format.LeftIndent = Unit.FromMillimeter(1);
                            row.Cells[11].AddParagraph(astro.ChannelCollection[1].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        }
                        break;
                    case 12:
                        row.Cells[9].AddParagraph(string.Format("{0}", i + 1));
                        p = row.Cells[10].AddParagraph(TurnFirstToUpper(new System.DateTime(2010, i + 1, 1).ToString("MMMM")));
                        p.Format.LeftIndent = Unit.FromMillimeter(1);
                        row.Cells[11].AddParagraph(astro.ChannelCollection[1].SunsetCorrection.CorrectionArray[i].TotalMinutes.ToString());
                        break;
                }
            }

            correctiontable.Format.Alignment = ParagraphAlignment.Center;
            // MergeRight = 5 joins a cell with the five to its right, so each channel title spans
            // its two six-column groups: cells 0 to 5 and 6 to 11.
            correctiontable.Rows[0].Cells[0].MergeRight = 5;
            correctiontable.Rows[0].Cells[6].MergeRight = 5;
            correctiontable.Rows[0].Cells[0].AddParagraph("Kanał 1 (CH1)").Format.Font.Bold = true;
            correctiontable.Rows[0].Cells[6].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;

            // MergeRight = 2 makes one caption cell span each three-column group.
            correctiontable.Rows[1].Cells[0].MergeRight = 2;
            correctiontable.Rows[1].Cells[3].MergeRight = 2;
            correctiontable.Rows[1].Cells[6].MergeRight = 2;
            correctiontable.Rows[1].Cells[9].MergeRight = 2;
            correctiontable.Rows[1].Format.Alignment = ParagraphAlignment.Left;

            // Sunrise corrections, in the first group, are captioned as switch-off corrections
            // with the off symbol, and sunset corrections as switch-on corrections with the on
            // symbol; CH2 repeats this order.
            p = correctiontable.Rows[1].Cells[0].AddParagraph("Korekty wyłączenia   ");
            // This paragraph-level centering overrides the left alignment set on row 1 just above.
            p.Format.Alignment = ParagraphAlignment.Center;
            im = p.AddImage(this.offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            p = correctiontable.Rows[1].Cells[3].AddParagraph("Korekty włączenia   ");
            p.Format.Alignment = ParagraphAlignment.Center;
            im = p.AddImage(this.onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            p = correctiontable.Rows[1].Cells[6].AddParagraph("Korekty wyłączenia   ");
            p.Format.Alignment = ParagraphAlignment.Center;
            im = p.AddImage(this.offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            p = correctiontable.Rows[1].Cells[9].AddParagraph("Korekty włączenia   ");
            p.Format.Alignment = ParagraphAlignment.Center;
            im = p.AddImage(this.onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            // Row 2 holds the column titles repeated for each of the four groups.
            p = correctiontable.Rows[2].Cells[0].AddParagraph("Lp.");
            p = correctiontable.Rows[2].Cells[1].AddParagraph("Okres");
            p = correctiontable.Rows[2].Cells[2].AddParagraph("ΔT");

            p = correctiontable.Rows[2].Cells[3].AddParagraph("Lp.");
            p = correctiontable.Rows[2].Cells[4].AddParagraph("Okres");
            p = correctiontable.Rows[2].Cells[5].AddParagraph("ΔT");

            p = correctiontable.Rows[2].Cells[6].AddParagraph("Lp.");
            p = correctiontable.Rows[2].Cells[7].AddParagraph("Okres");
            p = correctiontable.Rows[2].Cells[8].AddParagraph("ΔT");

            p = correctiontable.Rows[2].Cells[9].AddParagraph("Lp.");
            p = correctiontable.Rows[2].Cells[10].AddParagraph("Okres");
            p = correctiontable.Rows[2].Cells[11].AddParagraph("ΔT");

            raport.LastSection.AddParagraph();

            //Przerwy nocne zaprogramowane obu kanałów
            raport.LastSection.AddParagraph("Przerwy nocne:", "Bold");
            p = raport.LastSection.AddParagraph();

            // Four equal 4.25 cm columns, 170 mm in total like the correction table, hold CH1
            // begin and end, then CH2 begin and end. Row 0 holds the channel titles, row 1 the
            // labels and row 2 the times.
            Table breaks = raport.LastSection.AddTable();
            breaks.Format.Alignment = ParagraphAlignment.Center;
            breaks.Borders.Width = 0.5;
            breaks.Borders.Visible = true;
            breaks.TopPadding = 1;
            breaks.BottomPadding = 1;
            breaks.AddColumn("4.25cm");
            breaks.AddColumn("4.25cm");
            breaks.AddColumn("4.25cm");
            breaks.AddColumn("4.25cm");
            breaks.AddRow();
            breaks.AddRow();
            breaks.AddRow();

            // MergeRight = 1 joins two cells, so each channel title covers its begin and end
            // columns.
            breaks.Rows[0].Cells[0].MergeRight = 1;
            breaks.Rows[0].Cells[2].MergeRight = 1;
            breaks.Rows[0].Cells[0].AddParagraph("Kanał 1 (CH1)").Format.Font.Bold = true;
            breaks.Rows[0].Cells[2].AddParagraph("Kanał 2 (CH2)").Format.Font.Bold = true;

            // An inactive night break fills both of its cells with "Niezaprogramowany" instead of
            // times.
            if (!astro.ChannelCollection[0].NightBreak.Active)
            {
                breaks.Rows[2].Cells[0].AddParagraph("Niezaprogramowany");
                breaks.Rows[2].Cells[1].AddParagraph("Niezaprogramowany");
            }
            else
            {
                // Hours come from truncated TotalHours and minutes are padded to two digits, so 22
                // h 5 min prints "22:05". A span of 1 day 2 h would print "26:00", not wrap
                // around.
                breaks.Rows[2].Cells[0].AddParagraph(string.Format("Od godziny   {0}:{1:00}", (int)astro.ChannelCollection[0].NightBreak.Begin.TotalHours, astro.ChannelCollection[0].NightBreak.Begin.Minutes));
                breaks.Rows[2].Cells[1].AddParagraph(string.Format("Do godziny   {0}:{1:00}", (int)astro.ChannelCollection[0].NightBreak.End.TotalHours, astro.ChannelCollection[0].NightBreak.End.Minutes));
            }

            if (!astro.ChannelCollection[1].NightBreak.Active)
            {
                breaks.Rows[2].Cells[2].AddParagraph("Niezaprogramowany");
                breaks.Rows[2].Cells[3].AddParagraph("Niezaprogramowany");
            }
            else
            {
                breaks.Rows[2].Cells[2].AddParagraph(string.Format("Od godziny   {0}:{1:00}", (int)astro.ChannelCollection[1].NightBreak.Begin.TotalHours, astro.ChannelCollection[1].NightBreak.Begin.Minutes));
                breaks.Rows[2].Cells[3].AddParagraph(string.Format("Do godziny   {0}:{1:00}", (int)astro.ChannelCollection[1].NightBreak.End.TotalHours, astro.ChannelCollection[1].NightBreak.End.Minutes));
            }

            // Centers every cell in the title row, including the merged ones.
            foreach (MigraDocCore.DocumentObjectModel.Tables.Cell c in breaks.Rows[0].Cells)
            {
                c.Format.Alignment = ParagraphAlignment.Center;
            }

            // The break start is shown with the off symbol and the break end with the on symbol.
            p = breaks.Rows[1].Cells[0].AddParagraph("Początek   ");
            p.Format.LeftIndent = Unit.FromMillimeter(2);
            im = p.AddImage(this.offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            p = breaks.Rows[1].Cells[1].AddParagraph("Koniec   ");
            p.Format.LeftIndent = Unit.FromMillimeter(2);
            im = p.AddImage(this.onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            p = breaks.Rows[1].Cells[2].AddParagraph("Początek   ");
            p.Format.LeftIndent = Unit.FromMillimeter(2);
            im = p.AddImage(this.offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            p = breaks.Rows[1].Cells[3].AddParagraph("Koniec   ");
            p.Format.LeftIndent = Unit.FromMillimeter(2);
            im = p.AddImage(this.onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);

            raport.LastSection.AddParagraph();

            //Parametry programowania przerw
            p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni świąteczne - ", "Bold");
            // DNIflaga is reused below as the status text of several paragraphs, each time
            // reassigned before it is appended.
            string DNIflaga;
            if (astro.NightBreakDeactivation.DeactivateNightBreakInHolidays)
                DNIflaga = "aktywna";
            else
                DNIflaga = "nie aktywna";
            // The holiday-deactivation status is appended in bold to the same line as its label.
            p.AddFormattedText(DNIflaga, "Bold");

            //Dodanie tekstu z informacją o programowych ustawieniach dnia świątecznego.
            WypiszSwieta(astro);

            //Dezaktywacja przerw nocnych dla obu kanałów w wybrane dni tygodnia
            SelectedDays days = astro.NightBreakDeactivation.SelectedDays;

            // This heading is spaced 6 pt above and below to set it apart from the holiday text
            // added just before.
            p = raport.LastSection.AddParagraph("Dezaktywacja przerw nocnych dla obu kanałów w dni tygodnia - ", "Bold");
            // SelectedDays is tested as a flag set; None means no weekday is selected.
            DNIflaga = days == SelectedDays.None ? "nie aktywna" : "aktywna";

            p.AddFormattedText(DNIflaga, "Bold");
            p.Format.SpaceBefore = 6;
            p.Format.SpaceAfter = 6;

            // The list of set days is printed only when at least one flag is set.
            if (days != SelectedDays.None)
            {
                p = raport.LastSection.AddParagraph("Ustawione dni: ", "Normal");
                p.Format.LeftIndent = 5;
                p.Format.SpaceAfter = 6;

                // The list is built in Monday-to-Sunday order by testing each flag bit on its own,
                // so combined values list every set day.
                DNIflaga = string.Empty;

                if ((days & SelectedDays.Monday) == SelectedDays.Monday)
                    DNIflaga += "Poniedziałek, ";
                if ((days & SelectedDays.Tuesday) == SelectedDays.Tuesday)
                    DNIflaga += "Wtorek, ";
                if ((days & SelectedDays.Wednesday) == SelectedDays.Wednesday)
                    DNIflaga += "Środa, ";
                if ((days & SelectedDays.Thursday) == SelectedDays.Thursday)
                    DNIflaga += "Czwartek, ";
                if ((days & SelectedDays.Friday) == SelectedDays.Friday)
                    DNIflaga += "Piątek, ";
                if ((days & SelectedDays.Saturday) == SelectedDays.Saturday)
                    DNIflaga += "Sobota, ";
                // Sunday is last in the list, so it is added without a trailing separator.
                if ((days & SelectedDays.Sunday) == SelectedDays.Sunday)
                    DNIflaga += "Niedziela";

                // Removes the trailing separator when the last listed day was not Sunday. For
                // example, Monday and Friday build "Poniedziałek, Piątek, ", which becomes
                // "Poniedziałek, Piątek". Set bits outside these seven days add nothing.
                if (DNIflaga.EndsWith(", "))
                    DNIflaga = DNIflaga.Remove(DNIflaga.Length - 2, 2);

                p.AddFormattedText(DNIflaga);
            }

             //Dezaktywacja przerwy nocnej bezpośrednio przed dniem świątecznym lub przed odpowiedznim dniem tygodnia
            p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio przed", "Bold");
            // The heading is split over two paragraphs, and the status is appended to the second,
            // so it ends the second line.
            p = raport.LastSection.AddParagraph("dniem świątecznym lub przed wybranym dniem tygodnia - ", "Bold");
            // Shows the day-before flag; the next block shows the day-after flag in the same way.
            DNIflaga = astro.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ? "aktywna" : "nie aktywna";
            p.AddFormattedText(DNIflaga);
            p.Format.SpaceAfter = 6;

             //Dezaktywacja przerwy nocnej bezpośrednio po dniu świątecznym lub po odpowiedznim dniu tygodnia
            p = raport.LastSection.AddParagraph("Dezaktywacja przerwy nocnej bezpośrednio po", "Bold");
            p = raport.LastSection.AddParagraph("dniu świątecznym lub po wybranym dniu tygodnia - ", "Bold");
            DNIflaga = astro.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ? "aktywna" : "nie aktywna";
            p.AddFormattedText(DNIflaga);

            //Dodanie koroby wykonywania zadań jednorazowych w akutalnym stanie programu astro
            DodajParagrafRozkazyJednorazowe(astro);

            //Dodanie tablicy z obliczeniami.
            DodajObliczeniaKosztowAstro(ObliczeniaXMLAstro);

            // The attachment note receives addSwitchInfo, the same flag that decides below whether
            // attachment A is actually added.
            DodajInformacjeOZalacznikach(astro, addSwitchInfo);

            // The signature area is placed before the optional attachment, so attachment A, when
            // present, follows the signatures.
            WstawMiejsceNaPodpisy();

            // The from and to dates limit attachment A and are not used anywhere else in this
            // method.
            if (addSwitchInfo)
                DodajZalacznikA(project, astro, from, to);

            // Rendering comes last so that every appended section is included in the file written
            // to fullFilename.
            RenderujDokument(fullFilename, openAfterCreate);
        }


    }
}
