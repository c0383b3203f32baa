/*
 * UI tests drive the A03 astronomical clock editor through its own controls and check that the
 * device image, the device type and the project's modified flag follow. Each editor test builds a
 * project with NewA03, opens it in a shown NewFormMain through the statically imported Open, and
 * moves through the tree with Select. It then finds controls by name with Find, sets their values
 * and asserts on the device or on the bytes from Device.Read. Each of these tests clears
 * IsModyfied before closing the editor, so the close finds an unmodified project.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElraRen.Forms;
using Geography;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.AstroA03;
using Xunit;
using static ElraRen.Tests.TariffEditorTests;

namespace ElraRen.Tests
{
    /// <summary>
    /// xUnit runs test classes that share the "Program" collection one after another, never in
    /// parallel, so these forms never run at the same time as the others in that collection.
    /// </summary>
    [Collection("Program")]
    public class AstroEditorTests
    {
        /// <summary>
        /// The extended flag is passed straight to AstroDeviceTests.A03; with true, the first test
        /// expects radioButton1 checked and the type TTCA03CH2LikeA03CH2.
        /// </summary>
        static Project NewA03(bool extended)
        {
            return new Project(AstroDeviceTests.A03(2, extended));
        }

        /// <summary>
        /// Walks down from the first root node by child index, so path 3, 0 picks child 0 of child
        /// 3, and an empty path picks the root; an index out of range throws. The tests then expect
        /// the matching page's panels to be visible.
        /// </summary>
        static void Select(Form editor, params int[] path)
        {
            TreeView tree = Find<TreeView>(editor, "treeView1");
            TreeNode node = tree.Nodes[0];
            foreach (int i in path) node = node.Nodes[i];
            tree.SelectedNode = node;
        }

        [Fact]
        public void OpeningShowsTheModeAndSwitchingItSwapsPagesAndType()
        {
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Project project = NewA03(true);
                // Read before opening, so the test can show that opening the editor leaves the
                // image byte for byte unchanged.
                byte[] image = project.Device.Read();
                Form editor = Open(main, project);
                Assert.True(Find<RadioButton>(editor, "radioButton1").Checked);
                Assert.False(Find<RadioButton>(editor, "radioButton2").Checked);
                Assert.Equal(image, project.Device.Read());
                Assert.Equal(DeviceType.TTCA03CH2LikeA03CH2, project.Device.DeviceType);
                Assert.False(project.IsModyfied);
                Select(editor, 3, 0);
                Assert.True(Find<Control>(editor, "PanelNightBreakChannel1Mode1").Visible);

                Select(editor, 1);
                // Checking radioButton2 alone must switch the type to TTCA03CH2LikeA02CH2, set
                // Standard mode and mark the project modified.
                Find<RadioButton>(editor, "radioButton2").Checked = true;
                Assert.Equal(DeviceType.TTCA03CH2LikeA02CH2, project.Device.DeviceType);
                Assert.Equal(ModeOfOpeartion.Mode.Standard, ((WELTERIXAstroA03Device)project.Device).ModeOfOperation.OperationMode);
                Select(editor, 3, 0);
                Assert.True(Find<Control>(editor, "PanelNightBreakChannel1Mode2").Visible);
                Assert.False(Find<Control>(editor, "PanelNightBreakChannel1Mode1").Visible);
                Assert.True(project.IsModyfied);
                project.IsModyfied = false;
                editor.Close();
            }
        }

        [Fact]
        public void EditsThroughTheControlsReachTheImageAndSurviveSaveAndOpen()
        {
            string file = Path.Combine(Path.GetTempPath(), "editorA03" + Project.Extension);
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Project project = NewA03(false);
                WELTERIXAstroA03Device device = (WELTERIXAstroA03Device)project.Device;
                Form editor = Open(main, project);
                byte[] before = device.Read();

                Select(editor, 3, 1);
                Control breakControl = Find<Control>(editor, "nightBreakControlChannel2");
                // Both pickers get today's date plus a time; only the time is asserted, 23:00,
                // with a break that ends at 4:00 after midnight.
                Find<DateTimePicker>(breakControl, "dateTimePickerBegin").Value = DateTime.Today.AddHours(23);
                Find<DateTimePicker>(breakControl, "dateTimePickerEnd").Value = DateTime.Today.AddHours(4);
                Find<CheckBox>(breakControl, "checkBoxActive").Checked = true;
                Assert.True(device.ChannelCollection[1].NightBreak.Active);
                Assert.Equal(new TimeSpan(23, 0, 0), device.ChannelCollection[1].NightBreak.Begin);

                Select(editor, 2, 0);
                Control correction = Find<Control>(editor, "correctionControl1");
                // Minus 12 in the numeric field must reach the device as minus 12 minutes for
                // channel 1's first sunrise correction.
                Find<NumericUpDown>(correction, "numericUpDown1").Value = -12;
                Assert.Equal(TimeSpan.FromMinutes(-12), device.ChannelCollection[0].SunriseCorrection[0]);

                Select(editor, 4);
                Control days = Find<Control>(editor, "selectedDaysControl1");
                Find<CheckBox>(days, "checkBoxDay6").Checked = true;
                Assert.Equal(SelectedDays.Saturday, device.NightBreakDeactivation.SelectedDays);
                Find<CheckBox>(editor, "checkBox4").Checked = true;
                Assert.True(Find<Controls.HDDHGraph>(editor, "hddhGraph1").DHActive);

                byte[] image = device.Read();
                Assert.NotEqual(before, image);
                // 0x80 | 12 is 140: the assertion expects the high bit for the minus sign and 12
                // in the low bits.
                Assert.Equal(0x80 | 12, image[6]); // sunrise correction of channel 1, minus 12 minutes
                // Checking the sixth day box alone must leave only Saturday in the selection,
                // which the image keeps in byte 1.
                Assert.Equal(SelectedDays.Saturday, (SelectedDays)image[1]);

                project.ProjectName = file;
                project.Save();
                // The file is deleted right after reopening, so the checks below read only what
                // Project.Open loaded.
                Project opened = Project.Open(file);
                File.Delete(file);
                Form again = Open(main, opened);
                Assert.Equal(image, opened.Device.Read());
                Select(again, 3, 1);
                Assert.True(Find<CheckBox>(Find<Control>(again, "nightBreakControlChannel2"), "checkBoxActive").Checked);
                // A freshly opened project starts unmodified, while the edited original is cleared
                // only further down.
                Assert.False(opened.IsModyfied);
                again.Close();
                project.IsModyfied = false;
                editor.Close();
            }
        }

        [Fact]
        public void AChangeBackAfterSaveAsLeavesTheProjectModified()
        {
            // A GUID name keeps this file apart from other files in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Project.Extension);
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Project project = NewA03(false);
                Form editor = Open(main, project);
                Select(editor, 3, 1);
                CheckBox active = Find<CheckBox>(Find<Control>(editor, "nightBreakControlChannel2"), "checkBoxActive");
                active.Checked = true;
                // The save dialog is answered with the file's name.
                Timer answer = new Timer { Interval = 200 };
                answer.Tick += (s, e) =>
                {
                    // The save dialog is taken as the first open form with an accept button; until
                    // it appears, the tick returns and tries again 200 ms later.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.AcceptButton != null);
                    if (dialog == null) return;
                    // Stopped before clicking, so a later tick cannot answer a second time.
                    answer.Stop();
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                answer.Start();
                // The private menu handler is called by reflection and returns only after the
                // dialog closes.
                typeof(FormTTCA03).GetMethod("saveAsToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { null, EventArgs.Empty });
                Assert.Equal(file, project.ProjectName);
                Assert.False(project.IsModyfied);
                // The file was saved with the break active, so unchecking it differs from the
                // saved state and must set the flag again.
                active.Checked = false;
                Assert.True(project.IsModyfied);
                project.IsModyfied = false;
                editor.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void ATownFromTheListMovesTheLocalizationAndLeavingTheListRestoresTheFields()
        {
            using (NewFormMain main = new NewFormMain())
            {
                main.Show();
                Project project = NewA03(false);
                WELTERIXAstroA03Device device = (WELTERIXAstroA03Device)project.Device;
                Form editor = Open(main, project);
                Select(editor, 0);
                Find<RadioButton>(editor, "radioButton4").Checked = true;
                ComboBox towns = Find<ComboBox>(editor, "comboBox7");
                // FindIndex gives -1 when no town is named Gdańsk, and that index leaves the combo
                // box with no selection.
                towns.SelectedIndex = towns.Items.Cast<NamedGPSPosition>().ToList().FindIndex(t => t.Name == "Gdańsk");
                // Windows Forms raises SelectionChangeCommitted only for a change made by the
                // user, not for setting SelectedIndex in code, so the handler is called by
                // reflection.
                typeof(FormTTCA03).GetMethod("comboBox7_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { towns, EventArgs.Empty });
                // Gdańsk, 18°38'E 54°21'N, lies in the zone of column 4 and row 1.
                Assert.Equal(4, device.Localization.Longitude);
                Assert.Equal(1, device.Localization.Latitude);

                Control latitude = Find<Control>(editor, "gpsLatitudeControl1");
                Assert.Equal(54, (int)Find<NumericUpDown>(latitude, "numericUpDownDegree").Value);
                Find<RadioButton>(editor, "radioButton5").Checked = true;
                Find<RadioButton>(editor, "radioButton4").Checked = true;
                // After checking radioButton5 and then radioButton4 again, the degree field must
                // show 49 rather than Gdańsk's 54.
                Assert.Equal(49, (int)Find<NumericUpDown>(latitude, "numericUpDownDegree").Value);
                project.IsModyfied = false;
                editor.Close();
            }
        }

        [Fact]
        public void TreeViewShowsTheMutedFillForASelectedNodeWithoutFocus()
        {
            using (ElraRenTreeViewHost host = new ElraRenTreeViewHost())
            {
                // ToArgb compares only the colour values; Color equality would also compare names
                // and whether a colour is a known colour.
                Assert.Equal(Color.FromArgb(255, 236, 181).ToArgb(), host.Fill(TreeNodeStates.Selected).ToArgb());
                Assert.Equal(Color.FromArgb(236, 233, 216).ToArgb(), host.Fill(TreeNodeStates.Default).ToArgb());
            }
        }

        /// <summary>
        /// The subclass exists to reach the protected OnDrawNode.
        /// </summary>
        class ElraRenTreeViewHost : ElraRenTreeView
        {
            /// <summary>
            /// CreateControl creates the tree's handle, without which TreeNode.Bounds is empty and
            /// Fill would sample the wrong spot.
            /// </summary>
            public ElraRenTreeViewHost() { Nodes.Add("węzeł"); SelectedNode = Nodes[0]; CreateControl(); }

            public Color Fill(TreeNodeStates state)
            {
                using (Bitmap bitmap = new Bitmap(200, 40))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Draws the node with the given state into a 200 by 20 strip of the bitmap,
                    // bypassing the tree's own focus state.
                    OnDrawNode(new DrawTreeNodeEventArgs(graphics, Nodes[0], new Rectangle(0, 0, 200, 20), state));
                    Rectangle bounds = Nodes[0].Bounds;
                    // Samples one pixel in from the node's top left corner, inside the fill and
                    // off its edge.
                    return bitmap.GetPixel(bounds.X + 1, bounds.Y + 1);
                }
            }
        }
    }
}
