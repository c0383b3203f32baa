/*
 * Event handlers for an editor window of an astronomical-clock device with one or two channels.
 * They keep the form's controls and the Device's settings in step, link tree nodes to panels,
 * switch pages by operation mode, open tool windows one at a time and build a PDF report once the
 * project is saved. A shared updating flag guards the two-way sync between NightBreakDeactivation
 * and its day selector and check boxes, so a write on one side is not echoed back. Each tool
 * window is held in a field that is nulled when it closes, so its toolbar button either brings
 * back the open window or creates a new one. The toolbar and status strip merge into the parent's
 * on activation and revert on deactivation.
 */
using System;
using System.Windows.Forms;
using PDF;
using WELTERIX;
using WELTERIX.Controls;
using WELTERIX.Controls.Astro;
using WELTERIX.Devices;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA03;
using WELTERIX.Devices.WELTERIXDevicesForms.SharedDialogs;
using WELTERIX.Forms;
using ElraRen.Forms.WELTERIXDevicesForms.WELTERIXAstroForms;

namespace ElraRen.Forms {
    public partial class FormTTCA03 : FormWELTERIXAstro {
        /// <summary>
        /// Hides the base Device with the A03 type so this form's handlers can reach its members
        /// without casting each time; the base value must be an WELTERIXAstroA03Device or every
        /// access throws InvalidCastException.
        /// </summary>
        new protected WELTERIXAstroA03Device Device {
            get { return (WELTERIXAstroA03Device)base.Device; }
            set { base.Device = value; }
        }

        /// <summary>
        /// Returns whatever newDeviceType holds; in this file only radioButton1_CheckedChanged and
        /// radioButton2_CheckedChanged assign it.
        /// </summary>
        public DeviceType NewDeviceType { get { return newDeviceType; } }

        /// <summary>
        /// Copies device values into the day selector and the three check boxes. Setting updating
        /// first makes those controls' change handlers below skip writing back to the device. If
        /// updating is already true, the change came from one of those handlers, and nothing is
        /// reloaded.
        /// </summary>
        void NightBreakDeactivation_Changed(object sender, EventArgs e) {
            if (updating == false) {
                updating = true;

                ((WELTERIX.Interfaces.ISupportValueModyfication)Device.NightBreakDeactivation).BeginModyfication();

                selectedDaysControl1.SelectedDays = Device.NightBreakDeactivation.SelectedDays;
                checkBox1.Checked = Device.NightBreakDeactivation.DeactivateNightBreakInHolidays;
                checkBox4.Checked = Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday;
                checkBox5.Checked = Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday;

                ((WELTERIX.Interfaces.ISupportValueModyfication)Device.NightBreakDeactivation).EndModyfication(true);
                updating = false;
            }
        }

        /// <summary>
        /// Stores in each tree node's Tag the panel that treeView1_BeforeSelect shows when the node
        /// is selected. A null Tag marks a group node, which BeforeSelect redirects to its first
        /// child. The indexes must match the designer's node order, or the lookup throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public virtual void LinkTreeViewWithPanelManager() {

            // The root has children and a null Tag, so selecting it redirects to Nodes[0], the
            // localization panel.
            treeView1.Nodes[0].Tag = null;
            
            treeView1.Nodes[0].Nodes[0].Tag = PanelLocalization;
            
            treeView1.Nodes[0].Nodes[1].Tag = PanelModeOfOperation;
            
            // Group node with no panel of its own; its two children carry the per-channel
            // correction panels.
            treeView1.Nodes[0].Nodes[2].Tag = null;
            treeView1.Nodes[0].Nodes[2].Nodes[0].Tag = PanelCorrectionsCH1;
            treeView1.Nodes[0].Nodes[2].Nodes[1].Tag = PanelCorrectionsCH2;

            treeView1.Nodes[0].Nodes[3].Tag = null;
            treeView1.Nodes[0].Nodes[3].Nodes[0].Tag = PanelNightBreakCH1;
            treeView1.Nodes[0].Nodes[3].Nodes[1].Tag = PanelNightBreakCH2;

            treeView1.Nodes[0].Nodes[4].Tag = PanelNightBreakDeactivation;

            treeView1.Nodes[0].Nodes[5].Tag = managedPanelTimeSettings;

            treeView1.Nodes[0].Nodes[6].Tag = managedPanelHolidayCollection;
            
