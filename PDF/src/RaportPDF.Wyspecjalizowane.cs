/*
 * Builds parts of a MigraDoc report kept in the shared raport field. InicjujSekcję writes the
 * symbol and logo images as PNG files to temporaryFolder and creates the document with its headers
 * and footers. The other methods append to raport.LastSection. Each DodajZalacznikA overload opens
 * a new section whose page numbers restart at 1, prints the project details and a legend, then
 * lists each channel's switching times for every day from beg to end, with an arrow for each
 * switch. One overload reads commands from an astro device's channels and the other computes steps
 * from a tariff; InicjujSekcję must run first, because the legend uses the image paths it sets and
 * every method writes through raport, p and im.
 */
using System;
using System.Collections.Generic;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using WELTERIX.Devices;

namespace PDF
{
    public partial class RaportPDF
    {
        /// <summary>
        /// Appends appendix A for an astro device. Adding a new section makes raport.LastSection
        /// below refer to this section. The method prints the project block, then writes one
        /// paragraph per day listing each enabled channel's executable commands that fall on that
        /// day.
        /// </summary>
        private void DodajZalacznikA(WELTERIX.Project project, WELTERIX.Devices.Astro.WELTERIXAstroDevice astro, DateTime beg, DateTime end)
        {
            section = raport.AddSection();
            // Restarting at 1 works with the section-pages field in the footers, so the appendix
            // is numbered on its own as page n of this section's total.
            section.PageSetup.StartingNumber = 1;

            Paragraph heading = section.AddParagraph("ZAŁĄCZNIK A", "Heading1");
            heading.Format.SpaceAfter = Unit.FromMillimeter(10);

            //informacje o urządzeniu i projekcie
            string deviceName = project.Device.Name + " - " + project.Device.Description;
            // File name and save dates are printed only for a saved project; an unsaved one starts
            // straight at the project name. The empty bordered paragraph at the end of the block
            // draws a rule under it.
            if (project.IsSaved)
            {
                p = raport.LastSection.AddParagraph("Nazwa pliku: ", "Bold");
                // Each label/value row places the value at a 40 mm tab, so all values line up in
                // one column.
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
                p.AddTab();
                p.AddFormattedText(Path.GetFileName(project.ProjectName), "Normal");

                p = raport.LastSection.AddParagraph("Data utworzenia:", "Bold");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
                p.AddTab();
                p.AddFormattedText(project.DateTimeSaved.ToString("d MMMM yyyy HH:mm:ss"), "Normal");

                p = raport.LastSection.AddParagraph("Data modyfikacji:", "Bold");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
                p.AddTab();
                p.AddFormattedText(project.DateTimeModyfied.ToString("d MMMM yyyy HH:mm:ss"), "Normal");

                p = raport.LastSection.AddParagraph();
                p.Format.SpaceAfter = Unit.FromMillimeter(6);
                p.Format.Borders.Bottom.Visible = true;
            }

            p = raport.LastSection.AddParagraph("Nazwa projektu: ", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(project.FileName, "Normal");

            p = raport.LastSection.AddParagraph("Typ urządzenia: ", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(deviceName, "Normal");
            
            // A negative first-line indent with a matching left indent makes a hanging indent: the
            // label stays at the margin and a long device name wraps to 40 mm, under the value
            // column.
            p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
            p.Format.LeftIndent = Unit.FromMillimeter(40);

            p = raport.LastSection.AddParagraph("Opis:", "Bold");
            p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
            p.Format.LeftIndent = Unit.FromMillimeter(40);
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(project.Description, "Normal");

            p = raport.LastSection.AddParagraph("Programujący:", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(project.Programmer, "Normal");
            

            // An empty paragraph whose bottom border draws the separator under the project block,
            // followed by 6 mm of space.
            p = raport.LastSection.AddParagraph();
            p.Format.SpaceAfter = Unit.FromMillimeter(6);
            p.Format.Borders.Bottom.Visible = true;

            // licznik and rozmiarStrony set how many days fit on one page. Only WELTERIXHybridXA2 gets
            // the longer 30-day pages; every other branch keeps the 13/20 defaults.
            int licznik = -13, rozmiarStrony = 20;
            if (astro is WELTERIX.Devices.WELTERIXHybridXA2)
            {
                licznik = -20;
                rozmiarStrony = 30;
            }
            else if (astro is WELTERIX.Devices.AstroA03.WELTERIXAstroA03Device)
            {
                licznik = -13;
                rozmiarStrony = 20;
            }
            else if (astro is WELTERIX.Devices.AstroA02.WELTERIXAstroA02Device)
            {
                licznik = -13;
                rozmiarStrony = 20;
            }
            else
            {
                licznik = -13;
                rozmiarStrony = 20;
            }
            
            // Only the date part of beg and end is printed, as day-month-year.
            p = raport.LastSection.AddParagraph("Godziny przełączeń w zakresie dat: " + beg.Date.ToString("dd-MM-yyyy") + " - " + end.Date.ToString("dd-MM-yyyy"), "Bold");

            raport.LastSection.AddParagraph();

            // The tab after "Legenda:" moves the first symbol pair to the 30 mm stop. The second
            // legend line starts with a bare tab to the same stop, so both lines align.
            p = raport.LastSection.AddParagraph("Legenda:" + "\t", "Normal");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(30), TabAlignment.Left);
            // The down arrow is explained as on-symbol → off-symbol (contacts opening) and the up
            // arrow below as the reverse; these are the arrows printed after each time in the day
            // list.
            raport.LastSection.LastParagraph.AddFormattedText("↓  =   ", "Normal");

            // Images load from the PNG paths written by InicjujSekcję. With the aspect ratio
            // locked, setting only the height scales each symbol to 9 pt so it fits in the text
            // line.
            im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" → ", "Normal");
            im = raport.LastSection.LastParagraph.AddImage(offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" - styki zostają rozwarte", "Normal");

            p = raport.LastSection.AddParagraph("\t");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(30), TabAlignment.Left);

            raport.LastSection.LastParagraph.AddFormattedText("↑  =   ", "Normal");
            im = raport.LastSection.LastParagraph.AddImage(offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" → ", "Normal");
            im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" - styki zostają zwarte", "Normal");


