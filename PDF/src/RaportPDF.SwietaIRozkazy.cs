/*
 * Builds a MigraDoc report and fills it with a device's holiday list and a tariff's weekly and
 * holiday switching commands. InicjujZasoby has to run first. It writes the ON, OFF and logo
 * bitmaps as image files into temporaryFolder and creates raport with one section, its headers,
 * footers and styles. The listing methods then append to raport.LastSection and load images from
 * those file paths. The shared field numerRozkazu is only ever incremented here, so both command
 * listings continue one numbering across calls. The fields p and im just hold the paragraph or
 * image added most recently.
 */
using System;
using System.Drawing;
using System.IO;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;

using PdfSharpCore.Drawing;

using WELTERIX;
using WELTERIX.Devices;

namespace PDF
{
    public partial class RaportPDF
    {
        #region metody prywatne

        /// <summary>
        /// Must run before every other method here, because they add to raport and load images from
        /// the paths set below. Separate first-page and odd/even layouts are both enabled, so three
        /// header sets and three footer sets are built: first page, odd pages (Primary) and even
        /// pages. A change to one set has to be copied to the other two, or pages will differ.
        /// </summary>
        private void InicjujZasoby()
        {
            // The file names inside temporaryFolder are fixed, so repeated calls overwrite the
            // same files. AddImage refers to them by path, so they must stay on disk while raport
            // still uses them.
            offSymbolName = Path.Combine(temporaryFolder, "symbolOFF.png");
            onSymbolName = Path.Combine(temporaryFolder, "symbolON.png");
            logoName = Path.Combine(temporaryFolder, "TN.png");

            Bitmap off = Properties.Resource.symbolOFF;
            Bitmap on = Properties.Resource.symbolON;
            Bitmap tn = Properties.Resource.TnLogo;


            //tworze podstawowe zasoby raportu
            on.Save(onSymbolName); off.Save(offSymbolName); tn.Save(logoName);
            // After saving, the bitmap objects are no longer needed, because the report reads the
            // written files instead.
            on.Dispose(); off.Dispose(); tn.Dispose();

            PdfSharpCore.Pdf.PdfDocument doc = new PdfSharpCore.Pdf.PdfDocument();
            PdfSharpCore.Pdf.PdfPage page = doc.AddPage();
            PdfSharpCore.Drawing.XGraphics gfx = PdfSharpCore.Drawing.XGraphics.FromPdfPage(page);


            //Tworze dokument raportu
            raport = new Document();

            //ustawianie marginesów
            raport.DefaultPageSetup.Orientation = Orientation.Portrait;
            // Only the side margins are changed; the top and bottom margins keep the document
            // defaults.
            raport.DefaultPageSetup.LeftMargin = Unit.FromCentimeter(2.5);
            raport.DefaultPageSetup.RightMargin = Unit.FromCentimeter(2);

            section = raport.AddSection();

            //tworze stopki i nagłówki
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;        //na kazdej ze stron separujemy naglowki
            section.PageSetup.DifferentFirstPageHeaderFooter = true; //tworzymy odrebna stopke i naglowek dla pirszej strony
            section.PageSetup.StartingNumber = 1;                       //na ktorym stronicowaniu zaczami

            #region formatowanie headerów i footerów

            // With odd/even separation on, the Primary header serves odd pages after the first,
            // and EvenPage serves even pages.
            HeaderFooter header1 = section.Headers.Primary;
            p = header1.AddParagraph();
            p.Format.Font.Size = 9;
            p.Format.Borders.Bottom.Visible = true;
            // The timestamp uses DateTime.Now in the current culture's default format. It is read
            // separately for each header, so the three headers can differ by a fraction of a
            // second.
            p.AddFormattedText("Data utworzenia dokumentu: " + DateTime.Now.ToString() + "\t\t\t", "Normal");
            p.Format.SpaceAfter = Unit.FromCentimeter(1);

            HeaderFooter header2 = section.Headers.EvenPage;
            p = header2.AddParagraph();
            p.Format.Font.Size = 9;
            p.Format.Borders.Bottom.Visible = true;
            p.AddFormattedText("Data utworzenia dokumentu: " + DateTime.Now.ToString() + "\t\t\t", "Normal");
            p.Format.SpaceAfter = Unit.FromCentimeter(1);

            HeaderFooter header3 = section.Headers.FirstPage;
            p = header3.AddParagraph();
            p.Format.Font.Size = 9;
            p.Format.Borders.Bottom.Visible = true;
            p.AddFormattedText("Data utworzenia dokumentu: " + DateTime.Now.ToString() + "\t\t\t", "Normal");
            // Only the first-page header carries the logo, placed inline after the timestamp and
            // its tabs.
            p.AddImage(logoName);
            p.Format.SpaceAfter = Unit.FromCentimeter(1);

            // The footer is a text frame holding a borderless one-row table whose top border draws
            // the separator line. The 140 mm and 30 mm columns fill the 170 mm frame exactly.
            TextFrame footer1 = section.Footers.FirstPage.AddTextFrame();
            footer1.Width = "170mm";
            footer1.Height = Unit.FromCentimeter(0.6);
            footer1.Left = ShapePosition.Left;
            Table t = footer1.AddTable();
            t.AddColumn("140mm");   t.AddColumn("30mm");
            t.AddRow();
            t.Format.Borders.Visible = false;
            t.Format.Borders.Top.Visible = true;
            // The cast converts the plain number to a Unit in points, giving a half-point line.
            t.Format.Borders.Width = (Unit)0.5;
            p = t[0, 0].AddParagraph("Wykonano programem: welterix Studio wersja 3.3 firmy ZENNEVEL");
            p.Format.Font.Size = 9;
            p.Format.Alignment = ParagraphAlignment.Left;
            p = t[0, 1].AddParagraph();
            p.Format.Font.Size = 9;
            p.AddText("Strona ");
            // The page and section-page fields are filled in at rendering time, producing text
            // such as "Strona 2 z 5".
            p.AddPageField();
            p.AddText(" z ");
            p.AddSectionPagesField();
            t[0, 1].Format.Alignment = ParagraphAlignment.Right;

            // The odd-page footer. Its width of 17 cm is the same 170 mm used by the other two
            // footers.
            TextFrame footer2 = section.Footers.Primary.AddTextFrame();
            footer2.Width = Unit.FromCentimeter(17);
            footer2.Height = Unit.FromCentimeter(0.6);
            footer2.Left = ShapePosition.Left;
            t = footer2.AddTable();
            t.AddColumn("140mm"); t.AddColumn("30mm");
            t.AddRow();
            t.Format.Borders.Visible = false;
            t.Format.Borders.Top.Visible = true;
            t.Format.Borders.Width = (Unit)0.5;
            p = t[0, 0].AddParagraph("Wykonano programem: welterix Studio wersja 3.3 firmy ZENNEVEL");
            p.Format.Font.Size = 9;
            p.Format.Alignment = ParagraphAlignment.Left;
            p = t[0, 1].AddParagraph();
            p.Format.Font.Size = 9;
            p.AddText("Strona ");
            p.AddPageField();
            p.AddText(" z ");
            p.AddSectionPagesField();
            t[0, 1].Format.Alignment = ParagraphAlignment.Right;

            TextFrame footer3 = section.Footers.EvenPage.AddTextFrame();
            footer3.Width = "170mm";
            footer3.Height = Unit.FromCentimeter(0.6);
            footer3.Left = ShapePosition.Left;
            t = footer3.AddTable();
            t.AddColumn("140mm"); t.AddColumn("30mm");
            t.AddRow();
            t.Format.Borders.Visible = false;
            t.Format.Borders.Top.Visible = true;
            t.Format.Borders.Width = (Unit)0.5;
            p = t[0, 0].AddParagraph("Wykonano programem: welterix Studio wersja 3.3 firmy ZENNEVEL");
            p.Format.Font.Size = 9;
            p.Format.Alignment = ParagraphAlignment.Left;
            p = t[0, 1].AddParagraph();
            p.Format.Font.Size = 9;
            p.AddText("Strona ");
            p.AddPageField();
            p.AddText(" z ");
            p.AddSectionPagesField();
            t[0, 1].Format.Alignment = ParagraphAlignment.Right;
            #endregion
            // Applies the report styles to raport; paragraphs above refer to styles such as
            // "Normal" only by name.
            DefiniujStyle(raport);


        }