            treeView1.Nodes[0].Nodes[7].Tag = null;
            treeView1.Nodes[0].Nodes[7].Nodes[0].Tag = managedPanelOnceCommandCH1;
            treeView1.Nodes[0].Nodes[7].Nodes[1].Tag = managedPanelOnceCommandCH2;

        }

        /// <summary>
        /// Switches the night-break and correction pages of both channels to the page set for the
        /// current mode. A mode other than Extended or Standard changes nothing and leaves the previous
        /// pages shown.
        /// </summary>
        void ModeOfOperation_Changed(object sender, EventArgs e) {

            // Example: Extended selects the Mode1 pages for both channels, and Standard selects
            // the Mode2 pages. Night-break and correction managers always switch together.
            switch (Device.ModeOfOperation.OperationMode) {
                case ModeOfOpeartion.Mode.Extended:
                    panelManagerBreakChannel1.SelectedPanel = PanelNightBreakChannel1Mode1;
                    panelManagerBreakChannel2.SelectedPanel = PanelNightBreakChannel2Mode1;

                    panelManagerChannel1Correction.SelectedPanel = PanelCorrectionsChannel1Mode1;
                    panelManagerChannel2Correction.SelectedPanel = PanelCorrectionsChannel2Mode1;
                    break;
                case ModeOfOpeartion.Mode.Standard:
                    panelManagerBreakChannel1.SelectedPanel = PanelNightBreakChannel1Mode2;
                    panelManagerBreakChannel2.SelectedPanel = PanelNightBreakChannel2Mode2;

                    panelManagerChannel1Correction.SelectedPanel = PanelCorrectionsChannel1Mode2;
                    panelManagerChannel2Correction.SelectedPanel = PanelCorrectionsChannel2Mode2;
                    break;                
            }
        }

        /// <summary>
        /// Copies a position picked on the map into the two coordinate controls.
        /// </summary>
        private void mapControl1_GpsPositionChanged(object sender, EventArgs e) {
            gpsLatitudeControl1.Value = mapControl1.GPSPosition.Latitude;
            gpsLongitudeControl1.Value = mapControl1.GPSPosition.Longitude;
        }

        /// <summary>
        /// Acts only on a Complete modification, so partial edits don't move the map. It rebuilds
        /// the position from both controls, longitude first as the constructor takes it, so a
        /// change to either coordinate gives the map a full position.
        /// </summary>
        private void gpsLongitudeControl1_ValueChanged(object sender, WELTERIX.Controls.Astro.CoordinateChangedEventArgs e) {
            if (e.Modyfication == CoordinateChangedEventArgs.ModyficationType.Complete) {
                mapControl1.GPSPosition = new Geography.GPSPosition(gpsLongitudeControl1.Value, gpsLatitudeControl1.Value);
            }
        }

        private void gpsLatitudeControl1_ValueChanged(object sender, WELTERIX.Controls.Astro.CoordinateChangedEventArgs e) {
            if (e.Modyfication == CoordinateChangedEventArgs.ModyficationType.Complete) {
                mapControl1.GPSPosition = new Geography.GPSPosition(gpsLongitudeControl1.Value, gpsLatitudeControl1.Value);
            }
        }