            // An empty paragraph gives a blank line before the first day.
            raport.LastSection.AddParagraph();
            // Days advance one whole day at a time from beg and keep beg's time of day, stopping
            // once dt passes end. If beg is later than end, no day is listed; if beg's time of day
            // is later than end's, end's date is left out.
            for (DateTime dt = beg; dt <= end; dt = dt.AddDays(1))
            {
                // Post-increment test, traced for -13/20: licznik is 0 on the fourteenth day, so
                // the first page holds 13 days below the header, and later breaks fall at 20, 40
                // and so on, every 20 days. For -20/30 the first page holds 20 days, then 30 per
                // page. A negative remainder in C# stays negative, so no break fires before
                // licznik reaches zero.
                if ((licznik++ % rozmiarStrony) == 0)
                    raport.LastSection.AddPageBreak();

                // Each day is one paragraph; the date line and the channel lines are separated by
                // line breaks, not new paragraphs. The day name from "dddd" follows the current
                // culture.
                raport.LastSection.AddParagraph();
                raport.LastSection.LastParagraph.Add(new Text(dt.ToString("yyyy-MM-dd (dddd)")));
                raport.LastSection.LastParagraph.AddLineBreak();

                // j counts every channel, enabled or not, so a channel keeps its position number
                // in its label even when disabled channels before it are skipped.
                int j = 1;
                foreach (WELTERIX.Devices.Astro.WELTERIXAstroChannel channel in astro.ChannelCollection)
                {
                    if (channel.Enabled)
                    {
                        raport.LastSection.LastParagraph.AddTab();
                        raport.LastSection.LastParagraph.Add(new Text("Kanał " + j.ToString() + "(CH" + j.ToString() + "):"));
                        raport.LastSection.LastParagraph.AddTab();

                        int k = 1;
                        // The commands are fetched for dt, but only executable ones whose Date
                        // falls on dt's calendar day are printed; any others in the collection are
                        // dropped.
                        WELTERIXAstroCommandCollection collection = channel.NewGetCommand(dt);
                        if (collection.Count != 0)
                        {
                            foreach (WELTERIXAstroCommand cmd in collection)
                            {
                                if (cmd.Executable)
                                {
                                    DateTime temp = cmd.Date;
                                    if (temp.Date == dt.Date)
                                    {
                                        // RelayAction.On prints ↑ (contacts close, per the
                                        // legend); any other action prints ↓.
                                        raport.LastSection.LastParagraph.Add(new Text(cmd.Date.ToString("HH:mm") + (cmd.On == WELTERIX.RelayAction.On ? "↑" : "↓")));
                                        raport.LastSection.LastParagraph.AddTab();
                                        // k starts at 1 and grows after each printed time, so the
                                        // eighth time makes it 9 and wraps: eight times per line.
                                        // The continuation line starts with three tabs to indent
                                        // past the channel label.
                                        if ((++k) >= 9)
                                        {
                                            k = 1;
                                            raport.LastSection.LastParagraph.AddLineBreak();
                                            raport.LastSection.LastParagraph.AddTab();
                                            raport.LastSection.LastParagraph.AddTab();
                                            raport.LastSection.LastParagraph.AddTab();
                                        }
                                    }
                                }
                            }
                            // Ends the channel's line. An empty collection also gets one line
                            // break, so a channel with no commands still shows its label on a line
                            // by itself.
                            raport.LastSection.LastParagraph.AddLineBreak();
                        }
                        else
                        {
                            raport.LastSection.LastParagraph.AddLineBreak();
                        }
                    }
                    j++;
                }
            }


        }


