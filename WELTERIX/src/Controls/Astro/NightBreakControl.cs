/*
 * Two-way binds a NightBreak to a check box and two hour-and-minute pickers. Assigning NightBreak
 * swaps the Changed subscription and fills the controls. Any control edit writes all three values
 * back. The showing flag keeps model updates and control events from feeding each other.
 */
using System;
using System.Windows.Forms;
using WELTERIX.Devices.Astro;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Editor of a night break: whether it is active, and its begin and end.
	/// </summary>
	public class NightBreakControl : UserControl
	{
		private NightBreak nightBreak;
		private bool showing;
		private CheckBox checkBoxActive;
		private DateTimePicker dateTimePickerBegin;
		private DateTimePicker dateTimePickerEnd;
		private Label labelBegin;
		private Label labelEnd;

		public NightBreakControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.checkBoxActive = new CheckBox();
			this.labelBegin = new Label();
			this.dateTimePickerBegin = new DateTimePicker();
			this.labelEnd = new Label();
			this.dateTimePickerEnd = new DateTimePicker();
			this.SuspendLayout();
			this.checkBoxActive.AutoSize = true;
			this.checkBoxActive.Location = new System.Drawing.Point(3, 5);
			this.checkBoxActive.Name = "checkBoxActive";
			this.checkBoxActive.Text = "Przerwa nocna aktywna";
			this.checkBoxActive.CheckedChanged += new EventHandler(this.value_Changed);
			this.labelBegin.AutoSize = true;
			this.labelBegin.Location = new System.Drawing.Point(3, 35);
			this.labelBegin.Text = "Początek";
			this.dateTimePickerBegin.CustomFormat = "HH:mm";
			this.dateTimePickerBegin.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerBegin.Location = new System.Drawing.Point(70, 31);
			this.dateTimePickerBegin.Name = "dateTimePickerBegin";
			this.dateTimePickerBegin.ShowUpDown = true;
			this.dateTimePickerBegin.Size = new System.Drawing.Size(70, 20);
			this.dateTimePickerBegin.ValueChanged += new EventHandler(this.value_Changed);
			this.labelEnd.AutoSize = true;
			this.labelEnd.Location = new System.Drawing.Point(160, 35);
			this.labelEnd.Text = "Koniec";
			this.dateTimePickerEnd.CustomFormat = "HH:mm";
			this.dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerEnd.Location = new System.Drawing.Point(215, 31);
			this.dateTimePickerEnd.Name = "dateTimePickerEnd";
			this.dateTimePickerEnd.ShowUpDown = true;
			this.dateTimePickerEnd.Size = new System.Drawing.Size(70, 20);
			this.dateTimePickerEnd.ValueChanged += new EventHandler(this.value_Changed);
			this.Controls.AddRange(new Control[] { this.checkBoxActive, this.labelBegin, this.dateTimePickerBegin, this.labelEnd, this.dateTimePickerEnd });
			this.Name = "NightBreakControl";
			this.Size = new System.Drawing.Size(300, 58);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public NightBreak NightBreak
		{
			get { return nightBreak; }
			set
			{
				if (nightBreak != null)
					nightBreak.Changed -= nightBreak_Changed;
				nightBreak = value;
				if (nightBreak != null)
					nightBreak.Changed += nightBreak_Changed;
				ShowValue();
			}
		}

		private void ShowValue()
		{
			if (nightBreak == null)
				return;
			showing = true;
			checkBoxActive.Checked = nightBreak.Active;
			// The pickers hold a full DateTime, so the TimeSpan is added to today's date and only
			// hours and minutes are shown.
			dateTimePickerBegin.Value = DateTime.Today + nightBreak.Begin;
			dateTimePickerEnd.Value = DateTime.Today + nightBreak.End;
			dateTimePickerBegin.Enabled = dateTimePickerEnd.Enabled = nightBreak.Active;
			showing = false;
		}

		private void nightBreak_Changed(object sender, EventArgs e)
		{
			if (!showing)
				ShowValue();
		}

		private void value_Changed(object sender, EventArgs e)
		{
			if (showing || nightBreak == null)
				return;
			showing = true;
			// Seconds are dropped: a picker showing 22:30 gives a Begin of 22:30:00.
			nightBreak.Begin = new TimeSpan(dateTimePickerBegin.Value.Hour, dateTimePickerBegin.Value.Minute, 0);
			nightBreak.End = new TimeSpan(dateTimePickerEnd.Value.Hour, dateTimePickerEnd.Value.Minute, 0);
			nightBreak.Active = checkBoxActive.Checked;
			// The pickers follow the Active value the night break holds after the write, and are
			// greyed out when the break is off.
			dateTimePickerBegin.Enabled = dateTimePickerEnd.Enabled = nightBreak.Active;
			showing = false;
		}
	}
}