        /// <summary>
        /// Writes nothing when the device has no holidays. Otherwise it appends a blank paragraph,
        /// a centred caption with the current year, and a centred frame. The frame holds a
        /// three-column table with one header row and one row per holiday, in collection order.
        /// </summary>
        private void WypiszSwieta(WELTERIXDevice device)
        {
            if (device.HolidayCollection.Count == 0) return;

            // Holiday dates can depend on the year, so every date is computed for the current
            // calendar year.
            int rok = DateTime.Now.Year;

            raport.LastSection.AddParagraph();

            p = raport.LastSection.AddParagraph("Zaprogramowane dni świąteczne, obliczone dla: " + rok + "r.");
            p.Format.Alignment = ParagraphAlignment.Center;

            //ramka 
            TextFrame ramka = raport.LastSection.AddTextFrame();
            ramka.Width = "90mm";
            // The frame height reserves 0.5 cm per row, header included. For example, 4 holidays
            // give (4+1)*0.5 = 2.5 cm.
            ramka.Height = Unit.FromCentimeter((device.HolidayCollection.Count + 1) * 0.5);
            ramka.Left = ShapePosition.Center;

            Table tableSwieta = ramka.AddTable();
            tableSwieta.Borders.Width = (Unit)0.5;
            tableSwieta.Borders.Visible = true;
            tableSwieta.TopPadding = (Unit)1;
            tableSwieta.BottomPadding = (Unit)1;
            // The widths 12+28+50 mm add up to the 90 mm frame width.
            tableSwieta.AddColumn("12mm"); tableSwieta.AddColumn("28mm"); tableSwieta.AddColumn("50mm");
            tableSwieta.AddRow();
            tableSwieta.Rows[0].Cells[0].AddParagraph("Data").Format.Font.Bold = true;
            tableSwieta.Rows[0].Cells[1].AddParagraph("Opis").Format.Font.Bold = true;
            tableSwieta.Rows[0].Cells[2].AddParagraph("Nazwa").Format.Font.Bold = true;
            tableSwieta.Columns[1].Format.Alignment = ParagraphAlignment.Right;
            tableSwieta.Rows[0].Format.Alignment = ParagraphAlignment.Center;

            foreach (Holiday holiday in device.HolidayCollection)
            {
                Row r = tableSwieta.AddRow();
                // Only day and month are shown; for example, 3 May in the current year prints
                // "03-05".
                r.Cells[0].AddParagraph(holiday.GetDate(rok).ToString("dd-MM"));
                String hdt = String.Empty;
                // Only movable holidays carry an offset, and the cast relies on type Moveable
                // meaning the object is a HolidayMoveable. Offset 3 prints "ruchome (+3)", -2
                // prints "ruchome (-2)" because the minus sign comes from the number itself, and 0
                // prints plain "ruchome". Every other type is labelled "stałe".
                if (holiday.Type == HolidayType.Moveable)
                {
                    if (((HolidayMoveable)holiday).Offset == 0) hdt = "ruchome";
                    else if (((HolidayMoveable)holiday).Offset > 0) hdt = "ruchome (+" + ((HolidayMoveable)holiday).Offset + ")";
                    else hdt = "ruchome (" + ((HolidayMoveable)holiday).Offset + ")";
                }
                else hdt = "stałe";
                r.Cells[1].AddParagraph(hdt);
                r.Cells[2].AddParagraph(holiday.Name);
            }
        }

