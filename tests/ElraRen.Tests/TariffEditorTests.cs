/*
 * Drives the tariff editor windows inside NewFormMain the way a user would. OpenEditor opens a
 * project as an MDI child; the tests then select tree nodes, set controls found by name and press
 * buttons. After that they check the device's data, the project's modified flag and what the
 * windows show. The class shares the "Program" collection with ProgramTests because both use the
 * program's static state. IsModyfied is cleared before each editor is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElraRen.Forms;
using MathSet;
using WELTERIX;
using WELTERIX.Devices;
using Xunit;

namespace ElraRen.Tests
{
    [Collection("Program")]
    public class TariffEditorTests
    {
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Unlike ProgramTests.Find this takes the first match, so a name used on several
            // nested controls does not throw.
            return (T)parent.Controls.Find(name, true).First();
        }

        internal static Form Open(NewFormMain main, Project project)
        {
            Assert.True(main.OpenEditor(project));
            // The editor just opened is taken to be the last MDI child.
            return main.MdiChildren.Last();
        }

        static TreeView Tree(Form editor) { return Find<TreeView>(editor, "treeView1"); }

        static void AddWeeklyCommand(Form editor, int hour, RelayAction ch1, params int[] days)
        {
            // Node [0][1][0] is selected first so the weekly-command controls used below apply to
            // it.
            Tree(editor).SelectedNode = Tree(editor).Nodes[0].Nodes[1].Nodes[0];
            Find<DateTimePicker>(editor, "dateTimePickerCommandTime").Value = DateTime.Today.AddHours(hour);
            CheckedListBox list = Find<CheckedListBox>(editor, "checkedListBoxDays");
            // Item d is checked only if d is listed. For example, days 0 and 6 check the first and
            // last items and clear the rest.
            for (int d = 0; d < 7; d++) list.SetItemChecked(d, days.Contains(d));
            // The RelayAction value is used directly as the combo index, so the enum order has to
            // match the combo's item order.
            Find<ComboBox>(editor, "comboBoxCommandCH1").SelectedIndex = (int)ch1;
            Find<Button>(editor, "buttonCommandAdd").PerformClick();
        }

        [Fact]
        public void A701ProgramEditedSavedAndOpenedAgainIsTheSame()
        {
            string file = Path.Combine(Path.GetTempPath(), "editor701" + Project.Extension);
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Project project = new Project(new WELTERIX701(2));
                Form editor = Open(main, project);
                Tree(editor).SelectedNode = Tree(editor).Nodes[0].Nodes[0];
                // 7.5 hours after midnight sets the holiday command to 07:30.
                Find<DateTimePicker>(editor, "dateTimePickerHolidayTime").Value = DateTime.Today.AddHours(7.5);
                Find<ComboBox>(editor, "comboBoxHolidayCH2").SelectedIndex = (int)RelayAction.On;
                Find<Button>(editor, "buttonHolidayAdd").PerformClick();
                AddWeeklyCommand(editor, 22, RelayAction.Off, 0, 6);

                WELTERIX701 device = (WELTERIX701)project.Device;
                // The first ten bytes of the device image are compared exactly after one holiday
                // command and one weekly command were added.
                Assert.Equal(new byte[] { 0x87, 0x9E, 0x01, 0x01, 0x1F, 0x0C, 0x56, 0x00, 0x82, 0xFF }, device.Read().Take(10).ToArray());
                Assert.True(project.IsModyfied);
                // While the project is modified, the editor title ends in "*".
                Assert.EndsWith("*", editor.Text);

                project.ProjectName = file;
                project.Save();
                Project opened = Project.Open(file);
                File.Delete(file);
                // A second editor is opened on the reloaded project. Its lists must show one
                // holiday command and one weekly command, and the device bytes must still match.
                Form again = Open(main, opened);
                Assert.Equal(device.Read(), opened.Device.Read());
                Assert.Single(Find<ListBox>(again, "listBoxHolidayCommands").Items);
                Assert.Single(device.HolidayCommands);
                Assert.Single(((WELTERIX701)opened.Device).HolidayCommands);
                Tree(again).SelectedNode = Tree(again).Nodes[0].Nodes[1].Nodes[0];
                Assert.Single(Find<ListBox>(again, "listBoxCommands").Items);
                Assert.Equal(device.Read(), opened.Device.Read());
                Assert.False(opened.IsModyfied);
                again.Close();
                // The modified flag is cleared before Close, and after both editors close no MDI
                // children may remain.
                project.IsModyfied = false;
                editor.Close();
                Assert.Empty(main.MdiChildren);
            }
        }

        [Fact]
        public void CopyingATariffIntoA901SwitchesAtItsWindows()
        {
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Project project = new Project(new WELTERIX901(1));
                Form editor = Open(main, project);
                // Two workday seasons: one that wraps the year end with an 8:00–11:00 window, and
                // a mid-year one with 20:00–21:00.
                Tariff tariff = new Tariff("C12a", new List<Season>
                {
                    new Season(new DateTime(2000, 10, 1), new DateTime(2000, 3, 31), Days.Workdays, new TimeSpan(8, 0, 0), new TimeSpan(11, 0, 0)),
                    new Season(new DateTime(2000, 4, 1), new DateTime(2000, 9, 30), Days.Workdays, new TimeSpan(20, 0, 0), new TimeSpan(21, 0, 0)),
                }, null, Period.Peak, "1", "2", "", new List<string[]>());
                ComboBox combo = Find<ComboBox>(editor, "comboBox7");
                // The tariff is added to comboBox7 and selected there, so buttonCopyProgram copies
                // this tariff into the 901.
                combo.Items.Add(tariff);
                combo.SelectedItem = tariff;
                Find<Button>(editor, "buttonCopyProgram").PerformClick();

                WELTERIX901 device = (WELTERIX901)project.Device;
                Assert.Equal(2, device.CommonCommands.Count);
                List<Step> undone = null;
                DateTime winter = new DateTime(2025, 1, 15), summer = new DateTime(2025, 7, 16), sunday = new DateTime(2025, 7, 20);
                // GetSteps on a winter workday must give steps at 8:00 and 11:00, and on a summer
                // workday at 20:00 and 21:00. A Sunday gives none, because both seasons are
                // Workdays only; the same undone list is passed by ref to every call.
                Assert.Equal(new[] { winter.AddHours(8), winter.AddHours(11) }, WELTERIXTariff.GetSteps(winter, device, 0, null, ref undone).Select(s => s.Value));
                Assert.Equal(new[] { summer.AddHours(20), summer.AddHours(21) }, WELTERIXTariff.GetSteps(summer, device, 0, null, ref undone).Select(s => s.Value));
                Assert.Empty(WELTERIXTariff.GetSteps(sunday, device, 0, null, ref undone));
                Assert.Equal(2, Tree(editor).Nodes[0].Nodes[1].Nodes.Count);
                project.IsModyfied = false;
                editor.Close();
            }
        }

        [Fact]
        public void MemoryFigureFollowsAnAddedCommand()
        {
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Project project = new Project(new WELTERIX701(1));
                Form editor = Open(main, project);
                // The status strip's last item holds the memory figure, read before and after
                // adding a Monday-to-Friday command.
                string before = main.MainStatusStrip.Items.Cast<ToolStripItem>().Last().Text;
                AddWeeklyCommand(editor, 6, RelayAction.On, 0, 1, 2, 3, 4);
                string after = main.MainStatusStrip.Items.Cast<ToolStripItem>().Last().Text;
                Assert.NotEqual(before, after);
                Assert.Contains("2 rozkazów (3%)", after); // the set's header and its command of 70
                project.IsModyfied = false;
                editor.Close();
            }
        }
    }
}
