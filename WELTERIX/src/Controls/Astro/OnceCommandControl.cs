/*
 * Two-way binds a channel's OnceCommand to a check box, a date-and-time picker, a duration picker
 * and an on/off list. Assigning Command swaps the Changed subscription and fills the controls. Any
 * edit writes every field back. The showing flag stops the two directions from echoing.
 */
using System;
using System.Windows.Forms;
using WELTERIX.Devices.AstroA02;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Editor of a channel's one-time command: whether it is enabled, when it begins, how long it
	/// lasts and whether it switches the channel on or off.
	/// </summary>
	public class OnceCommandControl : UserControl
	{
		private OnceCommand command;
		private bool showing;
		private CheckBox checkBoxEnabled;
		private Label labelDate;
		private DateTimePicker dateTimePickerDate;
		private Label labelPeriod;
		private DateTimePicker dateTimePickerPeriod;
		private Label labelState;
		private ComboBox comboBoxState;

		public OnceCommandControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.checkBoxEnabled = new CheckBox();
			this.labelDate = new Label();
			this.dateTimePickerDate = new DateTimePicker();
			this.labelPeriod = new Label();
			this.dateTimePickerPeriod = new DateTimePicker();
			this.labelState = new Label();
			this.comboBoxState = new ComboBox();
			this.SuspendLayout();
			this.checkBoxEnabled.AutoSize = true;
			this.checkBoxEnabled.Location = new System.Drawing.Point(3, 5);
			this.checkBoxEnabled.Name = "checkBoxEnabled";
			this.checkBoxEnabled.Text = "Rozkaz jednorazowy aktywny";
			this.checkBoxEnabled.CheckedChanged += new EventHandler(this.value_Changed);
			this.labelDate.AutoSize = true;
			this.labelDate.Location = new System.Drawing.Point(3, 37);
			this.labelDate.Text = "Początek";
			this.dateTimePickerDate.CustomFormat = "d MMMM yyyy HH:mm";
			this.dateTimePickerDate.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerDate.Location = new System.Drawing.Point(100, 33);
			this.dateTimePickerDate.Name = "dateTimePickerDate";
			this.dateTimePickerDate.Size = new System.Drawing.Size(180, 20);
			this.dateTimePickerDate.ValueChanged += new EventHandler(this.value_Changed);
			this.labelPeriod.AutoSize = true;
			this.labelPeriod.Location = new System.Drawing.Point(3, 67);
			this.labelPeriod.Text = "Czas trwania";
			this.dateTimePickerPeriod.CustomFormat = "HH:mm";
			this.dateTimePickerPeriod.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerPeriod.Location = new System.Drawing.Point(100, 63);
			this.dateTimePickerPeriod.Name = "dateTimePickerPeriod";
			this.dateTimePickerPeriod.ShowUpDown = true;
			this.dateTimePickerPeriod.Size = new System.Drawing.Size(70, 20);
			this.dateTimePickerPeriod.ValueChanged += new EventHandler(this.value_Changed);
			this.labelState.AutoSize = true;
			this.labelState.Location = new System.Drawing.Point(3, 97);
			this.labelState.Text = "Kanał";
			this.comboBoxState.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxState.Items.AddRange(new object[] { "Wyłączony (styki rozwarte)", "Załączony (styki zwarte)" });
			this.comboBoxState.Location = new System.Drawing.Point(100, 93);
			this.comboBoxState.Name = "comboBoxState";
			this.comboBoxState.Size = new System.Drawing.Size(180, 21);
			this.comboBoxState.SelectedIndexChanged += new EventHandler(this.value_Changed);
			this.Controls.AddRange(new Control[] { this.checkBoxEnabled, this.labelDate, this.dateTimePickerDate, this.labelPeriod, this.dateTimePickerPeriod, this.labelState, this.comboBoxState });
			this.Name = "OnceCommandControl";
			this.Size = new System.Drawing.Size(300, 120);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public OnceCommand Command
		{
			get { return command; }
			set
			{
				if (command != null)
					command.Changed -= command_Changed;
				command = value;
				if (command != null)
					command.Changed += command_Changed;
				ShowValue();
			}
		}

		private void ShowValue()
		{
			if (command == null)
				return;
			showing = true;
			checkBoxEnabled.Checked = command.Enabled;
			dateTimePickerDate.Value = command.Date;
			dateTimePickerPeriod.Value = DateTime.Today + command.Period;
			// The list items are indexed by the numeric RelayState value, so their order must
			// match that enum both in this cast and in the cast back.
			comboBoxState.SelectedIndex = (int)command.ChannelState;
			showing = false;
		}

		private void command_Changed(object sender, EventArgs e)
		{
			if (!showing)
				ShowValue();
		}

		private void value_Changed(object sender, EventArgs e)
		{
			if (showing || command == null)
				return;
			showing = true;
			DateTime date = dateTimePickerDate.Value;
			// Seconds are cut off, so a start of 14:05:37 is stored as 14:05:00.
			command.Date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
			// The duration comes from a time-of-day picker, so it can only range from 0:00 to
			// 23:59.
			command.Period = new TimeSpan(dateTimePickerPeriod.Value.Hour, dateTimePickerPeriod.Value.Minute, 0);
			command.ChannelState = (RelayState)comboBoxState.SelectedIndex;
			command.Enabled = checkBoxEnabled.Checked;
			showing = false;
		}
	}
}