        /// <summary>
        /// For each common command set, writes a heading with its date range, then a table with one
        /// row per command. It ends with a line giving the count of unprogrammed commands. The
        /// heading consumes one number and each row consumes one more. For example, if numerRozkazu
        /// starts at 1 and there is one set of three commands, the heading shows 1, the rows show
        /// 2, 3 and 4, and numerRozkazu ends at 5.
        /// </summary>
        private void WypiszListeRozkazow(WELTERIXTariff welterix, ChannelCount liczbaKanalow)
        {
            for (int g = 0; g < welterix.CommonCommands.Count; g++)
            {
                WELTERIXTariff.CommonCommandSet commonCommand = welterix.CommonCommands[g];

                // Post-increment: the heading shows the current number, and the next value goes to
                // the set's first row.
                p = raport.LastSection.AddParagraph("Rozkaz " + (numerRozkazu++) + ":", "Bold");
                // Both range ends are printed as day-month only, so the year is not shown.
                p.AddFormattedText(" od " + commonCommand.Duration.Begin.ToString("dd-MM") + " do " + commonCommand.Duration.End.ToString("dd-MM") + " ", "Normal");
                p.AddFormattedText("- definicja zakresu dat dla poniższych przełączeń.", "Bold");
                raport.LastSection.LastParagraph.Format.SpaceAfter = Unit.FromMillimeter(2);

                String bit = String.Empty;
                // The table goes straight into the section, not into a frame. The empty paragraph
                // added after it separates the table from the next set's heading.
                Table table = raport.LastSection.AddTable();
                raport.LastSection.AddParagraph();
                table.Borders.Width = (Unit)0.5;
                table.Borders.Visible = true;
                table.TopPadding = (Unit)1;
                table.BottomPadding = (Unit)1;
                // Column layout: 0 is the number, 1-7 are Monday to Sunday, 8 is the time, 9 is
                // channel 1, and 10 is channel 2 on two-channel devices only. Every cell index
                // below depends on this order.
                table.AddColumn("17mm");
                table.AddColumn("10mm"); table.AddColumn("10mm"); table.AddColumn("10mm"); table.AddColumn("10mm");
                table.AddColumn("10mm"); table.AddColumn("10mm"); table.AddColumn("10mm");
                table.AddColumn("17mm"); table.AddColumn("20mm");

                if (liczbaKanalow == ChannelCount.Two)
                    table.AddColumn("20mm");

                // Two header rows: the first holds the labels and the second the weekday
                // abbreviations.
                table.AddRow(); table.AddRow();

                // MergeRight 6 makes cell 1 of the first row span columns 1-7, so the weekday
                // caption sits above all seven days. MergeDown 1 makes each of the other labels
                // span both header rows.
                table.Rows[0].Cells[1].MergeRight = 6;
                table.Rows[0].Cells[0].MergeDown = 1;
                table.Rows[0].Cells[8].MergeDown = 1;
                table.Rows[0].Cells[9].MergeDown = 1;
                if (liczbaKanalow == ChannelCount.Two) table.Rows[0].Cells[10].MergeDown = 1;

                table.Columns[1].Format.Alignment = ParagraphAlignment.Right;
                table.Rows[0].Format.Alignment = ParagraphAlignment.Left;
                table.Columns[0].Format.Alignment = ParagraphAlignment.Center;
                table.Rows[0].Cells[0].AddParagraph("Rozkaz");
                table.Rows[0].Cells[1].AddParagraph("Aktywny w dni tygodnia:");
                table.Rows[0].Cells[8].AddParagraph("Godzina");
                table.Rows[0].Cells[9].AddParagraph("Kanał 1");
                if (liczbaKanalow == ChannelCount.Two) table.Rows[0].Cells[10].AddParagraph("Kanał 2");

                table.Rows[1].Cells[1].AddParagraph("Pn").Format.Alignment = ParagraphAlignment.Left;
                table.Rows[1].Cells[2].AddParagraph("Wt");
                table.Rows[1].Cells[3].AddParagraph("Śr");
                table.Rows[1].Cells[4].AddParagraph("Cz");
                table.Rows[1].Cells[5].AddParagraph("Pt");
                table.Rows[1].Cells[6].AddParagraph("S");
                table.Rows[1].Cells[7].AddParagraph("N");

                // Data rows start at index 2, below the two header rows. numerRozkazu advances
                // together with i, so each row gets a fresh number.
                for (int i = 0; i < commonCommand.CommonCommandCollection.Count; numerRozkazu++, i++)
                {
                    table.AddRow();
                    table.Rows[i + 2].Cells[0].AddParagraph(numerRozkazu.ToString());

                    SelectedDays days = commonCommand.CommonCommandCollection[i].Days;

                    // A day set in the days flags shows "+", and any other day stays empty. Each
                    // day cell is centred on its own.
                    bit = WybranyDzien(days, SelectedDays.Monday) ? "+" : "";
                    table.Rows[i + 2].Cells[1].AddParagraph(bit).Format.Alignment = ParagraphAlignment.Center;
                    bit = WybranyDzien(days, SelectedDays.Tuesday) ? "+" : "";
                    table.Rows[i + 2].Cells[2].AddParagraph(bit).Format.Alignment = ParagraphAlignment.Center;
                    bit = WybranyDzien(days, SelectedDays.Wednesday) ? "+" : "";
                    table.Rows[i + 2].Cells[3].AddParagraph(bit).Format.Alignment = ParagraphAlignment.Center;
                    bit = WybranyDzien(days, SelectedDays.Thursday) ? "+" : "";
                    table.Rows[i + 2].Cells[4].AddParagraph(bit).Format.Alignment = ParagraphAlignment.Center;
                    bit = WybranyDzien(days, SelectedDays.Friday) ? "+" : "";
                    table.Rows[i + 2].Cells[5].AddParagraph(bit).Format.Alignment = ParagraphAlignment.Center;
                    bit = WybranyDzien(days, SelectedDays.Saturday) ? "+" : "";
                    table.Rows[i + 2].Cells[6].AddParagraph(bit).Format.Alignment = ParagraphAlignment.Center;
                    bit = WybranyDzien(days, SelectedDays.Sunday) ? "+" : "";
                    table.Rows[i + 2].Cells[7].AddParagraph(bit).Format.Alignment = ParagraphAlignment.Center;

                    // The time is shown as two-digit hours and minutes; for example, 7 h 5 min
                    // gives "07:05".
                    String time = String.Format("{0:00}:{1:00}", commonCommand.CommonCommandCollection[i].Time.Hours,
        commonCommand.CommonCommandCollection[i].Time.Minutes);
                    table.Rows[i + 2].Cells[8].AddParagraph(time);

                    // States[0] drives channel 1, and on two-channel devices States[1] drives
                    // channel 2. On and Off show a 9 pt symbol image with its aspect ratio kept,
                    // and NoAction shows text. Any other value leaves the cell empty.
                    RelayAction act = commonCommand.CommonCommandCollection[i].States[0];
                    if (liczbaKanalow == ChannelCount.Two)
                    {
                        // States[1] is read only when the second column exists, so single-channel
                        // commands need just one state.
                        RelayAction secondAct = commonCommand.CommonCommandCollection[i].States[1];
                        switch (secondAct)
                        {
                            case RelayAction.On:
                                im = table.Rows[i + 2].Cells[10].AddImage(onSymbolName);
                                im.LockAspectRatio = true;
                                im.Height = Unit.FromPoint(9);
                                break;
                            case RelayAction.Off:
                                im = table.Rows[i + 2].Cells[10].AddImage(offSymbolName);
                                im.LockAspectRatio = true;
                                im.Height = Unit.FromPoint(9);
                                break;
                            case RelayAction.NoAction:
                                table.Rows[i + 2].Cells[10].AddParagraph("brak akcji");
                                break;
                        }
                    }
                    switch (act)
                    {
                        case RelayAction.On:
                            im = table.Rows[i + 2].Cells[9].AddImage(onSymbolName);
                            im.LockAspectRatio = true;
                            im.Height = Unit.FromPoint(9);
                            break;
                        case RelayAction.Off:
                            im = table.Rows[i + 2].Cells[9].AddImage(offSymbolName);
                            im.LockAspectRatio = true;
                            im.Height = Unit.FromPoint(9);
                            break;
                        case RelayAction.NoAction:
                            table.Rows[i + 2].Cells[9].AddParagraph("brak akcji");
                            break;
                    }
                }

            }
            // The count of unprogrammed commands is 71 minus numerRozkazu, which at this point is
            // one past the last number used. For example, numerRozkazu 5 gives 66 and the genitive
            // wording; 22 would take the paucal form and 12 the genitive.
            int pozostale = 71 - numerRozkazu;
            // Polish plural agreement: exactly 1 takes the singular, a number ending in 2 to 4
            // (but not 12 to 14) the paucal form, everything else the genitive plural.
            if (pozostale == 1)
                raport.LastSection.AddParagraph("Pozostał 1 niezaprogramowany rozkaz", "Bold");
            else if (pozostale % 10 >= 2 && pozostale % 10 <= 4 && (pozostale % 100 < 10 || pozostale % 100 >= 20))
                raport.LastSection.AddParagraph("Pozostały " + pozostale + " niezaprogramowane rozkazy", "Bold");
            else
                raport.LastSection.AddParagraph("Pozostało " + pozostale + " niezaprogramowanych rozkazów", "Bold");
        }