        /// <summary>
        /// Tariff variant with the same layout. Channels are indexed from 0 to
        /// (int)numbersofChannels inclusive, so a value of 2 lists three channels, and there is no
        /// Enabled check. Each channel's times come from WELTERIXTariff.GetSteps instead of device
        /// commands.
        /// </summary>
        private void DodajZalacznikA(WELTERIX.Project project, WELTERIX.Devices.WELTERIXTariff tariff, ChannelCount numbersofChannels, DateTime beg, DateTime end)
        {
            section = raport.AddSection();
            // As in the astro overload, the appendix is numbered from 1 within its own section.
            section.PageSetup.StartingNumber = 1;

            Paragraph heading = section.AddParagraph("ZAŁĄCZNIK A", "Heading1");
            heading.Format.SpaceAfter = Unit.FromMillimeter(10);

            //informacje o urządzeniu i projekcie
            string deviceName = project.Device.Name + " - " + project.Device.Description;
            // Saved-project rows and the rule under them, as in the astro overload.
            if (project.IsSaved)
            {
                p = raport.LastSection.AddParagraph("Nazwa pliku: ", "Bold");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
                p.AddTab();
                p.AddFormattedText(Path.GetFileName(project.ProjectName), "Normal");

                p = raport.LastSection.AddParagraph("Data utworzenia:", "Bold");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
                p.AddTab();
                p.AddFormattedText(project.DateTimeSaved.ToString("d MMMM yyyy HH:mm:ss"), "Normal");

                p = raport.LastSection.AddParagraph("Data modyfikacji:", "Bold");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
                p.AddTab();
                p.AddFormattedText(project.DateTimeModyfied.ToString("d MMMM yyyy HH:mm:ss"), "Normal");

                p = raport.LastSection.AddParagraph();
                p.Format.SpaceAfter = Unit.FromMillimeter(6);
                p.Format.Borders.Bottom.Visible = true;
            }

            p = raport.LastSection.AddParagraph("Nazwa projektu: ", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(project.FileName, "Normal");

            p = raport.LastSection.AddParagraph("Typ urządzenia: ", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(deviceName, "Normal");
            
            // Hanging indent, so a wrapped device name continues under the 40 mm value column.
            p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
            p.Format.LeftIndent = Unit.FromMillimeter(40);

            p = raport.LastSection.AddParagraph("Opis:", "Bold");
            p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
            p.Format.LeftIndent = Unit.FromMillimeter(40);
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(project.Description, "Normal");

            p = raport.LastSection.AddParagraph("Programujący:", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            p.AddFormattedText(project.Programmer, "Normal");
            

            // Bordered empty paragraph that draws the separator under the project block.
            p = raport.LastSection.AddParagraph();
            p.Format.SpaceAfter = Unit.FromMillimeter(6);
            p.Format.Borders.Bottom.Visible = true;

            // Same paging rule as the astro overload. The longer 30-day pages are used for
            // WELTERIXHybrid7A1, and for an astro tariff only when it has exactly one channel.
            int licznik = -13, rozmiarStrony = 20;
            if (tariff is WELTERIX.Devices.WELTERIXHybrid7A1)
            {
                licznik = -20;
                rozmiarStrony = 30;
            }
            else if (tariff is WELTERIX.Devices.WELTERIXHybrid9A1)
            {
                licznik = -13;
                rozmiarStrony = 20;
            }
            else if (tariff is WELTERIX.Devices.Astro.WELTERIXAstroDevice)
            {
                if (tariff.NumberOfChannels == 1)
                {
                    licznik = -20;
                    rozmiarStrony = 30;
                }
                else
                {
                    licznik = -13;
                    rozmiarStrony = 20;
                }
            }
            else
            {
                licznik = -13;
                rozmiarStrony = 20;
            }
            
            p = raport.LastSection.AddParagraph("Godziny przełączeń w zakresie dat: " + beg.Date.ToString("dd-MM-yyyy") + " - " + end.Date.ToString("dd-MM-yyyy"), "Bold");

            raport.LastSection.AddParagraph();

            // Same two-line legend at a 30 mm tab stop, using the image files written by
            // InicjujSekcję.
            p = raport.LastSection.AddParagraph("Legenda:" + "\t", "Normal");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(30), TabAlignment.Left);
            raport.LastSection.LastParagraph.AddFormattedText("↓  =   ", "Normal");

            im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" → ", "Normal");
            im = raport.LastSection.LastParagraph.AddImage(offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" - styki zostają rozwarte", "Normal");

            p = raport.LastSection.AddParagraph("\t");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(30), TabAlignment.Left);

            raport.LastSection.LastParagraph.AddFormattedText("↑  =   ", "Normal");
            im = raport.LastSection.LastParagraph.AddImage(offSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" → ", "Normal");
            im = raport.LastSection.LastParagraph.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            raport.LastSection.LastParagraph.AddFormattedText(" - styki zostają zwarte", "Normal");

            raport.LastSection.AddParagraph();

            // Same day stepping as the astro overload: time of day kept from beg, no days when beg
            // is after end.
            for (DateTime dt = beg; dt <= end; dt = dt.AddDays(1))
            {
                // With -13/20 the first break comes before the 14th day, then every 20 days; with
                // -20/30 it comes before the 21st day, then every 30.
                if ((licznik++ % rozmiarStrony) == 0)
                    raport.LastSection.AddPageBreak();

                raport.LastSection.AddParagraph();
                raport.LastSection.LastParagraph.Add(new Text(dt.ToString("yyyy-MM-dd (dddd)")));
                raport.LastSection.LastParagraph.AddLineBreak();

                int j = 1;
                // The bound adds one to the enum's integer value, so the loop covers indices 0
                // through that value.
                for (int i = 0; i < (int)numbersofChannels + 1; i++)
                {
                    
                    {
                        raport.LastSection.LastParagraph.AddTab();
                        raport.LastSection.LastParagraph.Add(new Text("Kanał " + j.ToString() + "(CH" + j.ToString() + "):"));
                        raport.LastSection.LastParagraph.AddTab();

                        int k = 1;
                        // steps is a fresh list for each channel and day, passed by ref to
                        // GetSteps; only the returned list is read here.
                        List<MathSet.Step> steps = new List<MathSet.Step>();
                        
                        // The channel index i is zero-based, while the printed label j is i + 1.
                        List<MathSet.Step> collection = WELTERIXTariff.GetSteps(dt, tariff, i, null, ref steps);
                        if (collection.Count != 0)
                        {
                            foreach (MathSet.Step cmd in collection)
                            {
                                { 
                                    // cmd.Value holds the step's time. As in the astro overload,
                                    // only steps on dt's calendar day are printed.
                                    DateTime temp = cmd.Value;
                                    if (temp.Date == dt.Date)
                                    {
                                        // An inverted step switches off: the down arrow, contacts
                                        // open, as the legend says.
                                        raport.LastSection.LastParagraph.Add(new Text(cmd.Value.ToString("HH:mm") + (cmd.Inverted ? "↓" : "↑")));
                                        raport.LastSection.LastParagraph.AddTab();
                                        // Wraps after eight times per line and indents the
                                        // continuation with three tabs, as in the astro overload.
                                        if ((++k) >= 9)
                                        {
                                            k = 1;
                                            raport.LastSection.LastParagraph.AddLineBreak();
                                            raport.LastSection.LastParagraph.AddTab();
                                            raport.LastSection.LastParagraph.AddTab();
                                            raport.LastSection.LastParagraph.AddTab();
                                        }
                                    }
                                }
                            }
                            // Ends the channel's line; a channel with no steps still gets its own
                            // line through the else branch.
                            raport.LastSection.LastParagraph.AddLineBreak();
                        }
                        else
                        {
                            raport.LastSection.LastParagraph.AddLineBreak();
                        }
                    }
                    j++;
                }
            }


        }

