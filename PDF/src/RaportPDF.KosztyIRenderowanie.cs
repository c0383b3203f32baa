/*
 * Builds the energy and cost analysis part of a MigraDoc report from an XML document rooted at
 * dane_do_raportu, then renders the finished report to a PDF file. The two analysis methods append
 * a heading and tables to the last section of the shared raport document field, and both reuse the
 * shared paragraph field p. One lists channel 2 alone; the other puts channel 1 and channel 2 side
 * by side. Each method picks between a tariff layout and a single-price layout by checking whether
 * the first attribute of the taryfa node begins with a minus sign. DefiniujStyle sets the fonts
 * and the Heading1 style that the headings use, and RenderujDokument is the last step: it renders
 * raport, saves the PDF, can open it, then deletes three files whose names are held in class
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using System.IO;
using PdfSharpCore.Pdf;
using System.Xml;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Shapes.Charts;
using WELTERIX.Devices;

namespace PDF
{
    public partial class RaportPDF
    {

        #region Analiza taryfowa

        /// <summary>
        /// Appends the analysis for channel 2 alone: a borderless summary of dates, installed power
        /// and prices, a bordered tariff description when a tariff is set, and a bordered results
        /// table. A null document adds nothing. Every node read below must exist and carry the
        /// attributes it indexes, or the access throws. kanal_2 needs at least ten attributes,
        /// since index 9 is read in both layouts.
        /// </summary>
        private void DodajObliczeniaKosztowAstroTaryfowego(XmlDocument xRaport)
        {
            if (xRaport != null)
            {
                // The empty paragraph adds vertical space between earlier content and the heading.
                raport.LastSection.AddParagraph();

                string tmp;
                XmlNode taryfa = xRaport.SelectSingleNode("/dane_do_raportu/taryfa");

                // Only the first attribute of taryfa is read. A value starting with "-" selects
                // the single-price layout. That choice is recorded as the placeholder text in tmp,
                // and three later branches compare against that exact text, so it must stay
                // identical in all places.
                if(taryfa.Attributes[0].Value.ToString().StartsWith("-"))
                {
                    tmp = "<brak taryfy>";
                }
                else
                {
                    tmp = taryfa.Attributes[0].Value.ToString();
                }

                p = raport.LastSection.AddParagraph("ANALIZA CZASÓW ZAŁĄCZEŃ I ZUŻYCIA ENERGII", "Heading1");
                p.Format.SpaceBefore = 6;

                // The summary table has no visible borders, so it reads as label/value pairs: bold
                // labels in the 90mm column, plain values in the 40mm column.
                Table table1 = raport.LastSection.AddTable();
                table1.Borders.Width = 0.5;
                table1.Borders.Visible = false;
                table1.TopPadding = 1;
                table1.BottomPadding = 1;

                Column col1 = table1.AddColumn("90mm");
                Column col2 = table1.AddColumn("40mm");

                Row r1 = table1.AddRow();
                Row r2 = table1.AddRow();

                r1.Cells[0].AddParagraph("Data początku analizy:").Format.Font.Bold = true;
                r2.Cells[0].AddParagraph("Data końca analizy:").Format.Font.Bold = true;

                System.Xml.XmlNode poczatek = xRaport.SelectSingleNode("/dane_do_raportu/poczatek");
                System.Xml.XmlNode koniec = xRaport.SelectSingleNode("/dane_do_raportu/koniec");

                // Dates are copied as the raw text of each node's first attribute, with no parsing
                // or reformatting.
                r1.Cells[1].AddParagraph(poczatek.Attributes[0].Value.ToString()).Format.Font.Bold = false;
                r2.Cells[1].AddParagraph(koniec.Attributes[0].Value.ToString()).Format.Font.Bold = false;

                // Rows at indices 2 and 3 stay blank in this layout. The channel 2 power goes in
                // the row at index 4, as the raw first attribute of kanal_2 with " kW" appended.
                var r3 = table1.AddRow();
                var r4 = table1.AddRow();
                var r5 = table1.AddRow();

                r5.Cells[0].AddParagraph("Moc zainstalowana na kanale 2:").Format.Font.Bold = true;

                System.Xml.XmlNode kanal_1 = xRaport.SelectSingleNode("/dane_do_raportu/kanal_1");
                System.Xml.XmlNode kanal_2 = xRaport.SelectSingleNode("/dane_do_raportu/kanal_2");

                r5.Cells[1].AddParagraph(kanal_2.Attributes[0].Value.ToString() + " kW").Format.Font.Bold = false;

                table1.Columns[0].Format.Alignment = ParagraphAlignment.Left;
  
                table1.Columns[1].Format.Alignment = ParagraphAlignment.Left;

                System.Xml.XmlNode cena_szczyt = xRaport.SelectSingleNode("/dane_do_raportu/cena_szczyt");
                System.Xml.XmlNode cena_pozaszczyt = xRaport.SelectSingleNode("/dane_do_raportu/cena_pozaszczyt");
                // In the tariff layout, four more rows are added at indices 5 to 8. They show the
                // tariff name and the peak and off-peak prices, each taken from the first
                // attribute of its node with " zł / kWh" appended.
                if(!tmp.Equals("<brak taryfy>"))
                {
                    var r6 = table1.AddRow();
                    var r7 = table1.AddRow();
                    var r8 = table1.AddRow();
                    var r9 = table1.AddRow();
                    r6.Cells[0].AddParagraph("Obliczenia kosztów zgodnie z taryfą:").Format.Font.Bold = true;
                    r7.Cells[0].AddParagraph("Cena energii w szczycie:").Format.Font.Bold = true;
                    r8.Cells[0].AddParagraph("Cena energii poza szczytem:").Format.Font.Bold = true;
                    r6.Cells[1].AddParagraph(taryfa.Attributes[0].Value.ToString()).Format.Font.Bold = false;
                    r7.Cells[1].AddParagraph(cena_szczyt.Attributes[0].Value.ToString() + " zł / kWh").Format.Font.Bold = false;
                    r8.Cells[1].AddParagraph(cena_pozaszczyt.Attributes[0].Value.ToString() + " zł / kWh").Format.Font.Bold = false;
                }
                else
                {
                    // Without a tariff, two rows are added at indices 5 and 6, and the single
                    // price is written into index 6. That price comes from the peak-price node,
                    // and cena_pozaszczyt is not read in this branch.
                    var r61 = table1.AddRow();
                    var r80 = table1.AddRow();
                    table1[6, 0].AddParagraph("Cena energii:").Format.Font.Bold = true;
                    table1[6, 1].AddParagraph(cena_szczyt.Attributes[0].Value.ToString() + " zł / kWh").Format.Font.Bold = false;
                }

                table1.Columns[0].Format.Alignment = ParagraphAlignment.Left;

                table1.Columns[1].Format.Alignment = ParagraphAlignment.Left;


                // The tariff description table is built only when a tariff is set, so in the
                // single-price layout the results heading follows the summary table directly.
                if(!tmp.Equals("<brak taryfy>"))
                {
                p = raport.LastSection.AddParagraph();
                p.Format.SpaceAfter = 6;
                p.Format.SpaceBefore = 6;

                //-------------------- TABELA OPISAJĄCA TARYFĘ ---------------------
                XmlNode wybrana_taryfa = xRaport.SelectSingleNode("/dane_do_raportu/wybrana_taryfa/okresy");

                // The tariff table has three bordered columns totalling 160mm. Row 0 holds the
                // title, row 1 the OKRES/SZCZYT/POZASZCZYT headers, and each child of the okresy
                // node gets one row after that.
                Table table3 = raport.LastSection.AddTable();
                table3.Borders.Width = 0.5;
                table3.Borders.Visible = true;
                table3.TopPadding = 1;
                table3.BottomPadding = 1;
                
                Column col31 = table3.AddColumn("40mm");
                Column col32 = table3.AddColumn("48mm");
                Column col33 = table3.AddColumn("72mm");

                Row r21 = table3.AddRow();
                Row r22 = table3.AddRow();

                // MergeRight = 2 joins cell 0 with the two cells to its right, so the title spans
                // the full width of the table.
                r21.Cells[0].MergeRight = 2;
                r21.Cells[0].AddParagraph("OPIS TARYFY " + taryfa.Attributes[0].Value.ToString()).Format.Font.Bold = true;

                r22.Cells[0].AddParagraph("OKRES").Format.Font.Bold = true;
                r22.Cells[1].AddParagraph("SZCZYT").Format.Font.Bold = true;
                r22.Cells[2].AddParagraph("POZASZCZYT").Format.Font.Bold = true;
                
                // Centering is set at table level, so it also applies to the period rows added in
                // the loop below.
                table3.Format.Alignment = ParagraphAlignment.Center;
                
                // Period rows start at index 2 because the title and header rows come first. For
                // example, three okresy children fill rows 2, 3 and 4, giving a five-row table;
                // with no children, only the title and headers appear.
                for (int i = 0; i < wybrana_taryfa.ChildNodes.Count; ++i)
                {
                    Row r = table3.AddRow();
                    // Each child must have at least three attributes. The period name (attribute
                    // 0) is uppercased, while the peak and off-peak values (attributes 1 and 2)
                    // are printed unchanged.
                    table3[i + 2, 0].AddParagraph(wybrana_taryfa.ChildNodes[i].Attributes[0].Value.ToUpper()).Format.Font.Bold = false;

                    table3[i + 2, 1].AddParagraph(wybrana_taryfa.ChildNodes[i].Attributes[1].Value.ToString());
                    table3[i + 2, 2].AddParagraph(wybrana_taryfa.ChildNodes[i].Attributes[2].Value.ToString());
                }
                }

                //------------------------------------------------------------------


                p = raport.LastSection.AddParagraph("Wyniki obliczeń dla kanału");
                p.Format.Font.Bold = true;
                p.Format.SpaceBefore = 12;
                p.Format.SpaceAfter = 12;
                p.Format.Alignment = ParagraphAlignment.Center;


                // The results table has three bordered columns: a 60mm description, a 30mm channel
                // 2 value and a 30mm unit.
                Table table2 = raport.LastSection.AddTable();

                table2.Borders.Width = 0.5;
                table2.Borders.Visible = true;
                table2.TopPadding = 1;
                table2.BottomPadding = 1;

                Column col21 = table2.AddColumn("60mm");
                Column col22 = table2.AddColumn("30mm");
                Column col23 = table2.AddColumn("30mm");

                table2.AddRow();

                // Only the header row is centered here. The value and unit columns are centered
                // later, through column formatting.
                table2.Rows[0].Format.Alignment = ParagraphAlignment.Center;
                table2[0, 0].AddParagraph("Opis rodzaju obliczenia").Format.Font.Bold = true;
                table2[0, 1].AddParagraph("Wynik dla Kanału 2").Format.Font.Bold = true;
                table2[0, 2].AddParagraph("Jednostka").Format.Font.Bold = true;

                table2.AddRow();

                // In the tariff layout, row i shows attribute i of kanal_2 for i from 1 to 9.
                // Attributes 1 to 3 are hours, 4 to 6 are kWh and 7 to 9 are zł, with peak,
                // off-peak and total in that order within each group.
                if (!tmp.Equals("<brak taryfy>"))
                {
                    table2[1, 0].AddParagraph("Czas załączenia w szczycie");
                    table2[1, 1].AddParagraph(kanal_2.Attributes[1].Value.ToString());
                    table2[1, 2].AddParagraph("[h]");

                    table2.AddRow();
                    table2[2, 0].AddParagraph("Czas załączenia poza szczytem");
                    table2[2, 1].AddParagraph(kanal_2.Attributes[2].Value.ToString());
                    table2[2, 2].AddParagraph("[h]");

                    table2.AddRow();
                    table2[3, 0].AddParagraph("Całkowity czas załączenia kanału");
                    table2[3, 1].AddParagraph(kanal_2.Attributes[3].Value.ToString());
                    table2[3, 2].AddParagraph("[h]");

                    table2.AddRow();
                    table2[4, 0].AddParagraph("Ilość zużytej energii w szczycie");
                    table2[4, 1].AddParagraph(kanal_2.Attributes[4].Value.ToString());
                    table2[4, 2].AddParagraph("[kWh]");

                    table2.AddRow();
                    table2[5, 0].AddParagraph("Ilość zużytej energii poza szczytem");
                    table2[5, 1].AddParagraph(kanal_2.Attributes[5].Value.ToString());
                    table2[5, 2].AddParagraph("[kWh]");

                    table2.AddRow();
                    table2[6, 0].AddParagraph("Całkowita ilość zużytej energii");
                    table2[6, 1].AddParagraph(kanal_2.Attributes[6].Value.ToString());
                    table2[6, 2].AddParagraph("[kWh]");

                    table2.AddRow();
                    table2[7, 0].AddParagraph("Koszt zużytej energii w szczycie");
                    table2[7, 1].AddParagraph(kanal_2.Attributes[7].Value.ToString());
                    table2[7, 2].AddParagraph("[zł]");

                    table2.AddRow();
                    table2[8, 0].AddParagraph("Koszt zużytej energii poza szczytem");
                    table2[8, 1].AddParagraph(kanal_2.Attributes[8].Value.ToString());
                    table2[8, 2].AddParagraph("[zł]");

                    table2.AddRow();
                    table2[9, 0].AddParagraph("Całkowity koszt zużytej energii");
                    table2[9, 1].AddParagraph(kanal_2.Attributes[9].Value.ToString());
                    table2[9, 2].AddParagraph("[zł]");
                }
                else
                {
                    // Without a tariff, only three rows are shown. They read attributes 1, 4 and
                    // 9, the same slots the tariff layout labels as peak hours, peak energy and
                    // total cost.
                    table2[1, 0].AddParagraph("Czas załączenia");
                    table2[1, 1].AddParagraph(kanal_2.Attributes[1].Value.ToString());
                    table2[1, 2].AddParagraph("[h]");

                    table2.AddRow();
                    table2[2, 0].AddParagraph("Ilość zużytej energii");
                    table2[2, 1].AddParagraph(kanal_2.Attributes[4].Value.ToString());
                    table2[2, 2].AddParagraph("[kWh]");

                    table2.AddRow();
                    table2[3, 0].AddParagraph("Koszt zużytej energii");
                    table2[3, 1].AddParagraph(kanal_2.Attributes[9].Value.ToString());
                    table2[3, 2].AddParagraph("[zł]");
                }

                // Column 0 is not given an alignment, so descriptions keep their default alignment
                // while values and units are centered.
                table2.Columns[1].Format.Alignment = ParagraphAlignment.Center;

                table2.Columns[2].Format.Alignment = ParagraphAlignment.Center;
            }
        }
        #endregion

        #region Analiza porównawcza (astro)

        /// <summary>
        /// Appends the same analysis as DodajObliczeniaKosztowAstroTaryfowego, but for channel 1
        /// and channel 2 together: both installed powers appear in the summary, and the results
        /// table gains a column for channel 1. A null document adds nothing. Both kanal_1 and
        /// kanal_2 must exist with at least ten attributes each.
        /// </summary>
        private void DodajObliczeniaKosztowAstro(XmlDocument xRaport)
        {
            if (xRaport != null)
            {
                string tmp;
                XmlNode taryfa = xRaport.SelectSingleNode("/dane_do_raportu/taryfa");

                // The same leading-minus test as in the single-channel method. tmp carries either
                // the tariff name or the placeholder that the branches below compare against.
                if (taryfa.Attributes[0].Value.ToString().StartsWith("-"))
                {
                    tmp = "<brak taryfy>";
                }
                else
                {
                    tmp = taryfa.Attributes[0].Value.ToString();
                }
                
                raport.LastSection.AddParagraph();

                p = raport.LastSection.AddParagraph("ANALIZA CZASÓW ZAŁĄCZEŃ I ZUŻYCIA ENERGII", "Heading1");
                p.Format.SpaceBefore = 6;

                Table table1 = raport.LastSection.AddTable();
                table1.Borders.Width = 0.5;
                table1.Borders.Visible = false;
                table1.TopPadding = 1;
                table1.BottomPadding = 1;

                Column col1 = table1.AddColumn("90mm");
                Column col2 = table1.AddColumn("40mm");

                Row r1 = table1.AddRow();
                Row r2 = table1.AddRow();

                r1.Cells[0].AddParagraph("Data początku analizy:").Format.Font.Bold = true;
                r2.Cells[0].AddParagraph("Data końca analizy:").Format.Font.Bold = true;

                System.Xml.XmlNode poczatek = xRaport.SelectSingleNode("/dane_do_raportu/poczatek");
                System.Xml.XmlNode koniec = xRaport.SelectSingleNode("/dane_do_raportu/koniec");

                r1.Cells[1].AddParagraph(poczatek.Attributes[0].Value.ToString()).Format.Font.Bold = false;
                r2.Cells[1].AddParagraph(koniec.Attributes[0].Value.ToString()).Format.Font.Bold = false;

                var r3 = table1.AddRow();
                var r4 = table1.AddRow();
                var r5 = table1.AddRow();

                // Here the rows at indices 2 and 3 hold the powers of channel 1 and channel 2, and
                // the row at index 4 stays blank.
                r3.Cells[0].AddParagraph("Moc zainstalowana na kanale 1:").Format.Font.Bold = true;
                r4.Cells[0].AddParagraph("Moc zainstalowana na kanale 2:").Format.Font.Bold = true;

                System.Xml.XmlNode kanal_1 = xRaport.SelectSingleNode("/dane_do_raportu/kanal_1");
                System.Xml.XmlNode kanal_2 = xRaport.SelectSingleNode("/dane_do_raportu/kanal_2");

                r3.Cells[1].AddParagraph(kanal_1.Attributes[0].Value.ToString() + " kW").Format.Font.Bold = false;
                r4.Cells[1].AddParagraph(kanal_2.Attributes[0].Value.ToString() + " kW").Format.Font.Bold = false;

                table1.Columns[0].Format.Alignment = ParagraphAlignment.Left;

                table1.Columns[1].Format.Alignment = ParagraphAlignment.Left;

                System.Xml.XmlNode cena_szczyt = xRaport.SelectSingleNode("/dane_do_raportu/cena_szczyt");
                System.Xml.XmlNode cena_pozaszczyt = xRaport.SelectSingleNode("/dane_do_raportu/cena_pozaszczyt");
                // The tariff rows are added at indices 5 to 8, matching the single-channel summary
                // layout row for row.
                if (!tmp.Equals("<brak taryfy>"))
                {
                    var r6 = table1.AddRow();
                    var r7 = table1.AddRow();
                    var r8 = table1.AddRow();
                    var r9 = table1.AddRow();
                    r6.Cells[0].AddParagraph("Obliczenia kosztów zgodnie z taryfą:").Format.Font.Bold = true;
                    r7.Cells[0].AddParagraph("Cena energii w szczycie:").Format.Font.Bold = true;
                    r8.Cells[0].AddParagraph("Cena energii poza szczytem:").Format.Font.Bold = true;
                    r6.Cells[1].AddParagraph(taryfa.Attributes[0].Value.ToString()).Format.Font.Bold = false;
                    r7.Cells[1].AddParagraph(cena_szczyt.Attributes[0].Value.ToString() + " zł / kWh").Format.Font.Bold = false;
                    r8.Cells[1].AddParagraph(cena_pozaszczyt.Attributes[0].Value.ToString() + " zł / kWh").Format.Font.Bold = false;
                }
                else
                {
                    // Without a tariff, the single price goes in row 6, after two added rows. It
                    // is read from the peak-price node, as in the single-channel method.
                    var r61 = table1.AddRow();
                    var r80 = table1.AddRow();
                    table1[6, 0].AddParagraph("Cena energii:").Format.Font.Bold = true;
                    table1[6, 1].AddParagraph(cena_szczyt.Attributes[0].Value.ToString() + " zł / kWh").Format.Font.Bold = false;
                }

                table1.Columns[0].Format.Alignment = ParagraphAlignment.Left;

                table1.Columns[1].Format.Alignment = ParagraphAlignment.Left;


                // The tariff description is built exactly as in the single-channel method: title
                // row, header row, then one row per okresy child starting at index 2.
                if (!tmp.Equals("<brak taryfy>"))
                {
                //-------------------- TABELA OPISAJĄCA TARYFĘ ---------------------
                p = raport.LastSection.AddParagraph();
                p.Format.SpaceAfter = 6;
                p.Format.SpaceBefore = 6;

                XmlNode wybrana_taryfa = xRaport.SelectSingleNode("/dane_do_raportu/wybrana_taryfa/okresy");

                Table table3 = raport.LastSection.AddTable();
                table3.Borders.Width = 0.5;
                table3.Borders.Visible = true;
                table3.TopPadding = 1;
                table3.BottomPadding = 1;

                Column col31 = table3.AddColumn("40mm");
                Column col32 = table3.AddColumn("48mm");
                Column col33 = table3.AddColumn("72mm");

                Row r21 = table3.AddRow();
                Row r22 = table3.AddRow();

                r21.Cells[0].MergeRight = 2;
                r21.Cells[0].AddParagraph("OPIS TARYFY " + taryfa.Attributes[0].Value.ToString()).Format.Font.Bold = true;

                r22.Cells[0].AddParagraph("OKRES").Format.Font.Bold = true;
                r22.Cells[1].AddParagraph("SZCZYT").Format.Font.Bold = true;
                r22.Cells[2].AddParagraph("POZASZCZYT").Format.Font.Bold = true;

                table3.Format.Alignment = ParagraphAlignment.Center;

                // For example, two okresy children produce rows 2 and 3. Each child must supply at
                // least three attributes: the period name, the peak value and the off-peak value.
                for (int i = 0; i < wybrana_taryfa.ChildNodes.Count; ++i)
                {
                    Row r = table3.AddRow();
                    table3[i + 2, 0].AddParagraph(wybrana_taryfa.ChildNodes[i].Attributes[0].Value.ToUpper()).Format.Font.Bold = false;

                    table3[i + 2, 1].AddParagraph(wybrana_taryfa.ChildNodes[i].Attributes[1].Value.ToString());
                    table3[i + 2, 2].AddParagraph(wybrana_taryfa.ChildNodes[i].Attributes[2].Value.ToString());
                }
                }
                //-------------------------------------------------------------------------



                p = raport.LastSection.AddParagraph("Wyniki obliczeń dla obu kanałów");
                p.Format.Font.Bold = true;
                p.Format.SpaceBefore = 12;
                p.Format.SpaceAfter = 12;
                p.Format.Alignment = ParagraphAlignment.Center;

                
                // This results table has four 30mm-or-wider columns totalling 150mm: description,
                // channel 1 value, channel 2 value and unit.
                Table table = raport.LastSection.AddTable();

                table.Borders.Width = 0.5;
                table.Borders.Visible = true;
                table.TopPadding = 1;
                table.BottomPadding = 1;

                Column col11 = table.AddColumn("60mm");
                Column col12 = table.AddColumn("30mm");
                Column col13 = table.AddColumn("30mm");
                Column col14 = table.AddColumn("30mm");

                table.AddRow();

                table.Rows[0].Format.Alignment = ParagraphAlignment.Center;
                table[0, 0].AddParagraph("Opis rodzaju obliczenia").Format.Font.Bold = true;
                table[0, 1].AddParagraph("Wynik dla Kanału 1").Format.Font.Bold = true;
                table[0, 2].AddParagraph("Wynik dla Kanału 2").Format.Font.Bold = true;
                table[0, 3].AddParagraph("Jednostka").Format.Font.Bold = true;

                table.AddRow();

                // In the tariff layout, row i pairs attribute i of kanal_1 with attribute i of
                // kanal_2 for i from 1 to 9, so both channel nodes must list their values in the
                // same order.
                if (!tmp.Equals("<brak taryfy>"))
                {
                    table[1, 0].AddParagraph("Czas załączenia w szczycie");
                    table[1, 1].AddParagraph(kanal_1.Attributes[1].Value.ToString());
                    table[1, 2].AddParagraph(kanal_2.Attributes[1].Value.ToString());
                    table[1, 3].AddParagraph("[h]");

                    table.AddRow();
                    table[2, 0].AddParagraph("Czas załączenia poza szczytem");
                    table[2, 1].AddParagraph(kanal_1.Attributes[2].Value.ToString());
                    table[2, 2].AddParagraph(kanal_2.Attributes[2].Value.ToString());
                    table[2, 3].AddParagraph("[h]");

                    table.AddRow();
                    table[3, 0].AddParagraph("Całkowity czas załączenia kanału");
                    table[3, 1].AddParagraph(kanal_1.Attributes[3].Value.ToString());
                    table[3, 2].AddParagraph(kanal_2.Attributes[3].Value.ToString());
                    table[3, 3].AddParagraph("[h]");

                    table.AddRow();
                    table[4, 0].AddParagraph("Ilość zużytej energii w szczycie");
                    table[4, 1].AddParagraph(kanal_1.Attributes[4].Value.ToString());
                    table[4, 2].AddParagraph(kanal_2.Attributes[4].Value.ToString());
                    table[4, 3].AddParagraph("[kWh]");

                    table.AddRow();
                    table[5, 0].AddParagraph("Ilość zużytej energii poza szczytem");
                    table[5, 1].AddParagraph(kanal_1.Attributes[5].Value.ToString());
                    table[5, 2].AddParagraph(kanal_2.Attributes[5].Value.ToString());
                    table[5, 3].AddParagraph("[kWh]");

                    table.AddRow();
                    table[6, 0].AddParagraph("Całkowita ilość zużytej energii");
                    table[6, 1].AddParagraph(kanal_1.Attributes[6].Value.ToString());
                    table[6, 2].AddParagraph(kanal_2.Attributes[6].Value.ToString());
                    table[6, 3].AddParagraph("[kWh]");

                    table.AddRow();
                    table[7, 0].AddParagraph("Koszt zużytej energii w szczycie");
                    table[7, 1].AddParagraph(kanal_1.Attributes[7].Value.ToString());
                    table[7, 2].AddParagraph(kanal_2.Attributes[7].Value.ToString());
                    table[7, 3].AddParagraph("[zł]");

                    table.AddRow();
                    table[8, 0].AddParagraph("Koszt zużytej energii poza szczytem");
                    table[8, 1].AddParagraph(kanal_1.Attributes[8].Value.ToString());
                    table[8, 2].AddParagraph(kanal_2.Attributes[8].Value.ToString());
                    table[8, 3].AddParagraph("[zł]");

                    table.AddRow();
                    table[9, 0].AddParagraph("Całkowity koszt zużytej energii");
                    table[9, 1].AddParagraph(kanal_1.Attributes[9].Value.ToString());
                    table[9, 2].AddParagraph(kanal_2.Attributes[9].Value.ToString());
                    table[9, 3].AddParagraph("[zł]");
                }
                else
                {
                    // Without a tariff, both channels use attributes 1, 4 and 9, the same slots as
                    // the single-channel version, so the two reports stay consistent.
                    table[1, 0].AddParagraph("Czas załączenia");
                    table[1, 1].AddParagraph(kanal_1.Attributes[1].Value.ToString());
                    table[1, 2].AddParagraph(kanal_2.Attributes[1].Value.ToString());
                    table[1, 3].AddParagraph("[h]");
                    
                    table.AddRow();
                    table[2, 0].AddParagraph("Ilość zużytej energii");
                    table[2, 1].AddParagraph(kanal_1.Attributes[4].Value.ToString());
                    table[2, 2].AddParagraph(kanal_2.Attributes[4].Value.ToString());
                    table[2, 3].AddParagraph("[kWh]");
                    
                    table.AddRow();
                    table[3, 0].AddParagraph("Koszt zużytej energii");
                    table[3, 1].AddParagraph(kanal_1.Attributes[9].Value.ToString());
                    table[3, 2].AddParagraph(kanal_2.Attributes[9].Value.ToString());
                    table[3, 3].AddParagraph("[zł]");
                }

                // Alignment is set on the three value and unit columns. Column 0 descriptions keep
                // the default.
                table.Columns[1].Format.Alignment = ParagraphAlignment.Center;

                table.Columns[2].Format.Alignment = ParagraphAlignment.Center;

                table.Columns[3].Format.Alignment = ParagraphAlignment.Center;
            }
        }
        #endregion

        #region metody pomocnicze
        /// <summary>
        /// Returns true only when every bit set in dzienSprawdzany is also set in argument. For
        /// example, argument 0b0110 with dzienSprawdzany 0b0010 gives true, and with 0b0011 gives
        /// false. Because (x &amp; 0) == 0, a dzienSprawdzany of zero always returns true.
        /// </summary>
        private bool WybranyDzien(WELTERIX.Devices.SelectedDays argument, WELTERIX.Devices.SelectedDays dzienSprawdzany)
        {
            if ((argument & dzienSprawdzany) == dzienSprawdzany)
            {
                return true;
            }
            return false;
        }
        //Metoda tworzy plik pdf
        private void RenderujDokument(string fullFilename, bool openAfterCreate)
        {
            //Tworzenie renderera do pdf, zainicjowanie go, przekazanie dokumentu i wyrenderowanie.
            PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true);
            // The renderer works on raport as it stands at this moment, so every section and table
            // must be added before this call. Content appended later is not included in the saved
            // file.
            pdfRenderer.Document = raport;
            pdfRenderer.RenderDocument();

            // If Save throws, the open and delete steps below never run, and the three files named
            // by the fields stay on disk.
            pdfRenderer.PdfDocument.Save(fullFilename); //zapisanie pliku pdf             

            // Opening is optional and happens only after the file has been fully written, so the
            // viewer never sees a partial file.
            if (openAfterCreate)
            {
                // Opens the saved file with whatever program the system associates with .pdf. The
                // call returns without waiting for it. Where the system cannot open a document
                // itself (Mono on Linux), the desktop's opener is handed the file.
                try
                {
                    Process.Start(fullFilename); //uruchomienie utworzonego pliku pdf.
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // The path is wrapped in quotes so that a path containing spaces reaches
                    // xdg-open as a single argument. With UseShellExecute false, xdg-open is
                    // started directly as a process.
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + fullFilename + "\"") { UseShellExecute = false });
                }
            }

            // These deletions run only after rendering and saving have finished, so the files
            // still exist while the document is being rendered. File.Delete does not throw when a
            // file is already missing.
            File.Delete(onSymbolName);
            File.Delete(offSymbolName);
            File.Delete(logoName);
        }
        /// <summary>
        /// Uppercases only the first character and leaves the rest unchanged, so "kanał" becomes
        /// "Kanał" and "aBC" becomes "ABC". Null and empty strings are returned as they are.
        /// ToUpper uses the current culture.
        /// </summary>
        private string TurnFirstToUpper(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            return input.Substring(0, 1).ToUpper() + input.Remove(0, 1);
        }
        /// <summary>
        /// Adjusts the styles of the given document. Heading1 is the style the analysis headings in
        /// this file use, so calling this before building content gives those headings their 12pt
        /// bold centered look.
        /// </summary>
        private void DefiniujStyle(Document document)
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Arial";

            // Heading1 to Heading9 are predefined styles with an outline level. An outline level
            // other than OutlineLevel.BodyText automatically creates the outline (or bookmarks)
            // in PDF.

            style = document.Styles["Heading1"];
            // Heading1 gets its font name set explicitly, in addition to inheriting from Normal,
            // and its other settings fix the size, weight, spacing and alignment of every heading.
            style.Font.Name = "Arial";
            style.Font.Size = 12;
            style.Font.Bold = true;
            // With PageBreakBefore off, a heading continues on the current page instead of
            // starting a new one.
            style.ParagraphFormat.PageBreakBefore = false;
            style.ParagraphFormat.SpaceAfter = 12;
            style.ParagraphFormat.Alignment = ParagraphAlignment.Center;

            // Create a new style called Bold based on style Normal
            style = document.Styles.AddStyle("Bold", "Normal");
            style.Font.Bold = true;

            // Create a new style called Underline based on style Normal
            style = document.Styles.AddStyle("Underline", "Normal");
            // Bold and Underline derive from Normal, so they inherit Arial and differ only in the
            // one property each sets.
            style.Font.Underline = Underline.Single;
        }
        #endregion


    }
    /// <summary>
    /// Two channel options; without explicit values, One is 0 and Two is 1.
    /// </summary>
    public enum ChannelCount
    {
        One,
        Two
    }

}
