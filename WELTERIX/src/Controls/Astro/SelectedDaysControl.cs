/*
 * Shows a SelectedDays flag set as seven check boxes, and raises ValueChanged only when a box is
 * ticked by hand, not when SelectedDays is assigned.
 */
using System;
using System.Windows.Forms;
using WELTERIX.Devices;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Seven check boxes, one a day of the week.
	/// </summary>
	public class SelectedDaysControl : UserControl
	{
		private static readonly string[] dayNames = { "Pn", "Wt", "Śr", "Cz", "Pt", "So", "N" };
		private CheckBox[] days = new CheckBox[7];
		private bool showing;

		public event EventHandler ValueChanged;

		public SelectedDaysControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			for (int i = 0; i < 7; i++)
			{
				this.days[i] = new CheckBox();
				this.days[i].Location = new System.Drawing.Point(3 + i * 45, 3);
				this.days[i].Name = "checkBoxDay" + (i + 1);
				this.days[i].Size = new System.Drawing.Size(42, 20);
				this.days[i].Text = dayNames[i];
				this.days[i].CheckedChanged += new EventHandler(this.day_CheckedChanged);
				this.Controls.Add(this.days[i]);
			}
			this.Name = "SelectedDaysControl";
			this.Size = new System.Drawing.Size(320, 26);
			this.ResumeLayout(false);
		}

		#endregion

		public SelectedDays SelectedDays
		{
			get
			{
				SelectedDays value = SelectedDays.None;
				for (int i = 0; i < 7; i++)
					if (days[i].Checked)
						value |= (SelectedDays)(0x80 >> i);
				return value;
			}
			set
			{
				showing = true;
				for (int i = 0; i < 7; i++)
					days[i].Checked = (value & (SelectedDays)(0x80 >> i)) != 0;
				showing = false;
			}
		}

		private void day_CheckedChanged(object sender, EventArgs e)
		{
			if (!showing && ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
	}
}