        /// <summary>
        /// Adds the list of attachments only when ZalacznikA is true; otherwise nothing is written.
        /// The heading has 2 cm of space above it, and the appendix entry follows on a new line of
        /// the same paragraph.
        /// </summary>
        private void DodajInformacjeOZalacznikach(WELTERIXDevice astro, bool ZalacznikA)
        {
            if (ZalacznikA)
            {
                p = raport.LastSection.AddParagraph("Załączniki do dokumentu:", "Bold");
                p.Format.SpaceBefore = Unit.FromCentimeter(2);
                raport.LastSection.LastParagraph.AddLineBreak();
                if (ZalacznikA)
                {
                    
                    raport.LastSection.LastParagraph.AddText(" - Załącznik A: Zaprogramowane przełączenia dla kanałów.");
                }
            }
        }

        /// <summary>
        /// Adds the signature block: a spacer paragraph followed by a borderless table with two 8
        /// cm columns. The first row holds a dotted line in each column and the second the role
        /// label under it. A plain number such as 80 converts to a MigraDoc Unit in points, and the
        /// column alignment centres both lines and labels.
        /// </summary>
        private void WstawMiejsceNaPodpisy()
        {
            p = raport.LastSection.AddParagraph();
            p.Format.SpaceAfter = 80;
            Table rodzprofTable = raport.LastSection.AddTable();
            rodzprofTable.Borders.Visible = false;
            rodzprofTable.TopPadding = 1;
            rodzprofTable.BottomPadding = 1;
            rodzprofTable.AddColumn("8cm");
            rodzprofTable.AddColumn("8cm");
            rodzprofTable.AddRow();
            rodzprofTable.AddRow();
            rodzprofTable[0, 0].AddParagraph("......................................................");
            rodzprofTable[0, 1].AddParagraph("......................................................");
            rodzprofTable[1, 0].AddParagraph("sporządził");
            rodzprofTable[1, 1].AddParagraph("zatwierdził");
            rodzprofTable.Columns[0].Format.Alignment = ParagraphAlignment.Center;
            rodzprofTable.Columns[1].Format.Alignment = ParagraphAlignment.Center;
        }

