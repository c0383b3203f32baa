/*
 * Builds a landscape PDF report of channel switching charts and the text blocks that describe
 * one-time relay commands, all writing through the shared fields raport, section, p and im.
 * CreatePDFC fills the first-page header, a details block, up to two chart images and a legend. It
 * then renders the document to the given file and deletes the temporary PNGs. The one-time command
 * helpers come in two overload families: DodajParagrafRozkazyJednorazowe adds a heading and
 * chooses which channels to describe, and DodajOpisRozkazuJednorazowegoDlaKanału writes one
 * channel's activation date, time, duration and relay state. Every helper appends to
 * raport.LastSection, so the output order follows the call order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MigraDoc;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.AstroA02;
using WELTERIX.Devices.AstroA03;
using System.Windows.Forms.DataVisualization.Charting;

// ReSharper disable once CheckNamespace
namespace PDF
{
    public partial class RaportPDF
    {
        /// <summary>
        /// Turns two optional WinForms charts into PNG files in temporaryFolder and places them in
        /// the report after a header and a device details block, then adds a legend, renders the
        /// document and removes the PNGs; a null chart leaves out both its title and its image.
        /// </summary>
        public void CreatePDFC(WELTERIX.Devices.WELTERIXDevice device, Chart chart1, Chart chart2, DateTime begin, DateTime end, string fullFilename, bool openAfterCreate)
        {
            // Only the first-page header of the current section is rebuilt, and clearing it first
            // removes any elements already there before the date line and logo are added.
            var header = section.Headers.FirstPage;
            header.Elements.Clear();
            p = header.AddParagraph();
            p.Format.Font.Size = Unit.FromPoint(9);
            p.Format.Borders.Bottom.Visible = true;
            // The run of tabs separates the timestamp from the logo on the same header line;
            // DateTime.Now.ToString() uses the current culture's format.
            p.AddFormattedText("Data utworzenia dokumentu: " + DateTime.Now.ToString() + "\t\t\t\t\t\t\t\t\t\t", "Normal");
            p.AddImage(logoName);

            section.AddParagraph();
            Paragraph p0 = section.AddParagraph("WYKRES ZAŁĄCZEŃ I WYŁĄCZEŃ KANAŁÓW", "Heading1");
            p0.Format.SpaceAfter = Unit.FromMillimeter(10);
            // The left margin takes the right margin's value and the top margin takes the old
            // left, which is kept in u because the next line overwrites it. For example, left 25
            // mm and right 15 mm give left 15 mm and top 25 mm.
            Unit u = raport.DefaultPageSetup.LeftMargin;
            raport.DefaultPageSetup.LeftMargin = raport.DefaultPageSetup.RightMargin;
            raport.DefaultPageSetup.TopMargin = u;
            raport.DefaultPageSetup.Orientation = Orientation.Landscape;

            // Each label row shares one layout: a bold label, a left tab stop at 40 mm and a tab,
            // so any value text starts in a 40 mm column.
            p = raport.LastSection.AddParagraph("Nazwa projektu: ", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();

            p = raport.LastSection.AddParagraph("Typ urządzenia: ", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            string devDescr = device.Name + " - " + device.Description;
            p.AddFormattedText(devDescr, "Normal");
            // A negative first-line indent equal to the left indent makes a hanging indent, so
            // wrapped lines of a long name and description line up under the 40 mm value column.
            p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
            p.Format.LeftIndent = Unit.FromMillimeter(40);

            p = raport.LastSection.AddParagraph("Opis:", "Bold");
            p.Format.FirstLineIndent = Unit.FromMillimeter(-40);
            p.Format.LeftIndent = Unit.FromMillimeter(40);
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();

            p = raport.LastSection.AddParagraph("Programujący:", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();

            p = raport.LastSection.AddParagraph("Okres analizy:", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(40), TabAlignment.Left);
            p.AddTab();
            // The MMMM format takes month names from the current culture.
            p.AddFormattedText("od " + begin.ToString("d MMMM yyyy") + " do " + end.ToString("d MMMM yyyy"), "Normal");

            // An empty paragraph with a bottom border draws a rule under the details block,
            // followed by 6 mm of space before the charts.
            p = raport.LastSection.AddParagraph();
            p.Format.SpaceAfter = Unit.FromMillimeter(6);
            p.Format.Borders.Bottom.Visible = true;

            // Both names are fixed, so any existing files with these names are overwritten. The
            // files are deleted only after rendering because the document refers to the images by
            // path.
            var chart1File = Path.Combine(temporaryFolder, "Wykres1.png");
            var chart2File = Path.Combine(temporaryFolder, "Wykres2.png");

            if (chart1 != null)
            {
                // The off-screen chart is sized to match the bitmap and receives the source
                // chart's first area and first series, so only series 0 is drawn and the source
                // must have at least one of each.
                Chart myChart1 = new Chart
                {
                    Height = 144,
                    Width = 1008,
                };
                myChart1.ChartAreas.Add(chart1.ChartAreas[0]);
                myChart1.Series.Add(chart1.Series[0]);
                myChart1.AntiAliasing = AntiAliasingStyles.Graphics;
                // The series line is widened to 4 for the exported image, and the width read here
                // is put back at the end of the block.
                int BorderWidth = myChart1.Series[0].BorderWidth;
                myChart1.Series[0].BorderWidth = 4;
                var bitm = new Bitmap(1008, 144);
                myChart1.DrawToBitmap(bitm, myChart1.Bounds);
                // 1008 / 96 gives 10.5 inches of width and 144 / 96 gives 1.5 inches of height,
                // which fixes the image's physical size in the PDF.
                bitm.SetResolution(96.0f, 96.0f);
                bitm.Save(chart1File, ImageFormat.Png);
                // The bitmap is disposed once it has been saved; the PDF later reads the PNG from
                // disk.
                bitm.Dispose();
                p = raport.LastSection.AddParagraph("Kanał 1", "Bold");
                // When the X axis is zoomed, the title shows the visible range. ViewMinimum and
                // ViewMaximum are read as OLE Automation dates, so the times are right only if X
                // values are stored that way; each bound prints as 24-hour H:mm followed by the
                // date.
                if (myChart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    p.AddFormattedText(" (w okresie od " +
                                       DateTime.FromOADate(myChart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum).ToString("H:mm d MMMM yyyy") +
                                       " do " +
                                       DateTime.FromOADate(myChart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum).ToString("H:mm d MMMM yyyy") + ")", "Normal");
                }
                p = raport.LastSection.AddParagraph();
                im = p.AddImage(chart1File);
                // Restoring the width after the bitmap is saved limits the width of 4 to the
                // exported image.
                myChart1.Series[0].BorderWidth = BorderWidth;
            }

            // Same steps as for the first chart, labelled Kanał 2 and written to Wykres2.png.
            if (chart2 != null)
            {
                Chart ch2 = new Chart();
				ch2 = new Chart
				{
					Height = 144,
					Width = 1008
				};
				ch2.ChartAreas.Add(chart2.ChartAreas[0]);
                ch2.Series.Add(chart2.Series[0]);
                ch2.AntiAliasing = AntiAliasingStyles.Graphics;
                int BorderWidth = ch2.Series[0].BorderWidth;
                ch2.Series[0].BorderWidth = 4;
                var bitm = new Bitmap(1008, 144);
                ch2.DrawToBitmap(bitm, ch2.Bounds);
                bitm.SetResolution(96.0f, 96.0f);
                bitm.Save(chart2File, ImageFormat.Png);
                bitm.Dispose();
                p = raport.LastSection.AddParagraph("Kanał 2", "Bold");
                if (ch2.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    p.AddFormattedText(" (w okresie od " +
                                       DateTime.FromOADate(ch2.ChartAreas[0].AxisX.ScaleView.ViewMinimum).ToString("H:mm d MMMM yyyy") +
                                       " do " +
                                       DateTime.FromOADate(ch2.ChartAreas[0].AxisX.ScaleView.ViewMaximum).ToString("H:mm d MMMM yyyy") + ")", "Normal");
                }
                p = raport.LastSection.AddParagraph();
                im = p.AddImage(chart2File);
                ch2.Series[0].BorderWidth = BorderWidth;
            }
            
            p = raport.LastSection.AddParagraph("Legenda", "Bold");
            p = raport.LastSection.AddParagraph();
            // Each legend row uses tab stops at 0.75, 1.5, 5.75, 6.5 and 14.75 cm. The value label
            // sits at the margin, the contact symbol at 0.75 cm and its meaning at 1.5 cm. A
            // time-change marker follows at 5.75 cm and a day abbreviation at the next stop past
            // that text.
            p = raport.LastSection.AddParagraph("0 -");
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(0.75)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(1.5)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(5.75)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(6.5)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(14.75)));
            p.AddTab();
            im = p.AddImage(offSymbolName);
            im.LockAspectRatio = true;
            // With the aspect ratio locked, setting only the height scales the symbol to 9 pt high
            // and keeps its width in proportion.
            im.Height = Unit.FromPoint(9);
            p.AddTab();
            p.AddText("- styk rozwarty");
            p.AddTab();
            p.AddText("L → Z - zmiana czasu z letniego na zimowy");
            p.AddTab();
            p.AddText("So - sobota");
            p = raport.LastSection.AddParagraph("1 -");
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(0.75)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(1.5)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(5.75)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(6.5)));
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(14.75)));
            p.AddTab();
            im = p.AddImage(onSymbolName);
            im.LockAspectRatio = true;
            im.Height = Unit.FromPoint(9);
            p.AddTab();
            p.AddText("- styk zwarty");
            p.AddTab();
            p.AddText("Z → L - zmiana czasu z zimowego na letni");
            p.AddTab();
            p.AddText("Nd - niedziela");
            // The third row has only the 14.75 cm stop, so its single tab puts the holiday
            // abbreviation in the same column as So and Nd above it.
            p = raport.LastSection.AddParagraph();
            p.Format.TabStops.Add(new TabStop(Unit.FromCentimeter(14.75)));
            p.AddTab();
            p.AddText("Św - dzień świąteczny");

            // Rendering must happen before the deletes below because the image files are read from
            // their paths at this point.
            RenderujDokument(fullFilename, openAfterCreate);

            
				// File.Delete does not throw for a missing file, so a null chart whose PNG was
				// never written does not stop the other delete.
				File.Delete(chart1File);
				File.Delete(chart2File);
			
        }


        /// <summary>
        /// Reads the command from the device's OnceCommands list by zero-based Channel and prints
        /// the index plus one, so 0 appears as Kanał 1.
        /// </summary>
        private void DodajOpisRozkazuJednorazowegoDlaKanału(WELTERIXAstro astro, int Channel)
        {
            p = raport.LastSection.AddParagraph();
            p = raport.LastSection.AddParagraph("Kanał " + (Channel+1) + ":", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);

            // A disabled command adds only a status text to the channel line, while an enabled one
            // adds four detail rows below it.
            if (astro.OnceCommands[Channel].Enabled)
            {
                p.AddFormattedText("\tRozkaz aktywny", "Normal");
                // Each detail row tabs to the 20 mm stop for its label and to 80 mm for its value,
                // so all values line up. Date and time both come from the same Date value, the
                // time shown as 24-hour H:mm.
                p = raport.LastSection.AddParagraph("\tData aktywacji:\t" + astro.OnceCommands[Channel].Date.ToString("d MMMM yyyy"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                p = raport.LastSection.AddParagraph("\tGodzina aktywacji:\t" + astro.OnceCommands[Channel].Date.ToString("H:mm"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                // The period is added to DateTime's zero value and printed as H:mm, so only hours
                // and minutes within one day show. 1 h 30 min prints 1:30, 25 h 30 min also prints
                // 1:30, seconds are dropped, and a negative period throws
                // ArgumentOutOfRangeException.
                p = raport.LastSection.AddParagraph("\tCzas trwania rozkazu:\t" + new DateTime().Add(astro.OnceCommands[Channel].Period).ToString("H:mm"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                // Only RelayState.On counts as switched on; every other state prints as
                // switched off.
                p = raport.LastSection.AddParagraph("\tStan przekaźnika:\t" + (astro.OnceCommands[Channel].ChannelState == RelayState.On ? "Załączony (styki zwarte)" : "Wyłączony (styki rozwarte)"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
            }
            else
            {
                p.AddFormattedText("\tRozkaz nieaktywny", "Normal");
            }
        }

        /// <summary>
        /// Same layout as the WELTERIXAstro overload, but reads the command from
        /// ChannelCollection[Channel].OnceCommand of an AstroA02 device.
        /// </summary>
        private void DodajOpisRozkazuJednorazowegoDlaKanału(WELTERIXAstroA02Device astro, int Channel)
        {
            p = raport.LastSection.AddParagraph();
            p = raport.LastSection.AddParagraph("Kanał " + (Channel + 1) + ":", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);

            // Only the command's own Enabled flag chooses between the detail rows and the inactive
            // text.
            if (astro.ChannelCollection[Channel].OnceCommand.Enabled)
            {
                p.AddFormattedText("\tRozkaz aktywny", "Normal");
                p = raport.LastSection.AddParagraph("\tData aktywacji:\t" + astro.ChannelCollection[Channel].OnceCommand.Date.ToString("d MMMM yyyy"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                p = raport.LastSection.AddParagraph("\tGodzina aktywacji:\t" + astro.ChannelCollection[Channel].OnceCommand.Date.ToString("H:mm"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                p = raport.LastSection.AddParagraph("\tCzas trwania rozkazu:\t" + new DateTime().Add(astro.ChannelCollection[Channel].OnceCommand.Period).ToString("H:mm"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                p = raport.LastSection.AddParagraph("\tStan przekaźnika:\t" + (astro.ChannelCollection[Channel].OnceCommand.ChannelState == RelayState.On ? "Załączony (styki zwarte)" : "Wyłączony (styki rozwarte)"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
            }
            else
            {
                p.AddFormattedText("\tRozkaz nieaktywny", "Normal");
            }
        }

        /// <summary>
        /// Identical to the AstroA02 overload except for the device type, and likewise needs
        /// ChannelCollection to hold at least Channel + 1 entries.
        /// </summary>
        private void DodajOpisRozkazuJednorazowegoDlaKanału(WELTERIXAstroA03Device astro, int Channel)
        {
            p = raport.LastSection.AddParagraph();
            p = raport.LastSection.AddParagraph("Kanał " + (Channel + 1) + ":", "Bold");
            p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);

            if (astro.ChannelCollection[Channel].OnceCommand.Enabled)
            {
                p.AddFormattedText("\tRozkaz aktywny", "Normal");
                p = raport.LastSection.AddParagraph("\tData aktywacji:\t" + astro.ChannelCollection[Channel].OnceCommand.Date.ToString("d MMMM yyyy"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                p = raport.LastSection.AddParagraph("\tGodzina aktywacji:\t" + astro.ChannelCollection[Channel].OnceCommand.Date.ToString("H:mm"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                p = raport.LastSection.AddParagraph("\tCzas trwania rozkazu:\t" + new DateTime().Add(astro.ChannelCollection[Channel].OnceCommand.Period).ToString("H:mm"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
                p = raport.LastSection.AddParagraph("\tStan przekaźnika:\t" + (astro.ChannelCollection[Channel].OnceCommand.ChannelState == RelayState.On ? "Załączony (styki zwarte)" : "Wyłączony (styki rozwarte)"), "Normal");
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(20), TabAlignment.Left);
                p.Format.TabStops.AddTabStop(Unit.FromMillimeter(80), TabAlignment.Left);
            }
            else
            {
                p.AddFormattedText("\tRozkaz nieaktywny", "Normal");
            }
        }

        /// <summary>
        /// Overload resolution on the static type selects this version for the base astro type. A
        /// null, or an object that is neither WELTERIXHybridXA1 nor WELTERIXAstroA01, adds nothing
        /// because both type tests fail.
        /// </summary>
        private void DodajParagrafRozkazyJednorazowe(WELTERIX.Devices.WELTERIXAstro astro)
        {
            // WELTERIXHybridXA1 derives from WELTERIXAstroA01, so it is tested first. Its heading is
            // printed without checking OnceCommandsEnabled, and only the command at index 1 is
            // described, shown as "Kanał 2".
            if (astro is WELTERIXHybridXA1)
            {
                p = raport.LastSection.AddParagraph();
                p = raport.LastSection.AddParagraph("Zaprogramowane rozkazy jednorazowe", "Bold");
                p.Format.Alignment = ParagraphAlignment.Left;
                // astro still has the static type WELTERIXAstro here, so the OnceCommands-based
                // overload is called.
                DodajOpisRozkazuJednorazowegoDlaKanału(astro, 1);
            } else if (astro is WELTERIXAstroA01)
            {
                // For WELTERIXAstroA01 the section is printed only when one-time commands are
                // enabled on the device, and it then covers both channels.
                if (astro.OnceCommandsEnabled)
                {
                    p = raport.LastSection.AddParagraph();
                    p = raport.LastSection.AddParagraph("Zaprogramowane rozkazy jednorazowe", "Bold");
                    p.Format.Alignment = ParagraphAlignment.Left;
                    DodajOpisRozkazuJednorazowegoDlaKanału(astro, 0);
                    DodajOpisRozkazuJednorazowegoDlaKanału(astro, 1);
                }
            }
            
        }
        /// <summary>
        /// A null device adds nothing; otherwise the heading and both channels are always written
        /// without any device-wide enabled check, and each channel then reports itself as active or
        /// inactive.
        /// </summary>
        private void DodajParagrafRozkazyJednorazowe(WELTERIXAstroA02Device astro)
        {
            if(astro!=null)
            { 
                p = raport.LastSection.AddParagraph();
                p = raport.LastSection.AddParagraph("Zaprogramowane rozkazy jednorazowe", "Bold");
                p.Format.Alignment = ParagraphAlignment.Left;
                DodajOpisRozkazuJednorazowegoDlaKanału(astro, 0);
                DodajOpisRozkazuJednorazowegoDlaKanału(astro, 1);
            }
        }
        /// <summary>
        /// Same behaviour as the AstroA02 version, for AstroA03 devices.
        /// </summary>
        private void DodajParagrafRozkazyJednorazowe(WELTERIXAstroA03Device astro)
        {
            if (astro != null)
            {
                p = raport.LastSection.AddParagraph();
                p = raport.LastSection.AddParagraph("Zaprogramowane rozkazy jednorazowe", "Bold");
                p.Format.Alignment = ParagraphAlignment.Left;
                DodajOpisRozkazuJednorazowegoDlaKanału(astro, 0);
                DodajOpisRozkazuJednorazowegoDlaKanału(astro, 1);
            }
        }
    }
    
}