        /// <summary>
        /// Returns before writing anything when the first holiday command set is empty, and in that
        /// case later sets are not listed either. Otherwise it writes one bold caption, then for
        /// each set a blank paragraph and a centred frame with a table of number, time and channel
        /// states. Numbering continues from numerRozkazu at one number per row, and the sets use no
        /// heading number.
        /// </summary>
        private void WypiszListeRozkazowSwiatecznych(WELTERIXTariff welterix, ChannelCount liczbaKanalow)
        {
            if (welterix.HolidayCommands[0].HolidayCommandCollection.Count == 0) return;

            raport.LastSection.AddParagraph("Zaprogramowane dni świąteczne, obliczone dla: " + DateTime.Now.Year + "r.", "Bold");

            for (int g = 0; g < welterix.HolidayCommands.Count; g++)
            {
                WELTERIXTariff.HolidayCommandSet holidayCommand = welterix.HolidayCommands[g];

                raport.LastSection.AddParagraph();

                //ramka 
                TextFrame ramka = raport.LastSection.AddTextFrame();
                ramka.Width = "74mm";
                // Uses the same 0.5 cm per row sizing as the holiday frame; for example, 3
                // commands give (3+1)*0.5 = 2 cm.
                ramka.Height = Unit.FromCentimeter((holidayCommand.HolidayCommandCollection.Count + 1) * 0.5);
                ramka.Left = ShapePosition.Center;

                Table table = ramka.AddTable();
                String bit = String.Empty;
                table.Borders.Width = (Unit)0.5;
                table.Borders.Visible = true;
                table.TopPadding = (Unit)1;
                table.BottomPadding = (Unit)1;
                // The columns 17+17+20 mm take 54 mm. The second channel adds 20 mm, which brings
                // the table to the 74 mm frame width.
                table.AddColumn("17mm");
                table.AddColumn("17mm");
                table.AddColumn("20mm");

                if (liczbaKanalow == ChannelCount.Two)
                    table.AddColumn("20mm");

                table.AddRow();
                table.Columns[1].Format.Alignment = ParagraphAlignment.Right;
                table.Rows[0].Format.Alignment = ParagraphAlignment.Left;
                table.Columns[0].Format.Alignment = ParagraphAlignment.Center;
                table.Rows[0].Cells[0].AddParagraph("Rozkaz");
                table.Rows[0].Cells[1].AddParagraph("Godzina");
                table.Rows[0].Cells[2].AddParagraph("Kanał 1");
                if (liczbaKanalow == ChannelCount.Two) table.Rows[0].Cells[3].AddParagraph("Kanał 2");


                // Data rows start at index 1, below the single header row, and each row uses the
                // next value of numerRozkazu.
                for (int i = 0; i < holidayCommand.HolidayCommandCollection.Count; numerRozkazu++, i++)
                {
                    table.AddRow();
                    table.Rows[i + 1].Cells[0].AddParagraph(numerRozkazu.ToString());
                    String time = String.Format("{0:00}:{1:00}", holidayCommand.HolidayCommandCollection[i].Time.Hours,
                                                             holidayCommand.HolidayCommandCollection[i].Time.Minutes);
                    table.Rows[i + 1].Cells[1].AddParagraph(time);
                    RelayAction act = holidayCommand.HolidayCommandCollection[i].States[0];
                    if (liczbaKanalow == ChannelCount.Two)
                    {
                        RelayAction secondAct = holidayCommand.HolidayCommandCollection[i].States[1];
                        switch (secondAct)
                        {
                            case RelayAction.On:
                                im = table.Rows[i + 1].Cells[3].AddImage(onSymbolName);
                                im.LockAspectRatio = true;
                                im.Height = Unit.FromPoint(9);
                                break;
                            case RelayAction.Off:
                                im = table.Rows[i + 1].Cells[3].AddImage(offSymbolName);
                                im.LockAspectRatio = true;
                                im.Height = Unit.FromPoint(9);
                                break;
                            case RelayAction.NoAction:
                                table.Rows[i + 1].Cells[3].AddParagraph("brak akcji");
                                break;
                        }
                    }

                    switch (act)
                    {
                        case RelayAction.On:
                            im = table.Rows[i + 1].Cells[2].AddImage(onSymbolName);
                            im.LockAspectRatio = true;
                            im.Height = Unit.FromPoint(9);
                            break;
                        case RelayAction.Off:
                            im = table.Rows[i + 1].Cells[2].AddImage(offSymbolName);
                            im.LockAspectRatio = true;
                            im.Height = Unit.FromPoint(9);
                            break;
                        case RelayAction.NoAction:
                            table.Rows[i + 1].Cells[2].AddParagraph("brak akcji");
                            break;
                    }
                }
            }
            // The trailing empty paragraph separates the last frame from whatever is appended to
            // the section afterwards.
            raport.LastSection.AddParagraph();
        }

        private void AnalizaCzasowZalaczen(WELTERIXTariff welterix)
        {
        }
        #endregion
    }
}
