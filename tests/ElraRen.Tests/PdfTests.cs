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
        internal static string Text(string pdf)
        {
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process process = Process.Start(info))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        internal static string Temp(string name) { return Path.Combine(Path.GetTempPath(), name + ".pdf"); }

        [Fact]
        public void TariffReportWithItsAppendix()
        {
            WELTERIX701 device = new WELTERIX701(1);
            TariffDeviceTests.Fill(device);
            Project project = new Project(device) { Description = "Podgrzewacz", Programmer = "Jan Kowalski" };
            string file = Temp("tariff");
            new RaportPDF(Path.GetTempPath()).CreatePDF(project, device, ChannelCount.One, file, true, new DateTime(2025, 5, 12), new DateTime(2025, 5, 12), false);
            string text = Text(file);
            Assert.Contains("Podgrzewacz", text);
            Assert.Contains("Jan Kowalski", text);
            Assert.Contains("sterowanie taryfą", text);
            Assert.Contains("07:30", text);
            Assert.Contains("06:00↑", text);
            Assert.Contains("22:00↓", text);
        }
    }
}