        /// <summary>
        /// The localization control can be edited only while this option is checked.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e) {
            localizationControl1.Enabled = radioButton3.Checked;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so the combo box is reset to index 0
        /// either way. Map mouse selection is turned off while the named-position list is the
        /// active source.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e) {
            comboBox7.Enabled = radioButton4.Checked;
            comboBox7.SelectedIndex = 0;
            // SelectionChangeCommitted follows only a user's choice, so the index-0 handler is
            // called here.
            comboBox7_SelectionChangeCommitted(comboBox7, EventArgs.Empty);
            mapControl1.MouseSelectEnable = !radioButton4.Checked;
        }

        /// <summary>
        /// Enables manual coordinate entry while checked, and on either toggle pushes the current
        /// control values to the map.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e) {
            gpsLatitudeControl1.Enabled = radioButton5.Checked;
            gpsLongitudeControl1.Enabled = radioButton5.Checked;
            mapControl1.GPSPosition = new Geography.GPSPosition(gpsLongitudeControl1.Value, gpsLatitudeControl1.Value);
        }

        /// <summary>
        /// Index 0 is the entry without a named position. It restores the coordinate controls from
        /// the device's GPSArea position but leaves the map unchanged. For index 2, say, that
        /// item's latitude and longitude go to the controls and its position to the map. Items from
        /// index 1 up are cast to NamedGPSPosition, and an item of another type throws
        /// InvalidCastException.
        /// </summary>
        private void comboBox7_SelectionChangeCommitted(object sender, EventArgs e) {
            if (comboBox7.SelectedIndex > 0) {
                gpsLatitudeControl1.Value = ((Geography.NamedGPSPosition)comboBox7.SelectedItem).Position.Latitude;
                gpsLongitudeControl1.Value = ((Geography.NamedGPSPosition)comboBox7.SelectedItem).Position.Longitude;
                mapControl1.GPSPosition = ((Geography.NamedGPSPosition)comboBox7.SelectedItem).Position;
            }
            else
            {
                gpsLatitudeControl1.Value = Device.Localization.GPSArea.Position.Latitude;
                gpsLongitudeControl1.Value = Device.Localization.GPSArea.Position.Longitude;
            }
        }

        /// <summary>
        /// Setting the device type also forces the operation mode, here Extended for the A03-like
        /// type and Standard for the A02-like type of the device's channel count. Changing the mode then fires ModeOfOperation_Changed, which
        /// swaps the pages. NewDeviceType exposes the choice to the caller.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e) {
            // Unchecking the other radio button also raises its own event. Acting only on the
            // button that became checked keeps the unchecked one from overwriting the choice.
            if (radioButton1.Checked == true) {
                // Example: NumberOfChannels 2 gives TTCA03CH2LikeA03CH2, and any other count, 1 or
                // otherwise, gives the CH1 variant.
                newDeviceType = Device.NumberOfChannels == 2 ? DeviceType.TTCA03CH2LikeA03CH2 : DeviceType.TTCA03CH1LikeA03CH1;
                Device.SetDeviceType(newDeviceType);
                Device.ModeOfOperation.OperationMode = ModeOfOpeartion.Mode.Extended;
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e) {
            if (radioButton2.Checked == true) {
                newDeviceType = Device.NumberOfChannels == 2 ? DeviceType.TTCA03CH2LikeA02CH2 : DeviceType.TTCA03CH1LikeA02CH1;
                Device.SetDeviceType(newDeviceType);
                Device.ModeOfOperation.OperationMode = ModeOfOpeartion.Mode.Standard;
            }
        }

        /// <summary>
        /// Writes the UI value to the device. While updating is true,
        /// NightBreakDeactivation_Changed does nothing, so a change event raised by this write does
        /// not reload the controls.
        /// </summary>
        private void selectedDaysControl1_ValueChanged(object sender, EventArgs e) {
            if (updating == false) {
                updating = true;

                Device.NightBreakDeactivation.SelectedDays = selectedDaysControl1.SelectedDays;

                updating = false;
            }
        }

        /// <summary>
        /// Same guarded write as the day selector, for the holiday flag.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e) {
            if (updating == false) {
                updating = true;

                Device.NightBreakDeactivation.DeactivateNightBreakInHolidays = checkBox1.Checked;

                updating = false;
            }
        }

        /// <summary>
        /// Same guarded write, for the day before a holiday.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e) {
            if (updating == false) {
                updating = true;

                Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday = checkBox4.Checked;

                updating = false;
            }
        }

        /// <summary>
        /// Same guarded write, for the day after a holiday.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e) {
            if (updating == false) {
                updating = true;

                Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday = checkBox5.Checked;

                updating = false;
            }
        }

        /// <summary>
        /// Keeps the map square. Setting Height raises SizeChanged once more, but by then the
        /// height already equals the width, so nothing changes and the repeat stops there.
        /// </summary>
        private void mapControl1_SizeChanged(object sender, EventArgs e) {
            mapControl1.Height = mapControl1.Width;
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            FormProjectInformation projectInformation = new FormProjectInformation(Project);
            projectInformation.ShowDialog();
            projectInformation.Dispose();
        }

        private void toolStripButton3_Click(object sender, EventArgs e) {
            // Only one calendar window at a time: it is created when the field is null, otherwise
            // the existing window is shown and focused.
            if (CallendarForm == null) {
                CallendarForm = new FormCallendar(Device);
                CallendarForm.Text += " - " + Project.Device.Name + " - " + Project.ProjectName;
                CallendarForm.FormClosed += new FormClosedEventHandler(CallendarForm_FormClosed);
            }
            CallendarForm.Show();
            CallendarForm.Focus();
        }
        /// <summary>
        /// Nulling the field lets the next button click build a fresh window.
        /// </summary>
        void CallendarForm_FormClosed(object sender, FormClosedEventArgs e) {
            CallendarForm = null;
        }

        private void toolStripButton11_Click(object sender, EventArgs e) {
            // Same single-window pattern as the calendar, for the daily schedule.
            if (DailyScheduleFormA03 == null) {
                DailyScheduleFormA03 = new FormDailySheduleA03(Device);
                DailyScheduleFormA03.Text += " - " + Project.Device.Name + " - " + Project.ProjectName;
                DailyScheduleFormA03.FormClosed += new FormClosedEventHandler(DailyScheduleFormA03_FormClosed);
            }
            DailyScheduleFormA03.Show();
            DailyScheduleFormA03.Focus();
        }
        void DailyScheduleFormA03_FormClosed(object sender, FormClosedEventArgs e) {
            DailyScheduleFormA03 = null;
        }

        #region Forms
        private void toolStripButton1_Click(object sender, EventArgs e) {
            // Same single-window pattern, for the astro calculator; its close handler also keeps
            // the calculator's report data.
            if (AstroCalculatorForm == null) {
                AstroCalculatorForm = new FormAstroCalculator(Device);
                AstroCalculatorForm.Text += " - " + Project.Device.Name + " - " + Project.ProjectName;
                AstroCalculatorForm.FormClosed += new FormClosedEventHandler(AstroCalculatorForm_FormClosed);
            }
            AstroCalculatorForm.Show();
            AstroCalculatorForm.Focus();
        }
        
        private void toolStripButton12_Click(object sender, EventArgs e) {
            // Same single-window pattern, for the annual schedule.
            if (AnnualScheduleFormA03 == null) {
                AnnualScheduleFormA03 = new FormAnnualScheduleA03(Device);
                AnnualScheduleFormA03.Text += " - " + Project.Device.Name + " - " + Project.ProjectName;
                AnnualScheduleFormA03.FormClosed += new FormClosedEventHandler(AnnualScheduleFormA03_FormClosed);
            }
            AnnualScheduleFormA03.Show();
            AnnualScheduleFormA03.Focus();
        }
        void AnnualScheduleFormA03_FormClosed(object sender, FormClosedEventArgs e) {
            AnnualScheduleFormA03 = null;
        }
        #endregion

        /// <summary>
        /// Copies the calculator's xRaport before dropping the window, so the PDF report can still
        /// include the calculations after the window closes.
        /// </summary>
        void AstroCalculatorForm_FormClosed(object sender, FormClosedEventArgs e) {
            xRaport = AstroCalculatorForm.xRaport;
            AstroCalculatorForm = null;
        }

        /// <summary>
        /// Closes each open tool window. Each Close raises that window's FormClosed handler, which
        /// nulls its field and, for the calculator, keeps xRaport.
        /// </summary>
        private void FormTTCA03_FormClosing(object sender, FormClosingEventArgs e) {
            if (DailyScheduleFormA03 != null) DailyScheduleFormA03.Close();
            if (AstroCalculatorForm != null) AstroCalculatorForm.Close();
            if (AnnualScheduleFormA03 != null) AnnualScheduleFormA03.Close();
            if (CallendarForm != null) CallendarForm.Close();
        }

        /// <summary>
        /// Builds the PDF report, which requires a saved project. Modified and already saved: a Yes
        /// saves under the current name. Not saved, modified or not: a Yes opens a file dialog for
        /// the name. Unmodified and saved: goes straight on. A No or a cancelled dialog leaves save
        /// false, so no report is made, though the tool windows are still hidden below.
        /// </summary>
        private void toolStripButton13_Click(object sender, EventArgs e) {
            bool save = false;
            if (Project.IsModyfied == true) {
                if (Project.IsSaved == true) {
                    if (MessageBox.Show("Raport PDF może być utworzony tylko pod warunkiem zapisania projektu. Zmiany wprowadzone w projekcie nie zostały zapisane. Zapisać?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                        Project.Save();
                        save = true;
                    }
                }
                else {
                    if (MessageBox.Show("Raport PDF może być utworzony tylko pod warunkiem zapisania projektu. Projekt nie jest zapisany. Zapisać?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                        // The dialog starts with the current project name without its extension.
                        saveDeviceFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(Project.ProjectName);
                        if (saveDeviceFileDialog.ShowDialog(this) == DialogResult.OK) {
                            Project.ProjectName = saveDeviceFileDialog.FileName;
                            Project.Save();
                            save = true;
                        }
                    }
                }
            }
            else {
                if (Project.IsSaved == true) {
                    save = true;
                }
                else {
                    if (MessageBox.Show("Raport PDF może być utworzony tylko pod warunkiem zapisania projektu. Projekt nie jest zapisany. Zapisać?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                        saveDeviceFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(Project.ProjectName);
                        if (saveDeviceFileDialog.ShowDialog(this) == DialogResult.OK) {
                            Project.ProjectName = saveDeviceFileDialog.FileName;
                            Project.Save();
                            save = true;
                        }
                    }
                }
            }

            // A save above may have given the project a new file name.
            if (save == true) UpdateTitle();

            // Hides the schedule and calculator windows before the report dialogs open; they are
            // not shown again here. The calendar window is not hidden.
            if (AnnualScheduleFormA03 != null) AnnualScheduleFormA03.Hide();
            if (AstroCalculatorForm != null) AstroCalculatorForm.Hide();
            if (DailyScheduleFormA03 != null) DailyScheduleFormA03.Hide();

            if (save == true) {
                bool addCalculations = false;
                // Adding calculations is offered only if report data exists: from the open
                // calculator window, or else the copy kept when it closed.
                bool enableAdd = false;
                if (AstroCalculatorForm == null) {
                    if (xRaport != null) enableAdd = true;
                }
                else if (AstroCalculatorForm.xRaport != null) enableAdd = true;

                // The report object gets the system temp directory.
                RaportPDF raportPDF = new RaportPDF(System.IO.Path.GetTempPath());
                // Both branches currently do the same work for the A02-like types and for every
                // other type.
                if (Device.DeviceType == DeviceType.TTCA03CH1LikeA02CH1 || Device.DeviceType == DeviceType.TTCA03CH2LikeA02CH2) {
                    FormSavePDFRaportAstro options = new FormSavePDFRaportAstro(enableAdd);
                    if (options.ShowDialog() == DialogResult.OK) {
                        addCalculations = options.AddCalculationsToRaport;
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Filter = "Adobe PDF Files|*.pdf";
                        sfd.FilterIndex = 0;
                        sfd.Title = "Tworzenie raportu PDF";
                        if (sfd.ShowDialog() == DialogResult.OK) {
                            // If calculations are not requested, ObliczeniaXMLAstro is left unset
                            // on this new report object.
                            if (sfd.FileName != null) {
                                if (addCalculations == true) {
                                    if (AstroCalculatorForm == null) {
                                        raportPDF.ObliczeniaXMLAstro = xRaport;
                                    }
                                    else {
                                        raportPDF.ObliczeniaXMLAstro = AstroCalculatorForm.xRaport;
                                    }
                                }
                                // Passes the options dialog's switch-information flag and range,
                                // and whether to open the file after it is created.
                                raportPDF.CreatePDF(Project, Device, sfd.FileName, options.AddSwitchInformations, options.AddSwitchInformationsFrom, options.AddSwitchInformationsTo, options.OpenFileAfterCreate);
                            }
                        }
                        // Both dialogs are created per call and disposed here once they are done
                        // with.
                        sfd.Dispose();
                    }
                    options.Dispose();
                }
                else {
                    // Same sequence as the branch above: options dialog, file dialog, optional
                    // calculations, then CreatePDF.
                    FormSavePDFRaportAstro options = new FormSavePDFRaportAstro(enableAdd);
                    if (options.ShowDialog() == DialogResult.OK) {
                        addCalculations = options.AddCalculationsToRaport;
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Filter = "Adobe PDF Files|*.pdf";
                        sfd.FilterIndex = 0;
                        sfd.Title = "Tworzenie raportu PDF";
                        if (sfd.ShowDialog() == DialogResult.OK) {
                            if (sfd.FileName != null) {
                                if (addCalculations == true) {
                                    if (AstroCalculatorForm == null) {
                                        raportPDF.ObliczeniaXMLAstro = xRaport;
                                    }
                                    else {
                                        raportPDF.ObliczeniaXMLAstro = AstroCalculatorForm.xRaport;
                                    }
                                }
                                raportPDF.CreatePDF(Project, Device, sfd.FileName, options.AddSwitchInformations, options.AddSwitchInformationsFrom, options.AddSwitchInformationsTo, options.OpenFileAfterCreate);
                            }
                        }
                        sfd.Dispose();
                    }
                    options.Dispose();
                }
            }
        }

        private void toolStripButton4_Click(object sender, EventArgs e) {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void toolStripButton5_Click(object sender, EventArgs e) {
            // Calls the device's Reset with true.
            Device.Reset(true);
        }

        private void toolStripButton6_Click(object sender, EventArgs e) {
            // Runs the device's Switch over the fixed range 2012-12-30 to 2013-01-02, with 0 as
            // the third argument.
            Device.Switch(new DateTime(2012, 12, 30), new DateTime(2013, 1, 2), 0);
        }

        /// <summary>
        /// A leaf node, or any node with a Tag, shows its Tag as the panel; a leaf with a null Tag
        /// sets the selected panel to null. A group node without a Tag cancels the selection,
        /// expands and selects its first child, which re-enters this handler. Example: clicking the
        /// corrections group ends on PanelCorrectionsCH1.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            if (e.Node.Nodes.Count == 0 || e.Node.Tag != null) {
                panelManagerDevice.SelectedPanel = (Controls.ManagedPanel)e.Node.Tag;
            }
            else {
                e.Cancel = true;
                if (e.Node.IsExpanded == false) e.Node.Expand();
                treeView1.SelectedNode = e.Node.Nodes[0];
            }
        }

        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e) {
            // Only the root is protected; other group nodes may collapse.
            e.Cancel = e.Node == treeView1.Nodes[0]; // ukrywanie tego spowoduje usunięcie zaznaczenia
        }

        private void FormTTCA03_Activated(object sender, EventArgs e) {
            // MdiParent must be a NewFormMain; any other parent type throws InvalidCastException.
            ToolStripManager.Merge(toolStripMain, ((NewFormMain)MdiParent).MainToolStrip);
            ToolStripManager.Merge(statusStrip1, ((NewFormMain)MdiParent).MainStatusStrip);
        }

        private void FormTTCA03_Deactivate(object sender, EventArgs e) {
            // Reverting on deactivation means only the active child's items appear in the parent's
            // strips.
            ToolStripManager.RevertMerge(((NewFormMain)MdiParent).MainToolStrip);
            ToolStripManager.RevertMerge(((NewFormMain)MdiParent).MainStatusStrip);
        }

        /// <summary>
        /// Shows the wait cursor. Enabling the status label raises
        /// toolStripStatusLabel3_EnabledChanged, which starts the thread that later restores the
        /// arrow cursor. SaveProject then runs on the UI thread.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            MdiParent.Cursor = Cursors.WaitCursor;
            toolStripStatusLabel3.Enabled = true;
            SaveProject();
        }

        /// <summary>
        /// Nothing is saved if the dialog is cancelled.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {
            saveDeviceFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(Project.ProjectName);
            if (saveDeviceFileDialog.ShowDialog(this) == DialogResult.OK) {
                this.Cursor = Cursors.WaitCursor;
                MdiParent.Cursor = Cursors.WaitCursor;
                toolStripStatusLabel3.Enabled = true;
                Project.ProjectName = saveDeviceFileDialog.FileName;
                Project.Save();
                Saved();
                // The title is rebuilt because the project may now have a new file name.
                this.Text = defaultFormName + " " + Device.Name + " - " + Project.ProjectName;
            }
        }

        private void loadToProgrammertoolStripMenuItem_Click(object sender, EventArgs e) {
            LoadToProgrammer();
        }

        /// <summary>
        /// Each change to Enabled true starts a new thread running wygas.
        /// </summary>
        private void toolStripStatusLabel3_EnabledChanged(object sender, EventArgs e)
        {
            if (toolStripStatusLabel3.Enabled == true)
            {
                System.Threading.Thread watek = new System.Threading.Thread(wygas); //  przygotuj wątek
                watek.Start(); // uruchom wątek
            }
        }

        /// <summary>
        /// Runs on the worker thread, where InvokeRequired is true, so the reset is queued with
        /// BeginInvoke. The queued delegate runs only when the UI thread returns to its message
        /// loop, so a long save on the UI thread keeps the wait cursor until the save ends. The
        /// else branch covers a call made on the UI thread.
        /// </summary>
        void wygas()
        {
            System.Threading.Thread.Sleep(100);
            if (statusStrip1.InvokeRequired == true) // mozesz uzyc InvokeRequired -> jest w klase Control
            {
                Action action = delegate()
                {
                    toolStripStatusLabel3.Enabled = false;
                    this.Cursor = Cursors.Arrow;
                    MdiParent.Cursor = Cursors.Arrow; // wątek zewnętrzny
                };
                this.BeginInvoke(action);
            }
            else
            {
                toolStripStatusLabel3.Enabled = false;
                this.Cursor = Cursors.Arrow;
                MdiParent.Cursor = Cursors.Arrow;
            }
        }
    }
}
