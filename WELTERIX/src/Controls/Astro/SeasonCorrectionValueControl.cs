/*
 * Two-way binds a SeasonalCorrection to two minute boxes for the winter and summer corrections.
 * Assigning SeasonalCorrection swaps the Changed subscription and fills both boxes. Each box edit
 * writes only its own correction. The showing flag stops model updates and box events from
 * echoing.
 */
using System;
using System.Windows.Forms;
using WELTERIX.Devices.AstroA03;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Editor of a seasonal correction: minutes in winter time and in summer time.
	/// </summary>
	public class SeasonCorrectionValueControl : UserControl
	{
		private SeasonalCorrection seasonalCorrection;
		private bool showing;
		private Label labelWinter;
		private Label labelSummer;
		private NumericUpDown numericUpDownWinter;
		private NumericUpDown numericUpDownSummer;

		public SeasonCorrectionValueControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelWinter = new Label();
			this.numericUpDownWinter = new NumericUpDown();
			this.labelSummer = new Label();
			this.numericUpDownSummer = new NumericUpDown();
			this.SuspendLayout();
			this.labelWinter.AutoSize = true;
			this.labelWinter.Location = new System.Drawing.Point(3, 7);
			this.labelWinter.Text = "Zima [min]";
			this.numericUpDownWinter.Location = new System.Drawing.Point(80, 3);
			this.numericUpDownWinter.Minimum = -99;
			this.numericUpDownWinter.Maximum = 99;
			this.numericUpDownWinter.Name = "numericUpDownWinter";
			this.numericUpDownWinter.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownWinter.ValueChanged += new EventHandler(this.value_Changed);
			this.labelSummer.AutoSize = true;
			this.labelSummer.Location = new System.Drawing.Point(3, 35);
			this.labelSummer.Text = "Lato [min]";
			this.numericUpDownSummer.Location = new System.Drawing.Point(80, 31);
			this.numericUpDownSummer.Minimum = -99;
			this.numericUpDownSummer.Maximum = 99;
			this.numericUpDownSummer.Name = "numericUpDownSummer";
			this.numericUpDownSummer.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownSummer.ValueChanged += new EventHandler(this.value_Changed);
			this.Controls.AddRange(new Control[] { this.labelWinter, this.numericUpDownWinter, this.labelSummer, this.numericUpDownSummer });
			this.Name = "SeasonCorrectionValueControl";
			this.Size = new System.Drawing.Size(140, 58);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public SeasonalCorrection SeasonalCorrection
		{
			get { return seasonalCorrection; }
			set
			{
				if (seasonalCorrection != null)
					seasonalCorrection.Changed -= correction_Changed;
				seasonalCorrection = value;
				if (seasonalCorrection != null)
					seasonalCorrection.Changed += correction_Changed;
				ShowValue();
			}
		}

		private void ShowValue()
		{
			if (seasonalCorrection == null)
				return;
			showing = true;
			// Both boxes accept only -99 to 99, and NumericUpDown throws when a correction outside
			// that range is shown.
			numericUpDownWinter.Value = (decimal)seasonalCorrection.CorrectionWinter.TotalMinutes;
			numericUpDownSummer.Value = (decimal)seasonalCorrection.CorrectionSummer.TotalMinutes;
			showing = false;
		}

		private void correction_Changed(object sender, EventArgs e)
		{
			if (!showing)
				ShowValue();
		}

		private void value_Changed(object sender, EventArgs e)
		{
			if (showing || seasonalCorrection == null)
				return;
			showing = true;
			// The sender picks which correction to write, so an edit to the winter box leaves the
			// summer correction untouched; 15 in the box becomes a 15-minute TimeSpan.
			if (sender == numericUpDownWinter)
				seasonalCorrection.CorrectionWinter = TimeSpan.FromMinutes((double)numericUpDownWinter.Value);
			else
				seasonalCorrection.CorrectionSummer = TimeSpan.FromMinutes((double)numericUpDownSummer.Value);
			showing = false;
		}
	}
}
