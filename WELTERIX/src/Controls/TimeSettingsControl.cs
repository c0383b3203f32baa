/*
 * Edits a TimeSettings object's summer-time switch and shows its change dates for a year picked
 * from 2000 to 2099. The check box writes Enabled. The label is rebuilt from these control events
 * and from assigning TimeSettings, but not when the object is changed elsewhere.
 */
using System;
using System.Windows.Forms;

namespace WELTERIX.Controls
{
	/// <summary>
	/// Editor of a device's time settings: whether it changes to summer time, and the dates of the
	/// changes in a chosen year.
	/// </summary>
	public class TimeSettingsControl : UserControl
	{
		private TimeSettings timeSettings;
		private CheckBox checkBoxEnabled;
		private NumericUpDown numericUpDownYear;
		private Label labelYear;
		private Label labelChanges;

		public TimeSettingsControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.checkBoxEnabled = new CheckBox();
			this.labelYear = new Label();
			this.numericUpDownYear = new NumericUpDown();
			this.labelChanges = new Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).BeginInit();
			this.SuspendLayout();
			this.checkBoxEnabled.AutoSize = true;
			this.checkBoxEnabled.Location = new System.Drawing.Point(10, 10);
			this.checkBoxEnabled.Name = "checkBoxEnabled";
			this.checkBoxEnabled.Text = "Automatyczna zmiana czasu letniego i zimowego";
			this.checkBoxEnabled.CheckedChanged += new EventHandler(this.checkBoxEnabled_CheckedChanged);
			this.labelYear.AutoSize = true;
			this.labelYear.Location = new System.Drawing.Point(10, 44);
			this.labelYear.Text = "Rok";
			this.numericUpDownYear.Location = new System.Drawing.Point(60, 40);
			this.numericUpDownYear.Minimum = 2000;
			this.numericUpDownYear.Maximum = 2099;
			this.numericUpDownYear.Name = "numericUpDownYear";
			this.numericUpDownYear.Value = DateTime.Today.Year;
			this.numericUpDownYear.ValueChanged += new EventHandler(this.numericUpDownYear_ValueChanged);
			this.labelChanges.Location = new System.Drawing.Point(10, 74);
			this.labelChanges.Name = "labelChanges";
			this.labelChanges.Size = new System.Drawing.Size(500, 60);
			this.Controls.Add(this.checkBoxEnabled);
			this.Controls.Add(this.labelYear);
			this.Controls.Add(this.numericUpDownYear);
			this.Controls.Add(this.labelChanges);
			this.Name = "TimeSettingsControl";
			this.Size = new System.Drawing.Size(520, 140);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public TimeSettings TimeSettings
		{
			get { return timeSettings; }
			set
			{
				timeSettings = value;
				// Setting Checked raises CheckedChanged when the value differs, which writes the
				// same Enabled value back; null leaves the box unchecked.
				checkBoxEnabled.Checked = value != null && value.Enabled;
				ShowChanges();
			}
		}

		private void ShowChanges()
		{
			int year = (int)numericUpDownYear.Value;
			if (timeSettings == null || !timeSettings.Enabled)
				labelChanges.Text = "Brak zmian czasu.";
			else
				labelChanges.Text = "Z → L - zmiana czasu z zimowego na letni: " + timeSettings.GetBegin(year).ToString("d MMMM yyyy HH:mm") +
					"\nL → Z - zmiana czasu z letniego na zimowy: " + timeSettings.GetEnd(year).ToString("d MMMM yyyy HH:mm");
		}

		private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (timeSettings != null)
				timeSettings.Enabled = checkBoxEnabled.Checked;
			ShowChanges();
		}

		private void numericUpDownYear_ValueChanged(object sender, EventArgs e)
		{
			ShowChanges();
		}
	}
}
