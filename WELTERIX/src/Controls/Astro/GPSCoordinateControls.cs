/*
 * Keeps a coordinate as a signed count of seconds in totalSeconds, clamped by SetSeconds to the
 * subclass's minSeconds and maxSeconds. The three numeric fields show the absolute value split
 * into degrees, minutes and seconds, and the label shows the hemisphere taken from the sign.
 * Value, MinValue and MaxValue in the latitude and longitude subclasses convert between their
 * coordinate types and this count. Setting them goes through SetSeconds without raising
 * ValueChanged.
 */
using System;
using System.Windows.Forms;
using Geography;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Entry of a coordinate in degrees, minutes and seconds, kept between MinValue and MaxValue.
	/// ValueChanged is raised for the user's edits only: Partial while typing, Complete when a
	/// value is committed.
	/// </summary>
	public abstract class GPSCoordinateControl : UserControl
	{
		private NumericUpDown numericUpDownDegree;
		private NumericUpDown numericUpDownMinute;
		private NumericUpDown numericUpDownSecond;
		private Label labelHemisphere;
		private bool showing;
		protected int minSeconds;
		protected int maxSeconds;
		protected int totalSeconds;

		public event EventHandler<CoordinateChangedEventArgs> ValueChanged;

		protected GPSCoordinateControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.numericUpDownDegree = new NumericUpDown();
			this.numericUpDownMinute = new NumericUpDown();
			this.numericUpDownSecond = new NumericUpDown();
			this.labelHemisphere = new Label();
			this.SuspendLayout();
			NumericUpDown[] parts = { this.numericUpDownDegree, this.numericUpDownMinute, this.numericUpDownSecond };
			for (int i = 0; i < 3; i++)
			{
				parts[i].Location = new System.Drawing.Point(3 + i * 55, 3);
				parts[i].Maximum = i == 0 ? 180 : 59;
				parts[i].Size = new System.Drawing.Size(50, 20);
				parts[i].ValueChanged += new EventHandler(this.part_ValueChanged);
				parts[i].KeyUp += new KeyEventHandler(this.part_KeyUp);
			}
			this.numericUpDownDegree.Name = "numericUpDownDegree";
			this.numericUpDownMinute.Name = "numericUpDownMinute";
			this.numericUpDownSecond.Name = "numericUpDownSecond";
			this.labelHemisphere.Location = new System.Drawing.Point(170, 6);
			this.labelHemisphere.Size = new System.Drawing.Size(20, 20);
			this.Controls.AddRange(new Control[] { this.numericUpDownDegree, this.numericUpDownMinute, this.numericUpDownSecond, this.labelHemisphere });
			this.Size = new System.Drawing.Size(195, 26);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Letter of the hemisphere of a positive value.
		/// </summary>
		protected abstract string Hemisphere { get; }

		protected void SetSeconds(int seconds)
		{
			// Clamps first, so the fields and the hemisphere always show the stored, in-range
			// value.
			totalSeconds = Math.Max(minSeconds, Math.Min(maxSeconds, seconds));
			// While the fields are being filled, part_ValueChanged must not treat the changes as a
			// user edit and re-enter SetSeconds.
			showing = true;
			int abs = Math.Abs(totalSeconds);
			// For example, 3723 seconds shows as 1 degree, 2 minutes, 3 seconds.
			numericUpDownDegree.Value = abs / 3600;
			numericUpDownMinute.Value = abs / 60 % 60;
			numericUpDownSecond.Value = abs % 60;
			labelHemisphere.Text = Hemisphere;
			showing = false;
		}

		private void part_ValueChanged(object sender, EventArgs e)
		{
			if (showing)
				return;
			// Rebuilds the total from the three fields and clamps it. Handlers of the Complete
			// event therefore read the clamped Value.
			SetSeconds((int)numericUpDownDegree.Value * 3600 + (int)numericUpDownMinute.Value * 60 + (int)numericUpDownSecond.Value);
			OnValueChanged(CoordinateChangedEventArgs.ModyficationType.Complete);
		}

		private void part_KeyUp(object sender, KeyEventArgs e)
		{
			// Raised on each key release without reading the fields, so Value still holds whatever
			// was last passed to SetSeconds.
			if (!showing)
				OnValueChanged(CoordinateChangedEventArgs.ModyficationType.Partial);
		}

		private void OnValueChanged(CoordinateChangedEventArgs.ModyficationType type)
		{
			if (ValueChanged != null)
				ValueChanged(this, new CoordinateChangedEventArgs(type));
		}
	}

	/// <summary>
	/// Entry of a latitude.
	/// </summary>
	public class GPSLatitudeControl : GPSCoordinateControl
	{
		public GPSLatitudeControl()
		{
			// The default range is the full range of GPSLatitude. totalSeconds starts at zero
			// until Value is set.
			minSeconds = GPSLatitude.MinValue.TotalSeconds;
			maxSeconds = GPSLatitude.MaxValue.TotalSeconds;
			Name = "GPSLatitudeControl";
		}

		protected override string Hemisphere
		{
			// Zero counts as north.
			get { return totalSeconds < 0 ? "S" : "N"; }
		}

		public GPSLatitude MinValue
		{
			get { return new GPSLatitude(minSeconds); }
			// Changing a bound re-clamps the current value and refreshes the fields. For example,
			// lowering the maximum below the current value moves the value to the new maximum.
			set { minSeconds = value.TotalSeconds; SetSeconds(totalSeconds); }
		}

		public GPSLatitude MaxValue
		{
			get { return new GPSLatitude(maxSeconds); }
			set { maxSeconds = value.TotalSeconds; SetSeconds(totalSeconds); }
		}

		public GPSLatitude Value
		{
			get { return new GPSLatitude(totalSeconds); }
			set { SetSeconds(value.TotalSeconds); }
		}
	}

	/// <summary>
	/// Entry of a longitude.
	/// </summary>
	public class GPSLongitudeControl : GPSCoordinateControl
	{
		public GPSLongitudeControl()
		{
			minSeconds = GPSLongitude.MinValue.TotalSeconds;
			maxSeconds = GPSLongitude.MaxValue.TotalSeconds;
			Name = "GPSLongitudeControl";
		}

		protected override string Hemisphere
		{
			// Zero counts as east.
			get { return totalSeconds < 0 ? "W" : "E"; }
		}

		public GPSLongitude MinValue
		{
			get { return new GPSLongitude(minSeconds); }
			// Re-clamps the current value against the new bound, as for latitude.
			set { minSeconds = value.TotalSeconds; SetSeconds(totalSeconds); }
		}

		public GPSLongitude MaxValue
		{
			get { return new GPSLongitude(maxSeconds); }
			set { maxSeconds = value.TotalSeconds; SetSeconds(totalSeconds); }
		}

		public GPSLongitude Value
		{
			get { return new GPSLongitude(totalSeconds); }
			set { SetSeconds(value.TotalSeconds); }
		}
	}
}
