/*
 * Two-way binds a Localization's zone column and row to two number boxes. Assigning Localization
 * moves the Changed subscription to the new object and fills the boxes. An edit in either box
 * writes both values back. The shared showing flag stops each direction from echoing into the
 * other.
 */
using System;
using System.Windows.Forms;
using WELTERIX.Devices.Astro;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Editor of the device's zone: the column and row of the grid over its area.
	/// </summary>
	public class LocalizationControl : UserControl
	{
		private Localization localization;
		private bool showing;
		private Label labelLongitude;
		private Label labelLatitude;
		private NumericUpDown numericUpDownLongitude;
		private NumericUpDown numericUpDownLatitude;

		public LocalizationControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelLongitude = new Label();
			this.numericUpDownLongitude = new NumericUpDown();
			this.labelLatitude = new Label();
			this.numericUpDownLatitude = new NumericUpDown();
			this.SuspendLayout();
			this.labelLongitude.AutoSize = true;
			this.labelLongitude.Location = new System.Drawing.Point(3, 7);
			this.labelLongitude.Text = "Strefa długości";
			this.numericUpDownLongitude.Location = new System.Drawing.Point(110, 3);
			this.numericUpDownLongitude.Name = "numericUpDownLongitude";
			this.numericUpDownLongitude.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownLongitude.ValueChanged += new EventHandler(this.value_Changed);
			this.labelLatitude.AutoSize = true;
			this.labelLatitude.Location = new System.Drawing.Point(3, 35);
			this.labelLatitude.Text = "Strefa szerokości";
			this.numericUpDownLatitude.Location = new System.Drawing.Point(110, 31);
			this.numericUpDownLatitude.Name = "numericUpDownLatitude";
			this.numericUpDownLatitude.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownLatitude.ValueChanged += new EventHandler(this.value_Changed);
			this.Controls.AddRange(new Control[] { this.labelLongitude, this.numericUpDownLongitude, this.labelLatitude, this.numericUpDownLatitude });
			this.Name = "LocalizationControl";
			this.Size = new System.Drawing.Size(170, 58);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public Localization Localization
		{
			get { return localization; }
			set
			{
				if (localization != null)
					localization.Changed -= localization_Changed;
				localization = value;
				if (localization != null)
					localization.Changed += localization_Changed;
				ShowValue();
			}
		}

		private void ShowValue()
		{
			if (localization == null)
				return;
			showing = true;
			// Maximum is set before Value because NumericUpDown rejects a value above its maximum;
			// with 8 columns the box allows 0 to 7.
			numericUpDownLongitude.Maximum = localization.Longitudes - 1;
			numericUpDownLatitude.Maximum = localization.Latitudes - 1;
			numericUpDownLongitude.Value = localization.Longitude;
			numericUpDownLatitude.Value = localization.Latitude;
			showing = false;
		}

		private void localization_Changed(object sender, EventArgs e)
		{
			if (!showing)
				ShowValue();
		}

		private void value_Changed(object sender, EventArgs e)
		{
			if (showing || localization == null)
				return;
			showing = true;
			// Both values are written even when only one box changed.
			localization.Longitude = (int)numericUpDownLongitude.Value;
			localization.Latitude = (int)numericUpDownLatitude.Value;
			showing = false;
		}
	}
}
