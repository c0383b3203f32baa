/*
 * Runs the program's windows and settings in-process under xUnit. The constructor runs before each
 * test and copies the shipped Holidays and Tariff XML files into the executable's folder. One test
 * saves settings through FormSettings and reads them back with a new Settings, another saves and
 * reopens a project file, another loads the shipped holiday file, and the last checks the main
 * window's menus. Settings written here persist between tests, so the settings test restores the
 * defaults at its end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElraRen.Forms;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.AstroA03;
using Xunit;

// The windows share the program's static state and a display, the reports a temporary folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElraRen.Tests
{
    /// <summary>
    /// Windows of the program, run in-process; they share the program's static state.
    /// </summary>
    [Collection("Program")]
    public class ProgramTests
    {
        /// <summary>
        /// The program reads its data files next to the running executable, which in a test run
        /// is the test host: they are copied there from the test's output. The test host does not
        /// read the program's App.config, so the holiday folder is also given its default name,
        /// "Holidays\Application", one folder name on Linux.
        /// </summary>
        public ProgramTests()
        {
            // Every XML file under the output folder is considered, including subfolders.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.xml", SearchOption.AllDirectories))
            {
                // TrimEnd removes a trailing slash, so the +1 skips exactly one separator. For
                // example, base "/x/bin/" gives length 6 + 1, leaving "Holidays/…".
                string relative = file.Substring(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/').Length + 1);
                if (!relative.StartsWith("Holidays") && !relative.StartsWith("Tariff"))
                    continue;
                // Each file is copied under its own relative path and under the same path with
                // "Holidays/Application" joined by a backslash. For files outside that folder both
                // names are equal, and overwrite=true makes the second copy harmless.
                foreach (string name in new[] { relative, relative.Replace("Holidays/Application", "Holidays\\Application") })
                {
                    string target = Path.Combine(Application.StartupPath, name);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
            }
        }

        /// <summary>
        /// Searches nested controls; Single throws unless exactly one control has that name.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void SettingsSavedByTheDialogAreReadAtTheNextStart()
        {
            // A known baseline is saved first, so the dialog opens on settings with RS232 and USB
            // off and the port "Brak".
            ElraRen.Settings.Settings before = new ElraRen.Settings.Settings();
            before.RS232Enable = false;
            before.USBEnable = false;
            before.RS232PortName = "Brak";
            before.Save();

            using (FormSettings form = new FormSettings())
            {
                form.Show();
                Find<RadioButton>(form, "radioButtonUseSavedPassword").Checked = true;
                Find<CheckBox>(form, "checkBoxUseNullPassword").Checked = false;
                Find<TextBox>(form, "textBoxPassword").Text = "tajne";
                // Pressing buttonChange is what saves; a new Settings below must then read the
                // password choice and the default holiday file name.
                Find<Button>(form, "buttonChange").PerformClick();
            }

            ElraRen.Settings.Settings after = new ElraRen.Settings.Settings();
            Assert.False(after.AskPasswordIfSecured);
            Assert.Equal("tajne", after.DefaultPassword);
            Assert.Equal("Holidays_PL_PL.xml", after.HolidayFilename);
            // Reset and Save put the stored settings back to their defaults for the tests that
            // follow.
            after.Reset();
            after.Save();
        }

        [Fact]
        public void ProjectRoundTripsThroughItsFile()
        {
            WELTERIXAstroA03Device device = AstroDeviceTests.A03(2, true);
            device.ChannelCollection[1].NightBreakWinter.Active = true;
            device.ChannelCollection[0].OnceCommand.Enabled = true;
            device.ChannelCollection[0].OnceCommand.Period = TimeSpan.FromMinutes(90);
            device.ChannelCollection[0].OnceCommand.ChannelState = RelayState.Off;
            device.HolidayCollection.Add(new HolidayMoveable("Wielkanoc", 0));
            Project project = new Project(device) { Description = "Oświetlenie", Programmer = "Jan" };
            // The path is built from a temp folder, "test" and Project.Extension; FileName must
            // later give back just "test".
            project.ProjectName = Path.Combine(Path.GetTempPath(), "test" + Project.Extension);
            project.Save();
            Assert.True(project.IsSaved);

            Project opened = Project.Open(project.ProjectName);
            // The file is deleted right after Open, so every later assert checks the data loaded
            // into memory.
            File.Delete(project.ProjectName);
            WELTERIXAstroA03Device copy = (WELTERIXAstroA03Device)opened.Device;
            // The raw device images must match byte for byte, in addition to the once-command and
            // holiday fields checked separately.
            Assert.Equal(device.Read(), copy.Read());
            Assert.Equal(DeviceType.TTCA03CH2LikeA03CH2, copy.DeviceType);
            Assert.Equal("Oświetlenie", opened.Description);
            Assert.Equal("Jan", opened.Programmer);
            Assert.Equal("test", opened.FileName);
            Assert.Equal(project.DateTimeSaved, opened.DateTimeSaved);
            Assert.Equal(TimeSpan.FromMinutes(90), copy.ChannelCollection[0].OnceCommand.Period);
            Assert.Equal(RelayState.Off, copy.ChannelCollection[0].OnceCommand.ChannelState);
            Assert.True(copy.HolidayCollection.IsHoliday(new DateTime(2025, 4, 20)));
            Assert.False(opened.IsModyfied);
        }

        [Fact]
        public void ShippedHolidayFileHasEasterMonday()
        {
            // The forward-slash path reads the copy the constructor made under the relative name.
            HolidayCollection holidays = HolidayCollection.OpenXml(Path.Combine(Application.StartupPath, "Holidays/Application/Holidays_PL_PL.xml"));
            Assert.Equal(13, holidays.Count);
            Assert.True(holidays.IsHoliday(new DateTime(2025, 4, 21)));
            Assert.True(holidays.IsHoliday(new DateTime(2025, 6, 19))); // Boże Ciało
        }

        [Fact]
        public void MainWindowOffersTheProjectCommands()
        {
            // The window is shown before its menu, tool strip and status strip are checked.
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Assert.True(main.IsMdiContainer);
                MenuStrip menu = main.MainMenuStrip;
                Assert.Equal(new[] { "Plik", "Narzędzia", "Okno" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.NotNull(main.MainToolStrip);
                Assert.NotNull(main.MainStatusStrip);
                main.Close();
            }
        }
    }
}
