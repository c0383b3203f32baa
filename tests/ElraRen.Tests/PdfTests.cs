/*
 * Builds PDF reports with RaportPDF for tariff and astronomical devices and checks them with the
 * external tools pdftotext, for the text, and pdffonts, for the fonts. Output runs a program and
 * returns what it prints, and Text applies it to pdftotext. Temp gives a fixed .pdf path in the
 * temp folder, and ImageFolder creates a new GUID-named folder. Each test sets up a device, passes
 * a project, or just the device, and a target path to one CreatePDF overload, then looks for
 * expected strings in the extracted text. The tariff test also puts its own xdg-open script first
 * on PATH, so it can learn which file the report opened.
 */
using System;
using System.Diagnostics;
using System.IO;
using PDF;
using WELTERIX;
using WELTERIX.Devices;
using Xunit;

namespace ElraRen.Tests
{
    public class PdfTests
    {
        /// <summary>Text of a PDF, by pdftotext.</summary>
        internal static string Text(string pdf) { return Output("pdftotext", "-layout \"" + pdf + "\" -"); }

        /// <summary>What a program prints.</summary>
        internal static string Output(string program, string arguments)
        {
            // Redirecting standard output requires UseShellExecute to be false.
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process process = Process.Start(info))
            {
                // The output is read to the end before WaitForExit, so a child that fills the pipe
                // buffer cannot block while the test waits for it to exit.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        /// <summary>
        /// The same name always gives the same path, so a later run overwrites the file; for
        /// example "tariff" becomes "&lt;temp&gt;/tariff.pdf".
        /// </summary>
        internal static string Temp(string name) { return Path.Combine(Path.GetTempPath(), name + ".pdf"); }

        /// <summary>A folder of its own for a report's images, which it deletes when done.</summary>
        internal static string ImageFolder() { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName; }

        [Fact]
        public void TariffReportWithItsAppendix()
        {
            WELTERIX701 device = new WELTERIX701(1);
            // The device is filled before the Project wraps it, so the report sees the finished
            // program.
            TariffDeviceTests.Fill(device);
            Project project = new Project(device) { Description = "Podgrzewacz", Programmer = "Jan Kowalski" };
            string file = Temp("tariff");
            // Opened after it is made, by a stand-in xdg-open that records the file it is handed.
            string opener = ImageFolder(), images = ImageFolder(), opened = Path.Combine(opener, "opened");
            // The script first writes its first argument to "$0.txt" and then moves that file to
            // the watched path, so the test never reads a half-written file.
            File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"$0.txt\" && mv \"$0.txt\" \"" + opened + "\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(opener, "xdg-open") + "\"").WaitForExit();
            // Putting the folder first on PATH makes this script the xdg-open that is found. The
            // change affects the whole process and stays for the rest of the run.
            Environment.SetEnvironmentVariable("PATH", opener + ":" + Environment.GetEnvironmentVariable("PATH"));
            new RaportPDF(images).CreatePDF(project, device, ChannelCount.One, file, true, new DateTime(2025, 5, 12), new DateTime(2025, 5, 12), true);
            // The images folder must be empty after CreatePDF returns, so the report has to delete
            // the images it made there.
            Assert.Empty(Directory.GetFiles(images));
            // The opener may finish after CreatePDF returns, so the test polls up to 100 times 50
            // ms, 5 s in all. If the file never appears, ReadAllText below throws.
            for (int i = 0; i < 100 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(50);
            Assert.Equal(file, File.ReadAllText(opened).Trim());
            // pdffonts lists the fonts used in the file, which shows whether Liberation Sans was
            // embedded and DejaVu was not.
            string fonts = Output("pdffonts", "\"" + file + "\"");
            Assert.Contains("Liberation Sans", fonts);
            Assert.DoesNotContain("DejaVu", fonts);
            string text = Text(file);
            Assert.Contains("Podgrzewacz", text);
            Assert.Contains("Jan Kowalski", text);
            Assert.Contains("sterowanie taryfą", text);
            Assert.Contains("07:30", text);
            // The times must appear with the ↑ and ↓ marks written directly after them.
            Assert.Contains("06:00↑", text);
            Assert.Contains("22:00↓", text);
        }
    }
}

namespace ElraRen.Tests
{
    using System.Collections.Generic;
    using System.Xml;
    using WELTERIX.Devices.AstroA02;
    using WELTERIX.Devices.AstroA03;

    public class AstroPdfTests
    {
        /// <summary>
        /// One fixed day for every report, so sunset-based times come out the same on each run.
        /// </summary>
        static readonly DateTime Day = new DateTime(2025, 1, 15);

        static Project Project(WELTERIXDevice device) { return new Project(device) { Description = "Oświetlenie parkingu", Programmer = "Ewa" }; }

        /// <summary>
        /// Changes only the last channel. It sets a night break that crosses midnight, from 23:30
        /// to 4:15, and a −17 minute sunrise correction; the report tests look for "23:30", "4:15"
        /// and "-17".
        /// </summary>
        static void Settings(WELTERIXAstroA02Device device)
        {
            WELTERIXAstroA02Channel channel = device.ChannelCollection[device.NumberOfChannels - 1];
            channel.NightBreak.Active = true;
            channel.NightBreak.Begin = new TimeSpan(23, 30, 0);
            channel.NightBreak.End = new TimeSpan(4, 15, 0);
            channel.SunriseCorrection[0] = TimeSpan.FromMinutes(-17);
        }

        /// <summary>
        /// Gives the callback a new RaportPDF with its own new image folder and the temp path for
        /// name, then returns the PDF text. The callback picks the CreatePDF overload.
        /// </summary>
        static string Render(Action<RaportPDF, string> create, string name)
        {
            string file = PdfTests.Temp(name);
            create(new RaportPDF(PdfTests.ImageFolder()), file);
            return PdfTests.Text(file);
        }

