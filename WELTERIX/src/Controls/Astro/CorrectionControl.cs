/*
 * Shows one Correction and writes the user's edits back into it. The combo box picks the type, and
 * the numeric fields hold one value in minutes per period. Assigning the Correction property
 * subscribes to its Changed event, so outside changes redraw the control through ShowValue. The
 * showing flag marks when ShowValue is filling the controls, so the change events this raises are
 * not written back as edits.
 */
using System;
using System.Windows.Forms;
using WELTERIX.Devices.Astro;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Editor of a sunrise or sunset correction: one value a year, a quarter or a month, in minutes
	/// from -99 to 99.
	/// </summary>
	public class CorrectionControl : UserControl
	{
		private static readonly string[] typeNames = { "Jedna na rok", "Jedna na kwartał", "Jedna na miesiąc" };
		private static readonly CorrectionType[] types = { CorrectionType.OnePerYear, CorrectionType.OnePerQuarter, CorrectionType.OnePerMonth };
		private static readonly string[] monthNames = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII" };

		private Correction correction;
		private bool showing;
		private ComboBox comboBoxType;
		private Label[] labels = new Label[12];
		private NumericUpDown[] values = new NumericUpDown[12];

		public CorrectionControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.comboBoxType = new ComboBox();
			this.SuspendLayout();
			this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxType.Items.AddRange(typeNames);
			this.comboBoxType.Location = new System.Drawing.Point(3, 3);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(150, 21);
			this.comboBoxType.SelectedIndexChanged += new EventHandler(this.comboBoxType_SelectedIndexChanged);
			this.Controls.Add(this.comboBoxType);
			for (int i = 0; i < 12; i++)
			{
				this.labels[i] = new Label();
				this.labels[i].Location = new System.Drawing.Point(3 + (i % 6) * 75, 35 + (i / 6) * 28);
				this.labels[i].Size = new System.Drawing.Size(28, 20);
				this.values[i] = new NumericUpDown();
				this.values[i].Location = new System.Drawing.Point(31 + (i % 6) * 75, 32 + (i / 6) * 28);
				this.values[i].Minimum = -99;
				this.values[i].Maximum = 99;
				this.values[i].Name = "numericUpDown" + (i + 1);
				this.values[i].Size = new System.Drawing.Size(42, 20);
				this.values[i].ValueChanged += new EventHandler(this.value_Changed);
				this.Controls.Add(this.labels[i]);
				this.Controls.Add(this.values[i]);
			}
			this.Name = "CorrectionControl";
			this.Size = new System.Drawing.Size(455, 90);
			this.ResumeLayout(false);
		}

		#endregion

		public Correction Correction
		{
			get { return correction; }
			set
			{
				// Unsubscribe from the old correction so its later changes no longer redraw this
				// control.
				if (correction != null)
					correction.Changed -= correction_Changed;
				correction = value;
				if (correction != null)
					correction.Changed += correction_Changed;
				ShowValue();
			}
		}

		private void ShowValue()
		{
			if (correction == null)
				return;
			showing = true;
			// The type's numeric value is used as the number of visible fields. A value of 12
			// labels them with month numerals, 4 labels them Q1 to Q4, and anything else labels
			// them "Rok".
			int count = (int)correction.CorrectionType;
			comboBoxType.SelectedIndex = Array.IndexOf(types, correction.CorrectionType);
			for (int i = 0; i < 12; i++)
			{
				labels[i].Visible = values[i].Visible = i < count;
				labels[i].Text = count == 12 ? monthNames[i] : count == 4 ? "Q" + (i + 1) : "Rok";
				values[i].Value = (decimal)correction[i].TotalMinutes;
			}
			showing = false;
		}

		private void correction_Changed(object sender, EventArgs e)
		{
			// A type change from the combo box raises Changed here. It then redraws, showing or
			// hiding fields for the new count.
			if (!showing)
				ShowValue();
		}

		private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (showing || correction == null)
				return;
			correction.CorrectionType = types[comboBoxType.SelectedIndex];
		}

		private void value_Changed(object sender, EventArgs e)
		{
			if (showing || correction == null)
				return;
			// The sender's position in values picks the period. For example, the third field set
			// to -15 stores -15 minutes in correction[2].
			correction[Array.IndexOf(values, sender)] = TimeSpan.FromMinutes((double)((NumericUpDown)sender).Value);
		}
	}
}
