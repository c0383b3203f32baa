using System;
using System.Windows.Forms;
using MathSet;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA02;

namespace ElraRen.Forms
{
	/// <summary>
	/// Daily schedule: the on and off times of both channels on a chosen day. A click on a channel's
	/// trace shows which command switched it last before that moment.
	/// </summary>
	public class FormDailySheduleA03 : Form
	{
		/// <summary>
		/// The command shown in the last switching information.
		/// </summary>
		public static AstroCommandType rozkaz;

		private readonly WELTERIXAstroA02Device device;
		private FormSwitchInformationA03 switchInformation;
		private DateTimePicker dateTimePicker1;
		private MojaKontrolka.DeutschGraph deutschGraph1;
		private MojaKontrolka.DeutschGraph deutschGraph2;

		public FormDailySheduleA03(WELTERIXAstroA02Device device)
		{
			this.device = device;
			InitializeComponent();
			deutschGraph2.Visible = device.ChannelCollection[1].Enabled;
			device.Changed += device_Changed;
			ShowDay();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.dateTimePicker1 = new DateTimePicker();
			this.deutschGraph1 = new MojaKontrolka.DeutschGraph();
			this.deutschGraph2 = new MojaKontrolka.DeutschGraph();
			this.SuspendLayout();
			this.dateTimePicker1.Location = new System.Drawing.Point(10, 10);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
			this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
			this.deutschGraph1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.deutschGraph1.Location = new System.Drawing.Point(10, 40);
			this.deutschGraph1.Name = "deutschGraph1";
			this.deutschGraph1.Size = new System.Drawing.Size(580, 80);
			this.deutschGraph1.Text = "Kanał 1";
			this.deutschGraph1.MouseClick += new MouseEventHandler(this.deutschGraph_MouseClick);
			this.deutschGraph2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.deutschGraph2.Location = new System.Drawing.Point(10, 130);
			this.deutschGraph2.Name = "deutschGraph2";
			this.deutschGraph2.Size = new System.Drawing.Size(580, 80);
			this.deutschGraph2.Text = "Kanał 2";
			this.deutschGraph2.MouseClick += new MouseEventHandler(this.deutschGraph_MouseClick);
			this.ClientSize = new System.Drawing.Size(600, 220);
			this.Controls.AddRange(new Control[] { this.dateTimePicker1, this.deutschGraph1, this.deutschGraph2 });
			this.Name = "FormDailySheduleA03";
			this.Text = "Harmonogram dzienny";
			this.FormClosed += new FormClosedEventHandler(this.FormDailySheduleA03_FormClosed);
			this.ResumeLayout(false);
		}

		#endregion

		private void ShowDay()
		{
			DateTime date = dateTimePicker1.Value.Date;
			MojaKontrolka.DeutschGraph[] graphs = { deutschGraph1, deutschGraph2 };
			for (int channel = 0; channel < 2; channel++)
			{
				graphs[channel].BeginDate = date;
				graphs[channel].Days = 1;
				graphs[channel].TimeSet = device.ChannelCollection[channel].Enabled ? device.ChannelCollection[channel].GetSet(date) : new Set();
				// An enabled one-time command forces its state for its period: its set is the time it
				// leaves the channel on.
				OnceCommand once = device.ChannelCollection[channel].OnceCommand;
				if (device.ChannelCollection[channel].Enabled && once.Enabled)
					graphs[channel].TimeSet = once.ChannelState == RelayState.On ? graphs[channel].TimeSet | once.GetSet() : graphs[channel].TimeSet & once.GetSet();
			}
		}

		/// <summary>
		/// Opens the switching information of the channel at the moment: the last command that
		/// switched it on that day before the moment, or on the days before.
		/// </summary>
		public FormSwitchInformationA03 ShowSwitchInformation(int channel, DateTime moment)
		{
			WELTERIXAstroCommand last = null;
			WELTERIXAstroChannel astroChannel = device.ChannelCollection[channel];
			for (DateTime day = moment.Date; last == null && day > moment.Date.AddDays(-7); day = day.AddDays(-1))
			{
				WELTERIXAstroCommandCollection commands = astroChannel.NewGetCommand(day);
				commands.Sort();
				for (int i = 0; i < commands.Count; i++)
					if (commands[i].Executable && commands[i].Date <= moment)
						last = commands[i];
			}
			// An enabled one-time command switches the channel at its start and, where the schedule
			// then differs, back at its end; the schedule's commands in between do not.
			OnceCommand once = device.ChannelCollection[channel].OnceCommand;
			DateTime end = once.Date.Add(once.Period);
			RelayAction action = once.ChannelState == RelayState.On ? RelayAction.On : RelayAction.Off;
			if (once.Enabled && once.Date <= moment && (last == null || last.Date < end))
			{
				if (moment < end || last == null || last.On == action && last.Date >= once.Date)
					last = new WELTERIXAstroCommand(once.Date, action, AstroCommandType.OnceBegin);
				else if (last.On != action)
					last = new WELTERIXAstroCommand(end, last.On, AstroCommandType.OnceEnd);
			}
			if (switchInformation != null)
				switchInformation.Close();
			switchInformation = new FormSwitchInformationA03(device);
			switchInformation.Channel = channel + 1;
			switchInformation.Date = moment;
			if (last != null)
			{
				rozkaz = last.CommandType;
				switchInformation.Time = last.Date;
				switchInformation.Status = last.On;
				switchInformation.OstatniRozkaz = last.CommandType;
			}
			switchInformation.Show(this);
			return switchInformation;
		}

		private void deutschGraph_MouseClick(object sender, MouseEventArgs e)
		{
			MojaKontrolka.DeutschGraph graph = (MojaKontrolka.DeutschGraph)sender;
			double fraction = Math.Max(0, Math.Min(1, (e.X - 5.0) / (graph.Width - 10)));
			ShowSwitchInformation(graph == deutschGraph1 ? 0 : 1, graph.BeginDate.AddMinutes(Math.Floor(fraction * 24 * 60 * graph.Days)));
		}

		private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			ShowDay();
		}

		private void device_Changed(object sender, EventArgs e)
		{
			ShowDay();
		}

		private void FormDailySheduleA03_FormClosed(object sender, FormClosedEventArgs e)
		{
			device.Changed -= device_Changed;
			if (switchInformation != null)
				switchInformation.Close();
		}
	}
}