        [Fact]
        public void A02AndA03ReportsShowTheNightBreakTheCorrectionAndTheAppendix()
        {
            // Both devices are typed as WELTERIXAstroA02Device and render to the same "a02" path,
            // so the second report overwrites the first.
            foreach (WELTERIXAstroA02Device device in new WELTERIXAstroA02Device[] { new WELTERIXAstroA02Device(2, DeviceType.TTCA01CH2), AstroDeviceTests.A03(2, false) })
            {
                Settings(device);
                string text = Render((r, f) => r.CreatePDF(Project(device), device, f, true, Day, Day, false), "a02");
                Assert.Contains("Oświetlenie parkingu", text);
                Assert.Contains("23:30", text);
                Assert.Contains("4:15", text);
                Assert.Contains("-17", text);
                Assert.Contains("ZAŁĄCZNIK A", text);
                // The expected text is built from the device's own Sunset for Day. For example, if
                // sunset is 15:45 the report must contain "15:45↑".
                Assert.Contains((Day + device.Sunset(Day)).ToString("HH:mm") + "↑", text);
            }
        }

        [Fact]
        public void XA2ReportShowsItsAstronomicalChannel()
        {
            WELTERIXHybridXA2 device = new WELTERIXHybridXA2(DeviceType.TTCXA1AST);
            Settings(device);
            string text = Render((r, f) => r.CreatePDF(Project(device), device, f, false, Day, Day, false), "xa2");
            Assert.Contains("23:30", text);
            Assert.Contains("-17", text);
        }

        [Fact]
        public void A01ReportShowsItsSettingsAndBothOnceCommands()
        {
            WELTERIXAstroA01 device = new WELTERIXAstroA01(2);
            device.Position.Longitude = 3;
            device.OnceCommandsEnabled = true;
            device.OnceCommands[1].Enabled = true;
            // The once command starts at 18:00 on Day and lasts 90 minutes, which the report must
            // print as "1:30".
            device.OnceCommands[1].Date = Day.AddHours(18);
            device.OnceCommands[1].Period = TimeSpan.FromMinutes(90);
            string text = Render((r, f) => r.CreatePDF(Project(device), device, f, false), "a01");
            Assert.Contains("Lon = 4", text);
            Assert.Contains("Zaprogramowane rozkazy jednorazowe", text);
            Assert.Contains("Kanał 1:", text);
            Assert.Contains("Kanał 2:", text);
            Assert.Contains("1:30", text);
        }

        [Fact]
        public void XA1ReportsOnlyTheOnceCommandOfItsAstronomicalChannel()
        {
            WELTERIXHybridXA1 device = new WELTERIXHybridXA1();
            // The overload without dates must list only channel 2's once command. The dated
            // overload below must still produce a report with the project description.
            string text = Render((r, f) => r.CreatePDF(Project(device), device, f, false), "xa1a01");
            Assert.Contains("Kanał 2:", text);
            Assert.DoesNotContain("Kanał 1:", text);
            text = Render((r, f) => r.CreatePDF(Project(device), device, f, false, Day, Day, false), "xa1");
            Assert.Contains("Oświetlenie parkingu", text);
        }

        [Fact]
        public void CalculationsSectionComesFromTheCalculatorsReport()
        {
            XmlDocument xml = new XmlDocument();
            // The report copies these values as given. For example, kanal_1's a9 of 240.00 and the
            // off-peak period "13-15, 22-6" must both appear in the text.
            xml.LoadXml("<dane_do_raportu><taryfa w=\"G12\"/><poczatek w=\"1 stycznia 2025\"/><koniec w=\"31 grudnia 2025\"/>" +
                "<kanal_1 a0=\"1.50\" a1=\"100.00\" a2=\"200.00\" a3=\"300.00\" a4=\"150.00\" a5=\"300.00\" a6=\"450.00\" a7=\"120.00\" a8=\"120.00\" a9=\"240.00\"/>" +
                "<kanal_2 a0=\"2.00\" a1=\"10.00\" a2=\"20.00\" a3=\"30.00\" a4=\"20.00\" a5=\"40.00\" a6=\"60.00\" a7=\"16.00\" a8=\"16.00\" a9=\"32.00\"/>" +
                "<cena_szczyt w=\"0.80\"/><cena_pozaszczyt w=\"0.40\"/><wybrana_taryfa><okresy><okres n=\"cały rok\" s=\"6-13, 15-22\" p=\"13-15, 22-6\"/></okresy></wybrana_taryfa></dane_do_raportu>");
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(2, DeviceType.TTCA01CH2);
            // ObliczeniaXMLAstro is set before CreatePDF, so the calculations section is built
            // from this XML.
            string text = Render((r, f) => { r.ObliczeniaXMLAstro = xml; r.CreatePDF(Project(device), device, f, false, Day, Day, false); }, "calc");
            Assert.Contains("ANALIZA CZASÓW ZAŁĄCZEŃ I ZUŻYCIA ENERGII", text);
            Assert.Contains("1 stycznia 2025", text);
            Assert.Contains("240.00", text);
            Assert.Contains("13-15, 22-6", text);
        }

        [Fact]
        public void ChartsReportRendersWithoutCharts()
        {
            WELTERIX701 device = new WELTERIX701(1);
            // Both chart arguments are null, and the report must still render and name the device.
            string text = Render((r, f) => r.CreatePDFC(device, null, null, Day, Day.AddDays(1), f, false), "charts");
            Assert.Contains("welterix 701", text);
        }
    }
}