        /// <summary>
        /// nazwaSekcji is not used. The method writes the embedded images out as PNG files under
        /// temporaryFolder, because MigraDoc adds images by file path, and then creates a new raport,
        /// replacing any document built earlier.
        /// </summary>
        private void InicjujSekcję(string nazwaSekcji)
        {
            //tworzenie nazw dla symboli
            offSymbolName = System.IO.Path.Combine(temporaryFolder, "symbolOFF.png");
            onSymbolName = System.IO.Path.Combine(temporaryFolder, "symbolON.png");
            logoName = System.IO.Path.Combine(temporaryFolder, "TN.png");

            //zapis plików png
            Bitmap symbolOffBitmap = PDF.Properties.Resource.symbolOFF;
            Bitmap symbolOnBitmap = PDF.Properties.Resource.symbolON;
            Bitmap logoBitmap = PDF.Properties.Resource.TnLogo;

            // Save overwrites files that already exist at these paths, and fails if temporaryFolder is not
            // writable.
            symbolOnBitmap.Save(onSymbolName);
            symbolOffBitmap.Save(offSymbolName);
            logoBitmap.Save(logoName);
            // Disposing releases only the in-memory bitmaps. MigraDoc reads images by path when it
            // renders, so the PNG files must stay in temporaryFolder until rendering.
            symbolOnBitmap.Dispose();
            symbolOffBitmap.Dispose();
            logoBitmap.Dispose();

            //przygotowanie PDFa
            PdfDocument pdf = new PdfDocument();
            PdfPage pdfPage = pdf.AddPage();
            XGraphics xgraphics = XGraphics.FromPdfPage(pdfPage);

            raport = new Document();

            // These page settings are document defaults, so later sections that change only
            // StartingNumber, such as the appendices, keep portrait orientation and the 2.5 cm
            // left and 2 cm right margins.
            raport.DefaultPageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            raport.DefaultPageSetup.LeftMargin = Unit.FromCentimeter(2.5);
            raport.DefaultPageSetup.RightMargin = Unit.FromCentimeter(2);
            
            //nowa sekcja
            section = raport.AddSection();


            //stronicowanie
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.DifferentFirstPageHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;

            //nagłówki
            HeaderFooter zto = section.Headers.Primary;

            p = zto.AddParagraph();
            p.Format.Font.Size = 9;
            p.Format.Borders.Bottom.Visible = true;
            // The creation stamp uses DateTime.Now in the current culture's default format. Each
            // header reads the clock separately, so the three stamps can differ by the time
            // between calls.
            p.AddFormattedText("Data utworzenia dokumentu: " + DateTime.Now.ToString() + "\t\t\t", "Normal");
            p.Format.SpaceAfter = Unit.FromCentimeter(1);

            zto = section.Headers.EvenPage;
            p = zto.AddParagraph();
            p.Format.Font.Size = 9;
            p.Format.Borders.Bottom.Visible = true;
            p.AddFormattedText("Data utworzenia dokumentu: " + DateTime.Now.ToString() + "\t\t\t", "Normal");
            p.Format.SpaceAfter = Unit.FromCentimeter(1);

            zto = section.Headers.FirstPage;
            p = zto.AddParagraph();
            p.Format.Font.Size = 9;
            p.Format.Borders.Bottom.Visible = true;
            p.AddFormattedText("Data utworzenia dokumentu: " + DateTime.Now.ToString() + "\t\t\t", "Normal");
            // Only the first-page header carries the logo, placed after the trailing tabs of the
            // stamp text.
            p.AddImage(logoName);
            p.Format.SpaceAfter = Unit.FromCentimeter(1);

            //stopki!
            TextFrame frame1 = section.Footers.FirstPage.AddTextFrame();
            // The 170 mm frame, 0.6 cm tall, holds a one-row table whose 140 mm and 30 mm columns
            // add up to the frame width. Only the top border is visible, drawing a rule above the
            // footer text.
            frame1.Width = Unit.Parse("170mm");
            frame1.Height = Unit.FromCentimeter(0.6);
            frame1.Left = ShapePosition.Left;
            Table tableStICM = frame1.AddTable();
            tableStICM.AddColumn(Unit.Parse("140mm"));
            tableStICM.AddColumn(Unit.Parse("30mm"));
            tableStICM.AddRow();
            tableStICM.Format.Borders.Visible = false;
            tableStICM.Format.Borders.Top.Visible = true;
            tableStICM.Format.Borders.Width = 0.5;
            p = tableStICM[0,0].AddParagraph("Wykonano programem: welterix Studio wersja 3.3 firmy ZENNEVEL");
            p.Format.Font.Size = 9;
            p.Format.Alignment = ParagraphAlignment.Left;
            p = tableStICM[0,1].AddParagraph();
            p.Format.Font.Size = 9;
            // AddSectionPagesField counts the pages of the current section only; with
            // StartingNumber reset in each appendix, body and appendix each show their own "Strona
            // n z total".
            p.AddText("Strona "); p.AddPageField(); p.AddText(" z "); p.AddSectionPagesField();
            tableStICM[0, 1].Format.Alignment = ParagraphAlignment.Right;

            //standardowy
            TextFrame frame = section.Footers.Primary.AddTextFrame();
            // 17 cm equals the 170 mm used for the other two footer frames.
            frame.Width = Unit.FromCentimeter(17);
            frame.Height = Unit.FromCentimeter(0.6);
            frame.Left = ShapePosition.Left;
            tableStICM = frame.AddTable();
            tableStICM.AddColumn(Unit.Parse("140mm"));
            tableStICM.AddColumn(Unit.Parse("30mm"));
            tableStICM.AddRow();
            tableStICM.Format.Borders.Visible = false;
            tableStICM.Format.Borders.Top.Visible = true;
            tableStICM.Format.Borders.Width = 0.5;
            p = tableStICM[0, 0].AddParagraph("Wykonano programem: welterix Studio wersja 3.3 firmy ZENNEVEL");
            p.Format.Font.Size = 9;
            p.Format.Alignment = ParagraphAlignment.Left;
            p = tableStICM[0, 1].AddParagraph();
            p.Format.Font.Size = 9;
            p.AddText("Strona "); p.AddPageField(); p.AddText(" z "); p.AddSectionPagesField();
            tableStICM[0, 1].Format.Alignment = ParagraphAlignment.Right;

            //parzystych
            frame = section.Footers.EvenPage.AddTextFrame();
            frame.Width = Unit.Parse("170mm");
            frame.Height = Unit.FromCentimeter(0.6);
            frame.Left = ShapePosition.Left;
            tableStICM = frame.AddTable();
            tableStICM.AddColumn(Unit.Parse("140mm"));
            tableStICM.AddColumn(Unit.Parse("30mm"));
            tableStICM.AddRow();
            tableStICM.Format.Borders.Visible = false;
            tableStICM.Format.Borders.Top.Visible = true;
            tableStICM.Format.Borders.Width = 0.5;
            p = tableStICM[0, 0].AddParagraph("Wykonano programem: welterix Studio wersja 3.3 firmy ZENNEVEL");
            p.Format.Font.Size = 9;
            p.Format.Alignment = ParagraphAlignment.Left;
            p = tableStICM[0, 1].AddParagraph();
            p.Format.Font.Size = 9;
            p.AddText("Strona "); p.AddPageField(); p.AddText(" z "); p.AddSectionPagesField();
            tableStICM[0, 1].Format.Alignment = ParagraphAlignment.Right;
        }
    }
}
