/*
 * Edits a tariff switch project through a tree whose nodes carry their page in Tag: managed panels
 * for the fixed pages, and the command set itself for each set node. treeView1_BeforeSelect routes
 * a selection to a panel and records selectedSet and selectedSetNode, which the command handlers
 * then edit. Every add or remove changes the device's collections first and then rebuilds the
 * matching list box from them, so a list index always equals the collection index.
 * maximumNumberOfCommandSets decides between one weekly set and dated seasonal sets, and
 * buttonCopyProgram_Click rebuilds all sets from a Tariff's seasons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.WELTERIXDevicesForms.SharedDialogs;
using PDF;

namespace ElraRen.Forms
{
	/// <summary>
	/// Base editor of the tariff switches: the device, its holiday commands, its command sets (one
	/// weekly set, or seasonal sets), its holiday list and time settings, and copying a program
	/// from a tariff.
	/// </summary>
	public partial class FormWELTERIXTariff : FormProjectEditor
	{
		/// <summary>
		/// How many command sets the device may hold.
		/// </summary>
		protected int maximumNumberOfCommandSets = 12;

		/// <summary>
		/// Texts of the channel actions, in the order of RelayAction: Off, On, NoAction.
		/// </summary>
		private static readonly string[] actionNames = { "Wyłącz", "Załącz", "Brak akcji" };

		/// <summary>
		/// The command set shown in managedPanel3, and its tree node.
		/// </summary>
		private WELTERIXTariff.CommonCommandSet selectedSet;
		private TreeNode selectedSetNode;

		/// <summary>
		/// True while the set's dates are put into the pickers, so they are not written back.
		/// </summary>
		private bool showingSet;

		public FormWELTERIXTariff(Project project, TabControl tabControl)
			: base(project, tabControl)
		{
			InitializeComponent();
			// The command sets node (Nodes[1]) gets no Tag, so selecting it is forwarded to its
			// first set in treeView1_BeforeSelect.
			treeView1.Nodes[0].Tag = managedPanel1;
			treeView1.Nodes[0].Nodes[0].Tag = managedPanel2;
			treeView1.Nodes[0].Nodes[2].Tag = managedPanelHolidayCollection;
			treeView1.Nodes[0].Nodes[3].Tag = managedPanelTimeSettings;
			foreach (ComboBox combo in new ComboBox[] { comboBoxHolidayCH1, comboBoxHolidayCH2, comboBoxCommandCH1, comboBoxCommandCH2 })
			{
				combo.Items.AddRange(actionNames);
				// The combo items follow RelayAction order, so the cast index selects the
				// no-action entry.
				combo.SelectedIndex = (int)RelayAction.NoAction;
			}
			// On a one-channel device the second combos stay disabled, and SelectedStates ignores
			// them.
			comboBoxHolidayCH2.Enabled = comboBoxCommandCH2.Enabled = project.Device.NumberOfChannels == 2;
			holidayCollectionControl1.Holidays = project.Device.HolidayCollection;
			timeSettingsControl1.TimeSettings = project.Device.TimeSettings;
			labelDevice.Text = project.Device.Name + "\n" + project.Device.Description;
		}

		#region Properties

		protected WELTERIXTariff Device
		{
			get { return (WELTERIXTariff)Project.Device; }
		}

		private WELTERIXTariff.HolidayCommandCollection HolidayCommands
		{
			// Every holiday command edit goes to the first entry of Device.HolidayCommands.
			get { return Device.HolidayCommands[0].HolidayCommandCollection; }
		}


		#endregion

		#region Methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// A weekly switch always has its one set, for the whole year.
			if (maximumNumberOfCommandSets == 1 && Device.CommonCommands.Count == 0)
			{
				((WELTERIX.Interfaces.ISupportValueModyfication)Device).BeginModyfication();
				Device.CommonCommands.Add(new WELTERIXTariff.CommonCommandSet());
				((WELTERIX.Interfaces.ISupportValueModyfication)Device).EndModyfication(false);
			}
			ShowCommandSets();
			ShowHolidayCommands();
			UpdateTitle();
			// Fills both memory labels once at load from the current counts, through the same
			// handler the device event would use.
			device_MemoryUsageChanged(Device, new WELTERIXTariff.MemoryUsageChangedEventArgs(Device.NumberOfCommands, Device.MaximumNumberOfCommands));
		}

		/// <summary>
		/// Shows the number of commands and the share of the memory they take.
		/// </summary>
		protected void device_MemoryUsageChanged(object sender, WELTERIXTariff.MemoryUsageChangedEventArgs e)
		{
			// The "0%" format scales the fraction by 100, e.g. 0.25 shows as "25%".
			toolStripStatusLabelMemory.Text = labelMemory.Text = "Pamięć: " + e.NumberOfCommands + " rozkazów (" + e.PercentageUsage.ToString("0%") + ")";
		}

		private static string ChannelText(WELTERIXTariff.ChannelStateCollection states, int channels)
		{
			// Indexes actionNames by the enum value. For example, states {On, NoAction} with one
			// channel give "K1: Załącz".
			string text = "K1: " + actionNames[(int)states[0]];
			if (channels == 2)
				text += ", K2: " + actionNames[(int)states[1]];
			return text;
		}

		/// <summary>
		/// Commands built by the editor always have two channel states.
		/// </summary>
		private WELTERIXTariff.ChannelStateCollection SelectedStates(ComboBox ch1, ComboBox ch2)
		{
			WELTERIXTariff.ChannelStateCollection states = new WELTERIXTariff.ChannelStateCollection();
			states.Add((RelayAction)ch1.SelectedIndex);
			// A second state is always added, so the collection holds two entries even on a
			// one-channel device.
			states.Add(Device.NumberOfChannels == 2 ? (RelayAction)ch2.SelectedIndex : RelayAction.NoAction);
			return states;
		}

		private void ShowHolidayCommands()
		{
			listBoxHolidayCommands.Items.Clear();
			foreach (WELTERIXTariff.HolidayCommand command in HolidayCommands)
				listBoxHolidayCommands.Items.Add(command.Time.ToString(@"hh\:mm") + "  " + ChannelText(command.States, Device.NumberOfChannels));
		}

		/// <summary>
		/// One tree node a command set, under the node of the sets.
		/// </summary>
		private void ShowCommandSets()
		{
			TreeNode setsNode = treeView1.Nodes[0].Nodes[1];
			setsNode.Nodes.Clear();
			for (int i = 0; i < Device.CommonCommands.Count; i++)
			{
				WELTERIXTariff.CommonCommandSet set = Device.CommonCommands[i];
				// Weekly mode shows a single "Tydzień" node. Otherwise the text is numbered from
				// 1, e.g. the second set reads "Sezon 2: " plus its duration.
				TreeNode node = new TreeNode((maximumNumberOfCommandSets == 1 ? "Tydzień" : "Sezon " + (i + 1) + ": " + set.Duration.ToString()), 2, 2);
				// The Tag is what treeView1_BeforeSelect uses to tell set nodes from panel nodes.
				node.Tag = set;
				setsNode.Nodes.Add(node);
			}
			setsNode.Expand();
		}

		private void ShowCommands()
		{
			WELTERIXTariff.CommonCommandSet set = selectedSet;
			listBoxCommands.Items.Clear();
			if (set == null)
				return;
			// Each assignment below raises ValueChanged. Without this flag the handler would write
			// back a begin date paired with the old end date.
			showingSet = true;
			// Only month and day matter. The fixed year 2000 is a leap year, so 29 February fits.
			dateTimePickerSetBegin.Value = new DateTime(2000, set.Duration.Begin.Month, set.Duration.Begin.Day);
			dateTimePickerSetEnd.Value = new DateTime(2000, set.Duration.End.Month, set.Duration.End.Day);
			showingSet = false;
			// Weekly mode keeps its set for the whole year, so the dates are read-only there.
			dateTimePickerSetBegin.Enabled = dateTimePickerSetEnd.Enabled = maximumNumberOfCommandSets > 1;
			foreach (WELTERIXTariff.CommonCommand command in set.CommonCommandCollection)
			{
				string days = string.Empty;
				for (int d = 0; d < 7; d++)
					if ((command.Days & DayFlag(d)) != 0)
						days += checkedListBoxDays.Items[d].ToString().Substring(0, 2) + " ";
				listBoxCommands.Items.Add(command.Time.ToString(@"hh\:mm") + "  " + days + " " + ChannelText(command.States, Device.NumberOfChannels));
			}
		}

		/// <summary>
		/// SelectedDays flag of a day counted from Monday.
		/// </summary>
		private static SelectedDays DayFlag(int day)
		{
			// Monday (0) maps to 0x80 and Sunday (6) maps to 0x02.
			return (SelectedDays)(0x80 >> day);
		}

		private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// "as" yields null for panel nodes, so selectedSet is non-null only for set nodes,
			// while selectedSetNode follows every node.
			selectedSet = e.Node.Tag as WELTERIXTariff.CommonCommandSet;
			selectedSetNode = e.Node;
			if (selectedSet != null)
			{
				panelManagerDevice.SelectedPanel = managedPanel3;
				ShowCommands();
			}
			else if (e.Node.Tag == null && e.Node.Nodes.Count > 0)
			{
				e.Cancel = true;
				// Setting the selection re-enters this handler for the first child, which is
				// normally a set node.
				treeView1.SelectedNode = e.Node.Nodes[0];
			}
			else
				panelManagerDevice.SelectedPanel = (Controls.ManagedPanel)e.Node.Tag;
		}

		private void buttonHolidayAdd_Click(object sender, EventArgs e)
		{
			// The picker's date and seconds are dropped, and only hour and minute are kept.
			TimeSpan time = new TimeSpan(dateTimePickerHolidayTime.Value.Hour, dateTimePickerHolidayTime.Value.Minute, 0);
			HolidayCommands.Add(new WELTERIXTariff.HolidayCommand(time, SelectedStates(comboBoxHolidayCH1, comboBoxHolidayCH2)));
			// Sorting before the redraw keeps the list in collection order, which the remove
			// handler relies on.
			HolidayCommands.Sort();
			ShowHolidayCommands();
		}

		private void buttonHolidayRemove_Click(object sender, EventArgs e)
		{
			if (listBoxHolidayCommands.SelectedIndex < 0)
				return;
			// Removes by position, relying on the list mirroring the collection.
			HolidayCommands.Remove(HolidayCommands[listBoxHolidayCommands.SelectedIndex]);
			ShowHolidayCommands();
		}

		private void buttonCommandAdd_Click(object sender, EventArgs e)
		{
			WELTERIXTariff.CommonCommandSet set = selectedSet;
			if (set == null)
				return;
			SelectedDays days = 0;
			// With no day checked the command is stored with days equal to 0.
			foreach (int d in checkedListBoxDays.CheckedIndices)
				days |= DayFlag(d);
			TimeSpan time = new TimeSpan(dateTimePickerCommandTime.Value.Hour, dateTimePickerCommandTime.Value.Minute, 0);
			set.CommonCommandCollection.Add(new WELTERIXTariff.CommonCommand(time, days, SelectedStates(comboBoxCommandCH1, comboBoxCommandCH2)));
			set.Sort();
			ShowCommands();
		}

		private void buttonCommandRemove_Click(object sender, EventArgs e)
		{
			WELTERIXTariff.CommonCommandSet set = selectedSet;
			if (set == null || listBoxCommands.SelectedIndex < 0)
				return;
			set.CommonCommandCollection.Remove(set.CommonCommandCollection[listBoxCommands.SelectedIndex]);
			ShowCommands();
		}

		private void dateTimePickerSet_ValueChanged(object sender, EventArgs e)
		{
			WELTERIXTariff.CommonCommandSet set = selectedSet;
			// Nothing is written while ShowCommands fills the pickers, or in weekly mode where the
			// pickers are disabled.
			if (set == null || showingSet || !dateTimePickerSetBegin.Enabled)
				return;
			// Both dates are rewritten whichever picker changed, each with the year fixed at 2000.
			set.Duration.Begin = new DateTime(2000, dateTimePickerSetBegin.Value.Month, dateTimePickerSetBegin.Value.Day);
			set.Duration.End = new DateTime(2000, dateTimePickerSetEnd.Value.Month, dateTimePickerSetEnd.Value.Day);
			// Rebuilds the node text in the same format as ShowCommandSets, numbering from the
			// node's position.
			selectedSetNode.Text = "Sezon " + (selectedSetNode.Index + 1) + ": " + set.Duration.ToString();
		}

		private void addCommandSetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// New sets are refused once the count reaches the limit, 12 by default.
			if (Device.CommonCommands.Count >= maximumNumberOfCommandSets)
			{
				MessageBox.Show("Urządzenie może mieć najwyżej " + maximumNumberOfCommandSets + " zestawów rozkazów.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Device.CommonCommands.Add(new WELTERIXTariff.CommonCommandSet());
			ShowCommandSets();
			TreeNode setsNode = treeView1.Nodes[0].Nodes[1];
			// Selecting the new last node runs treeView1_BeforeSelect, which opens it in
			// managedPanel3.
			treeView1.SelectedNode = setsNode.Nodes[setsNode.Nodes.Count - 1];
		}

		private void removeCommandSetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			WELTERIXTariff.CommonCommandSet set = selectedSet;
			// In weekly mode the single set cannot be removed.
			if (set == null || maximumNumberOfCommandSets == 1)
				return;
			Device.CommonCommands.Remove(set);
			ShowCommandSets();
			// Selecting the device node runs treeView1_BeforeSelect, which clears selectedSet
			// because that node's Tag is a panel.
			treeView1.SelectedNode = treeView1.Nodes[0];
		}

		/// <summary>
		/// Replaces the command sets with commands that switch channel 1 on at the begin and off at
		/// the end of each window of the chosen tariff: one set for each date span of its seasons,
		/// or the one weekly set. A whole-day window switches on only.
		/// </summary>
		private void buttonCopyProgram_Click(object sender, EventArgs e)
		{
			Tariff tariff = comboBox7.SelectedItem as Tariff;
			if (tariff == null)
				return;
			((WELTERIX.Interfaces.ISupportValueModyfication)Device).BeginModyfication();
			// Existing sets are discarded, and the clearing and rebuilding happen inside one
			// Begin/EndModyfication pair.
			Device.CommonCommands.Clear();
			Dictionary<string, WELTERIXTariff.CommonCommandSet> sets = new Dictionary<string, WELTERIXTariff.CommonCommandSet>();
			foreach (Season season in tariff.Seasons)
			{
				// Seasons are grouped by date span, e.g. 1 April to 30 September gives the key
				// "04010930". In weekly mode the empty key merges all seasons into one set.
				string span = maximumNumberOfCommandSets == 1 ? string.Empty : season.DateBegin.ToString("MMdd") + season.DateEnd.ToString("MMdd");
				WELTERIXTariff.CommonCommandSet set;
				if (!sets.TryGetValue(span, out set))
				{
					// Only the empty weekly key creates a set without a duration.
					set = span.Length == 0 ? new WELTERIXTariff.CommonCommandSet() : new WELTERIXTariff.CommonCommandSet(season.Duration);
					sets.Add(span, set);
					Device.CommonCommands.Add(set);
				}
				SelectedDays days = 0;
				for (int d = 0; d < 7; d++)
					if ((season.Days & (Days)(1 << d)) != 0)
						days |= DayFlag(d);
				set.CommonCommandCollection.Add(new WELTERIXTariff.CommonCommand(season.TimeBegin, days, ChannelOne(RelayAction.On)));
				// When begin and end are equal, only the switch-on command is added.
				if (season.TimeEnd != season.TimeBegin)
					set.CommonCommandCollection.Add(new WELTERIXTariff.CommonCommand(season.TimeEnd, days, ChannelOne(RelayAction.Off)));
				set.Sort();
			}
			((WELTERIX.Interfaces.ISupportValueModyfication)Device).EndModyfication(true);
			ShowCommandSets();
			// Selecting the sets node moves the selection to its first set, if any.
			treeView1.SelectedNode = treeView1.Nodes[0].Nodes[1];
		}

		private static WELTERIXTariff.ChannelStateCollection ChannelOne(RelayAction action)
		{
			WELTERIXTariff.ChannelStateCollection states = new WELTERIXTariff.ChannelStateCollection();
			states.Add(action);
			// Channel 2 is left unchanged by copied commands.
			states.Add(RelayAction.NoAction);
			return states;
		}

		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			SaveProject();
		}

		private void toolStripButtonSaveAs_Click(object sender, EventArgs e)
		{
			SaveProjectAs();
		}

		private void loadToProgrammerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadToProgrammer();
		}

		/// <summary>
		/// The PDF report of a saved project, with the switching times of a span of days when chosen.
		/// </summary>
		private void toolStripButtonPdf_Click(object sender, EventArgs e)
		{
			// If the project is unsaved or modified, the user is asked to save. A "No" answer or a
			// failed SaveProject ends the report.
			if ((Project.IsModyfied || !Project.IsSaved) &&
				(MessageBox.Show("Raport PDF może być utworzony tylko pod warunkiem zapisania projektu. Zapisać?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes || !SaveProject()))
				return;
			using (FormSavePDFRaportAstro options = new FormSavePDFRaportAstro(false))
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.Filter = "Adobe PDF Files|*.pdf";
				sfd.Title = "Tworzenie raportu PDF";
				// The options dialog comes first. The file dialog opens only if it returns OK, and
				// the report is written only if both return OK.
				if (options.ShowDialog(this) == DialogResult.OK && sfd.ShowDialog(this) == DialogResult.OK)
					new RaportPDF(System.IO.Path.GetTempPath()).CreatePDF(Project, Device, Device.NumberOfChannels == 2 ? ChannelCount.Two : ChannelCount.One, sfd.FileName,
						options.AddSwitchInformations, options.AddSwitchInformationsFrom, options.AddSwitchInformationsTo, options.OpenFileAfterCreate);
			}
		}

		#endregion
	}
}
