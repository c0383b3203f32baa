/*
 * Drives the astro WinForms windows against real device models. Each fact shows a form and finds
 * its controls by designer name through Find, which is imported from TariffEditorTests. It then
 * sets them as a user would and compares the form's output with what the model computes.
 * Non-public handlers are reached by reflection through Invoke, and Rows flattens a grid for text
 * matching. The class belongs to the Program collection, so xUnit does not run it in parallel with
 * other classes in that collection. This matters for facts that read Application.OpenForms or the
 * static FormDailySheduleA03.rozkaz.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElraRen.Forms;
using ElraRen.Forms.WELTERIXDevicesForms.WELTERIXAstroForms;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.AstroA02;
using WELTERIX.Devices.AstroA03;
using WELTERIX.Devices.WELTERIXDevicesForms.SharedDialogs;
using WELTERIX.Forms;
using Xunit;
using static ElraRen.Tests.TariffEditorTests;

namespace ElraRen.Tests
{
    [Collection("Program")]
    public class AstroWindowsTests
    {
        static readonly DateTime Day = new DateTime(2025, 1, 15);

        /// <summary>
        /// Looks up a non-public instance method on the given type; a missing name makes GetMethod
        /// return null, and the call then throws NullReferenceException.
        /// </summary>
        static void Invoke(object target, Type type, string method, params object[] args)
        {
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Each row becomes its first and third cell joined by a space; a null cell contributes
        /// nothing, but the space remains.
        /// </summary>
        static List<string> Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[2].Value).ToList();
        }

        [Fact]
        public void CalendarShowsAnEnabledOnceCommandAsTheModelAppliesIt()
        {
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(1, DeviceType.TTCA01CH1);
            OnceCommand command = device.ChannelCollection[0].OnceCommand;
            command.Date = Day.AddHours(12);
            command.Period = TimeSpan.FromHours(2);
            command.ChannelState = RelayState.On;
            // The calendar is built while the command is still disabled, so the grid must refresh
            // when Enabled changes later.
            using (FormCallendar calendar = new FormCallendar(device))
            {
                calendar.Show();
                MonthCalendar month = Find<MonthCalendar>(calendar, "monthCalendar1");
                month.SetDate(Day);
                DataGridView grid = Find<DataGridView>(calendar, "dataGridView1");
                Assert.DoesNotContain(Rows(grid), r => r.Contains("jednorazowego"));

                command.Enabled = true;
                List<string> rows = Rows(grid);
                // Rows at Date (12:00) and at Date + Period (14:00).
                Assert.Contains("12:00:00 Początek rozkazu jednorazowego", rows);
                Assert.Contains("14:00:00 Koniec rozkazu jednorazowego", rows);
                TimeSpan on, peak, offPeak;
                on = device.ChannelCollection[0].CalculateEnergyConsumption(Tariff.Empty, Day, Day, out peak, out offPeak);
                // The energy on-time is the GetSet total plus the forced two hours, so the test
                // expects GetSet to leave the once command out.
                Assert.Equal(device.ChannelCollection[0].GetSet(Day).TotalTime + TimeSpan.FromHours(2), on);
            }
        }

        [Fact]
        public void DailyScheduleClickShowsTheSunsetThatSwitchedTheChannel()
        {
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(2, DeviceType.TTCA01CH2);
            using (FormDailySheduleA03 schedule = new FormDailySheduleA03(device))
            {
                schedule.Show();
                Find<DateTimePicker>(schedule, "dateTimePicker1").Value = Day;
                Control graph = Find<Control>(schedule, "deutschGraph2");
                // Assumes a 5-pixel margin on each side and 24 hours across the rest; 20/24 of
                // that width lands after the winter sunset.
                int x = 5 + (graph.Width - 10) * 20 / 24; // 20:00
                // OnMouseClick is protected on Control, so the left click at that x is raised
                // through reflection.
                Invoke(graph, typeof(Control), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, 30, 0));
                FormSwitchInformationA03 info = Application.OpenForms.OfType<FormSwitchInformationA03>().Single();
                // The static rozkaz holds the command type of the switch last shown.
                Assert.Equal(AstroCommandType.Sunset, FormDailySheduleA03.rozkaz);
                // deutschGraph2 is the second channel's graph.
                Assert.Equal("Kanał 2", Find<GroupBox>(info, "groupBox1").Text);
                Assert.Contains((Day + device.Sunset(Day)).ToString("HH:mm"), Find<Label>(info, "label4").Text);
                Assert.Equal("Zachód słońca", Find<LinkLabel>(info, "label7").Text);
                schedule.Close();
                // Closing the schedule also closes the information window it opened.
                Assert.Empty(Application.OpenForms.OfType<FormSwitchInformationA03>());
            }
        }

        [Fact]
        public void DailyScheduleFollowsAnEnabledOnceCommand()
        {
            WELTERIXAstroA03Device device = AstroDeviceTests.A03(1, false);
            DateTime day = new DateTime(2025, 11, 1);
            OnceCommand command = device.ChannelCollection[0].OnceCommand;
            command.Date = day.AddHours(6);
            command.Period = TimeSpan.FromHours(2);
            command.ChannelState = RelayState.Off;
            command.Enabled = true;
            using (FormDailySheduleA03 schedule = new FormDailySheduleA03(device))
            {
                schedule.Show();
                Find<DateTimePicker>(schedule, "dateTimePicker1").Value = day;
                // On from midnight to 06:00, when the Off command starts, and again from sunset to
                // the next midnight.
                Assert.Equal(new[] { day, day.AddHours(6), day + device.Sunset(day), day.AddDays(1) },
                    ((MojaKontrolka.DeutschGraph)Find<Control>(schedule, "deutschGraph1")).TimeSet.Steps.ConvertAll(s => s.Value));
                // 06:18 falls inside the 06:00 to 08:00 Off window, so the channel shows off and
                // the switch came from OnceBegin.
                FormSwitchInformationA03 info = schedule.ShowSwitchInformation(0, day.AddMinutes(6 * 60 + 18));
                Assert.Equal("Wyłączony (0)", Find<Label>(info, "label6").Text);
                Assert.Equal(AstroCommandType.OnceBegin, FormDailySheduleA03.rozkaz);
                schedule.Close();
            }
        }

        [Fact]
        public void CalculatorReportHoldsTheOnTimesAndCostsOfTheTariff()
        {
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(2, DeviceType.TTCA01CH2);
            device.ChannelCollection[1].NightBreak.Active = true;
            device.ChannelCollection[1].NightBreak.Begin = new TimeSpan(1, 0, 0);
            device.ChannelCollection[1].NightBreak.End = new TimeSpan(4, 0, 0);
            Tariff tariff = new Tariff("G12", new List<Season> { new Season(new DateTime(2000, 1, 1), new DateTime(2000, 12, 31), Days.All, new TimeSpan(22, 0, 0), new TimeSpan(6, 0, 0)) },
                null, Period.OffPeak, "0.80", "0.40", "", new List<string[]> { new[] { "cały rok", "6-22", "22-6", "" } });
            using (FormAstroCalculator calculator = new FormAstroCalculator(device))
            {
                calculator.Show();
                ComboBox tariffs = Find<ComboBox>(calculator, "comboBoxTariff");
                tariffs.Items.Add(tariff);
                tariffs.SelectedItem = tariff;
                Find<DateTimePicker>(calculator, "dateTimePickerFrom").Value = Day;
                Find<DateTimePicker>(calculator, "dateTimePickerTo").Value = Day.AddDays(9);
                // Power 2 on channel 2 multiplies both hour counts in the cost.
                Find<NumericUpDown>(calculator, "numericUpDownPower2").Value = 2;
                Find<Button>(calculator, "buttonCalculate").PerformClick();

                TimeSpan peak, offPeak;
                // Expected hours come from the model over the same ten days, Day to Day + 9.
                device.ChannelCollection[1].CalculateEnergyConsumption(tariff, Day, Day.AddDays(9), out peak, out offPeak);
                XmlAttributes channel = new XmlAttributes(calculator.xRaport, "/dane_do_raportu/kanal_2");
                Assert.Equal(peak.TotalHours.ToString("0.00"), channel[1]);
                Assert.Equal(offPeak.TotalHours.ToString("0.00"), channel[2]);
                // Cost = peak h × 2 × 0.80 + off-peak h × 2 × 0.40, formatted to two decimals in
                // the current culture on both sides.
                Assert.Equal((peak.TotalHours * 2 * 0.8 + offPeak.TotalHours * 2 * 0.4).ToString("0.00"), channel[9]);
                Assert.Equal("G12", new XmlAttributes(calculator.xRaport, "/dane_do_raportu/taryfa")[0]);
                // Attribute index 2 of the first period node matches the third string of the
                // tariff's row.
                Assert.Equal("22-6", calculator.xRaport.SelectSingleNode("/dane_do_raportu/wybrana_taryfa/okresy").ChildNodes[0].Attributes[2].Value);
            }
        }

        /// <summary>
        /// Reads attributes by position from the node an XPath selects; a path that matches nothing
        /// leaves node null, and the indexer then throws.
        /// </summary>
        class XmlAttributes
        {
            readonly System.Xml.XmlNode node;
            public XmlAttributes(System.Xml.XmlDocument doc, string path) { node = doc.SelectSingleNode(path); }
            public string this[int i] { get { return node.Attributes[i].Value; } }
        }

        [Fact]
        public void ProjectInformationEditsReachTheProject()
        {
            Project project = new Project(new WELTERIX701(1));
            using (FormProjectInformation form = new FormProjectInformation(project))
            {
                form.Show();
                Find<TextBox>(form, "textBoxDescription").Text = "Oświetlenie ulicy";
                Find<TextBox>(form, "textBoxProgrammer").Text = "Anna";
                // OK copies the text boxes into the project and marks it modified.
                Find<Button>(form, "buttonOK").PerformClick();
            }
            Assert.Equal("Oświetlenie ulicy", project.Description);
            Assert.Equal("Anna", project.Programmer);
            Assert.True(project.IsModyfied);
        }

        [Fact]
        public void PdfOptionsReturnTheChoices()
        {
            // false builds the form without calculations to add.
            using (FormSavePDFRaportAstro form = new FormSavePDFRaportAstro(false))
            {
                form.Show();
                Find<CheckBox>(form, "checkBoxCalculations").Checked = true;
                Find<CheckBox>(form, "checkBoxSwitchInformations").Checked = true;
                Find<DateTimePicker>(form, "dateTimePickerFrom").Value = Day;
                Find<DateTimePicker>(form, "dateTimePickerTo").Value = Day.AddDays(3);
                Find<CheckBox>(form, "checkBoxOpen").Checked = false;
                Assert.False(form.AddCalculationsToRaport); // no calculations to add
                Assert.True(form.AddSwitchInformations);
                Assert.Equal(Day, form.AddSwitchInformationsFrom);
                Assert.Equal(Day.AddDays(3), form.AddSwitchInformationsTo);
                Assert.False(form.OpenFileAfterCreate);
            }
            using (FormSavePDFRaportAstro form = new FormSavePDFRaportAstro(true))
            {
                form.Show();
                Find<CheckBox>(form, "checkBoxCalculations").Checked = true;
                // With true the same check box takes effect.
                Assert.True(form.AddCalculationsToRaport);
            }
        }

        [Fact]
        public void SwitchingInformationLinksToTheEditorOfItsDevice()
        {
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                // Two editors for two distinct projects of the same layout; Open is imported from
                // TariffEditorTests.
                Form first = Open(main, new Project(AstroDeviceTests.A03(2, false)));
                Project second = new Project(AstroDeviceTests.A03(2, false));
                Form editor = Open(main, second);
                FormSwitchInformationA03 info = new FormSwitchInformationA03((WELTERIXAstroA02Device)second.Device);
                info.Channel = 2;
                info.Date = Day;
                // The link target depends on the static rozkaz: BreakBegin on channel 2 leads to
                // node 3, child 1 of the device's tree.
                FormDailySheduleA03.rozkaz = AstroCommandType.BreakBegin;
                info.Show();
                // Label7LinkClicked is private and is raised with null event args.
                Invoke(info, typeof(FormSwitchInformationA03), "Label7LinkClicked", info, null);
                // Only the editor of the info window's device moves its selection; the first
                // editor keeps its own.
                Assert.Same(Find<TreeView>(editor, "treeView1").Nodes[0].Nodes[3].Nodes[1], Find<TreeView>(editor, "treeView1").SelectedNode);
                Assert.NotSame(Find<TreeView>(first, "treeView1").Nodes[0].Nodes[3].Nodes[1], Find<TreeView>(first, "treeView1").SelectedNode);
                editor.Close();
                first.Close();
            }
        }
    }
}
