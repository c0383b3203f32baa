/*
 * Shows each of the two channels' on-times over a span of days picked with two date pickers, and
 * redraws both graphs whenever either picker or the device changes. The constructor presets the
 * current calendar year, hides the second graph if channel 2 is disabled, and subscribes to the
 * device's Changed event, which the closed handler unsubscribes.
 */
using System;
using System.Windows.Forms;
using MathSet;
using WELTERIX.Devices.AstroA02;

namespace ElraRen.Forms
{
	/// <summary>
	/// Annual schedule: the on and off times of both channels over a year or a chosen span of days.
	/// </summary>
	public class FormAnnualScheduleA03 : Form
	{
		private readonly WELTERIXAstroA02Device device;
		private DateTimePicker dateTimePickerFrom;
		private DateTimePicker dateTimePickerTo;
		private MojaKontrolka.DeutschGraph deutschGraph1;
		private MojaKontrolka.DeutschGraph deutschGraph2;

		public FormAnnualScheduleA03(WELTERIXAstroA02Device device)
		{
			this.device = device;
			InitializeComponent();
			dateTimePickerFrom.Value = new DateTime(DateTime.Today.Year, 1, 1);
			dateTimePickerTo.Value = new DateTime(DateTime.Today.Year, 12, 31);
			deutschGraph2.Visible = device.ChannelCollection[1].Enabled;
			device.Changed += device_Changed;
			ShowSpan();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.dateTimePickerFrom = new DateTimePicker();
			this.dateTimePickerTo = new DateTimePicker();
			this.deutschGraph1 = new MojaKontrolka.DeutschGraph();
			this.deutschGraph2 = new MojaKontrolka.DeutschGraph();
			this.SuspendLayout();
			this.dateTimePickerFrom.Location = new System.Drawing.Point(10, 10);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(180, 20);
			this.dateTimePickerFrom.ValueChanged += new EventHandler(this.dateTimePicker_ValueChanged);
			this.dateTimePickerTo.Location = new System.Drawing.Point(200, 10);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(180, 20);
			this.dateTimePickerTo.ValueChanged += new EventHandler(this.dateTimePicker_ValueChanged);
			this.deutschGraph1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.deutschGraph1.Location = new System.Drawing.Point(10, 40);
			this.deutschGraph1.Name = "deutschGraph1";
			this.deutschGraph1.Size = new System.Drawing.Size(780, 80);
			this.deutschGraph1.Text = "Kanał 1";
			this.deutschGraph2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.deutschGraph2.Location = new System.Drawing.Point(10, 130);
			this.deutschGraph2.Name = "deutschGraph2";
			this.deutschGraph2.Size = new System.Drawing.Size(780, 80);
			this.deutschGraph2.Text = "Kanał 2";
			this.ClientSize = new System.Drawing.Size(800, 220);
			this.Controls.AddRange(new Control[] { this.dateTimePickerFrom, this.dateTimePickerTo, this.deutschGraph1, this.deutschGraph2 });
			this.Name = "FormAnnualScheduleA03";
			this.Text = "Harmonogram roczny";
			this.FormClosed += new FormClosedEventHandler(this.FormAnnualScheduleA03_FormClosed);
			this.ResumeLayout(false);
		}

		#endregion

		private void ShowSpan()
		{
			DateTime from = dateTimePickerFrom.Value.Date, to = dateTimePickerTo.Value.Date;
			// A span ending before its start leaves the graphs showing the previous span.
			if (to < from)
				return;
			MojaKontrolka.DeutschGraph[] graphs = { deutschGraph1, deutschGraph2 };
			for (int channel = 0; channel < 2; channel++)
			{
				graphs[channel].BeginDate = from;
				// Both ends count: 1 January to 31 December of a 365-day year gives 364 + 1 = 365
				// days.
				graphs[channel].Days = (to - from).Days + 1;
				// A disabled channel gets an empty set, so its graph shows no on-time.
				graphs[channel].TimeSet = device.ChannelCollection[channel].Enabled ? device.ChannelCollection[channel].GetSet(from, to) : new Set();
			}
		}

		private void dateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			ShowSpan();
		}

		private void device_Changed(object sender, EventArgs e)
		{
			ShowSpan();
		}

		private void FormAnnualScheduleA03_FormClosed(object sender, FormClosedEventArgs e)
		{
			device.Changed -= device_Changed;
		}
	}
}
