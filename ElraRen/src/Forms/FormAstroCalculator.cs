/*
 * Computes for each of the two channels, over a span of days, the on-hours in a tariff's peak and
 * off-peak time, the energy from the entered power and the cost from the entered prices. Each
 * calculation fills a three-column list and rebuilds xRaport. Choosing a tariff copies its two
 * prices into the price fields, but the calculation always uses whatever the fields hold, so the
 * user can still edit them. A channel's ten figures are written as attributes a0 to a9, in the
 * same order as the list's row names.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using WELTERIX;
using WELTERIX.Devices.AstroA02;

namespace ElraRen.Forms
{
	/// <summary>
	/// Calculator of the channels' on-time, energy and cost over a span of days, split into the
	/// peak and off-peak time of a tariff. The result is kept in xRaport for the PDF report.
	/// </summary>
	public class FormAstroCalculator : Form
	{
		/// <summary>
		/// The last result, in the layout the PDF report reads; null before the first calculation.
		/// </summary>
		public XmlDocument xRaport;

		private readonly WELTERIXAstroA02Device device;
		private Label labelSpan;
		private DateTimePicker dateTimePickerFrom;
		private DateTimePicker dateTimePickerTo;
		private Label labelTariff;
		private ComboBox comboBoxTariff;
		private Label labelPrices;
		private NumericUpDown numericUpDownPricePeak;
		private NumericUpDown numericUpDownPriceOffPeak;
		private Label labelPower;
		private NumericUpDown numericUpDownPower1;
		private NumericUpDown numericUpDownPower2;
		private Button buttonCalculate;
		private ListView listViewResult;

		public FormAstroCalculator(WELTERIXAstroA02Device device)
		{
			this.device = device;
			InitializeComponent();
			foreach (Tariff tariff in Program.GTariffs)
				comboBoxTariff.Items.Add(tariff);
			foreach (Tariff tariff in Program.GHighReceiveTariffs)
				comboBoxTariff.Items.Add(tariff);
			// Tariff.Empty is ignored by the selection handler, so the prices keep their designer
			// values of 0.8 and 0.4.
			comboBoxTariff.SelectedItem = Tariff.Empty;
			// A disabled channel 2 is left at zero hours by the calculation anyway, so its power
			// field is disabled.
			numericUpDownPower2.Enabled = device.ChannelCollection[1].Enabled;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelSpan = new Label();
			this.dateTimePickerFrom = new DateTimePicker();
			this.dateTimePickerTo = new DateTimePicker();
			this.labelTariff = new Label();
			this.comboBoxTariff = new ComboBox();
			this.labelPrices = new Label();
			this.numericUpDownPricePeak = new NumericUpDown();
			this.numericUpDownPriceOffPeak = new NumericUpDown();
			this.labelPower = new Label();
			this.numericUpDownPower1 = new NumericUpDown();
			this.numericUpDownPower2 = new NumericUpDown();
			this.buttonCalculate = new Button();
			this.listViewResult = new ListView();
			this.SuspendLayout();
			this.labelSpan.AutoSize = true;
			this.labelSpan.Location = new System.Drawing.Point(10, 14);
			this.labelSpan.Text = "Okres od - do";
			this.dateTimePickerFrom.Format = DateTimePickerFormat.Short;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(220, 10);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 20);
			this.dateTimePickerFrom.Value = new DateTime(DateTime.Today.Year, 1, 1);
			this.dateTimePickerTo.Format = DateTimePickerFormat.Short;
			this.dateTimePickerTo.Location = new System.Drawing.Point(340, 10);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(110, 20);
			this.dateTimePickerTo.Value = new DateTime(DateTime.Today.Year, 12, 31);
			this.labelTariff.AutoSize = true;
			this.labelTariff.Location = new System.Drawing.Point(10, 44);
			this.labelTariff.Text = "Taryfa";
			this.comboBoxTariff.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTariff.Location = new System.Drawing.Point(220, 40);
			this.comboBoxTariff.Name = "comboBoxTariff";
			this.comboBoxTariff.Size = new System.Drawing.Size(110, 21);
			this.comboBoxTariff.SelectedIndexChanged += new EventHandler(this.comboBoxTariff_SelectedIndexChanged);
			this.labelPrices.AutoSize = true;
			this.labelPrices.Location = new System.Drawing.Point(10, 74);
			this.labelPrices.Text = "Cena szczyt / pozaszczyt [zł/kWh]";
			foreach (NumericUpDown price in new NumericUpDown[] { this.numericUpDownPricePeak, this.numericUpDownPriceOffPeak })
			{
				price.DecimalPlaces = 2;
				price.Increment = 0.01M;
				price.Maximum = 100;
				price.Size = new System.Drawing.Size(110, 20);
			}
			this.numericUpDownPricePeak.Location = new System.Drawing.Point(220, 70);
			this.numericUpDownPricePeak.Name = "numericUpDownPricePeak";
			this.numericUpDownPricePeak.Value = 0.8M;
			this.numericUpDownPriceOffPeak.Location = new System.Drawing.Point(340, 70);
			this.numericUpDownPriceOffPeak.Name = "numericUpDownPriceOffPeak";
			this.numericUpDownPriceOffPeak.Value = 0.4M;
			this.labelPower.AutoSize = true;
			this.labelPower.Location = new System.Drawing.Point(10, 104);
			this.labelPower.Text = "Moc kanał 1 / kanał 2 [kW]";
			foreach (NumericUpDown power in new NumericUpDown[] { this.numericUpDownPower1, this.numericUpDownPower2 })
			{
				power.DecimalPlaces = 2;
				power.Maximum = 10000;
				power.Size = new System.Drawing.Size(110, 20);
				power.Value = 1;
			}
			this.numericUpDownPower1.Location = new System.Drawing.Point(220, 100);
			this.numericUpDownPower1.Name = "numericUpDownPower1";
			this.numericUpDownPower2.Location = new System.Drawing.Point(340, 100);
			this.numericUpDownPower2.Name = "numericUpDownPower2";
			this.buttonCalculate.Location = new System.Drawing.Point(460, 98);
			this.buttonCalculate.Name = "buttonCalculate";
			this.buttonCalculate.Size = new System.Drawing.Size(90, 23);
			this.buttonCalculate.Text = "Oblicz";
			this.buttonCalculate.Click += new EventHandler(this.buttonCalculate_Click);
			this.listViewResult.Columns.Add("", 200);
			this.listViewResult.Columns.Add("Kanał 1", 130);
			this.listViewResult.Columns.Add("Kanał 2", 130);
			this.listViewResult.Location = new System.Drawing.Point(10, 135);
			this.listViewResult.Name = "listViewResult";
			this.listViewResult.Size = new System.Drawing.Size(540, 210);
			this.listViewResult.View = View.Details;
			this.ClientSize = new System.Drawing.Size(560, 355);
			this.Controls.AddRange(new Control[] { this.labelSpan, this.dateTimePickerFrom, this.dateTimePickerTo, this.labelTariff, this.comboBoxTariff, this.labelPrices, this.numericUpDownPricePeak, this.numericUpDownPriceOffPeak, this.labelPower, this.numericUpDownPower1, this.numericUpDownPower2, this.buttonCalculate, this.listViewResult });
			this.Name = "FormAstroCalculator";
			this.Text = "Kalkulator astronomiczny";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// A tariff's prices become the prices of the calculation.
		/// </summary>
		private void comboBoxTariff_SelectedIndexChanged(object sender, EventArgs e)
		{
			Tariff tariff = comboBoxTariff.SelectedItem as Tariff;
			decimal price;
			if (tariff == null || tariff == Tariff.Empty)
				return;
			// The prices are parsed with the invariant culture, so a dot is the decimal separator.
			// A price that does not parse leaves its field unchanged.
			if (decimal.TryParse(tariff.Price1, NumberStyles.Number, CultureInfo.InvariantCulture, out price))
				numericUpDownPricePeak.Value = price;
			if (decimal.TryParse(tariff.Price2, NumberStyles.Number, CultureInfo.InvariantCulture, out price))
				numericUpDownPriceOffPeak.Value = price;
		}

		private void buttonCalculate_Click(object sender, EventArgs e)
		{
			// With no selection, the calculation runs as if without a tariff.
			Tariff tariff = comboBoxTariff.SelectedItem as Tariff ?? Tariff.Empty;
			DateTime from = dateTimePickerFrom.Value.Date, to = dateTimePickerTo.Value.Date;
			double pricePeak = (double)numericUpDownPricePeak.Value, priceOffPeak = (double)numericUpDownPriceOffPeak.Value;
			xRaport = new XmlDocument();
			XmlElement root = xRaport.CreateElement("dane_do_raportu");
			xRaport.AppendChild(root);
			Add(root, "taryfa", tariff.Name);
			Add(root, "poczatek", from.ToString("d MMMM yyyy"));
			Add(root, "koniec", to.ToString("d MMMM yyyy"));
			// names[i] labels the i-th entry of each channel's numbers, so both arrays must keep
			// the same order and length.
			string[] names = { "Moc zainstalowana [kW]", "Czas załączenia w szczycie [h]", "Czas załączenia poza szczytem [h]", "Czas załączenia [h]", "Energia w szczycie [kWh]", "Energia poza szczytem [kWh]", "Energia [kWh]", "Koszt w szczycie [zł]", "Koszt poza szczytem [zł]", "Koszt [zł]" };
			string[][] values = new string[2][];
			NumericUpDown[] powers = { numericUpDownPower1, numericUpDownPower2 };
			for (int channel = 0; channel < 2; channel++)
			{
				// A disabled channel keeps zero hours, so its energy and cost are zero while its
				// power is still reported.
				double power = (double)powers[channel].Value, peak = 0, offPeak = 0;
				if (device.ChannelCollection[channel].Enabled)
				{
					TimeSpan peakTime, offPeakTime;
					device.ChannelCollection[channel].CalculateEnergyConsumption(tariff, from, to, out peakTime, out offPeakTime);
					peak = peakTime.TotalHours;
					offPeak = offPeakTime.TotalHours;
					// Without a tariff the whole time is counted at the one price, as peak time.
					if (tariff == Tariff.Empty)
					{
						// For example, 10 h peak and 5 h off-peak become 15 h peak, all charged at
						// pricePeak.
						peak += offPeak;
						offPeak = 0;
					}
				}
				// Worked example: 2 kW, 3 h peak and 5 h off-peak at 0.80 and 0.40 give 6, 10 and
				// 16 kWh, and a cost of 4.80 + 4.00 = 8.80.
				double[] numbers = { power, peak, offPeak, peak + offPeak, peak * power, offPeak * power, (peak + offPeak) * power, peak * power * pricePeak, offPeak * power * priceOffPeak, peak * power * pricePeak + offPeak * power * priceOffPeak };
				// The same two-decimal strings, formatted in the current culture, feed both the
				// list and the XML.
				values[channel] = Array.ConvertAll(numbers, n => n.ToString("0.00"));
				XmlElement node = xRaport.CreateElement("kanal_" + (channel + 1));
				for (int i = 0; i < numbers.Length; i++)
					node.SetAttribute("a" + i, values[channel][i]);
				root.AppendChild(node);
			}
			Add(root, "cena_szczyt", pricePeak.ToString("0.00"));
			Add(root, "cena_pozaszczyt", priceOffPeak.ToString("0.00"));
			XmlElement periods = xRaport.CreateElement("okresy");
			// The tariff's periods are nested under wybrana_taryfa. Each row's first three entries
			// become the period's name, peak and off-peak attributes.
			root.AppendChild(xRaport.CreateElement("wybrana_taryfa")).AppendChild(periods);
			foreach (string[] row in tariff.Rows)
			{
				XmlElement period = xRaport.CreateElement("okres");
				period.SetAttribute("nazwa", row[0]);
				period.SetAttribute("szczyt", row[1]);
				period.SetAttribute("pozaszczyt", row[2]);
				periods.AppendChild(period);
			}

			// The list is rebuilt from scratch, one row per name, with both channels side by side.
			listViewResult.Items.Clear();
			for (int i = 0; i < names.Length; i++)
				listViewResult.Items.Add(new ListViewItem(new string[] { names[i], values[0][i], values[1][i] }));
		}

		/// <summary>
		/// Appends to root a child element named name whose value is held in its wartosc attribute.
		/// </summary>
		private static void Add(XmlElement root, string name, string value)
		{
			XmlElement node = root.OwnerDocument.CreateElement(name);
			node.SetAttribute("wartosc", value);
			root.AppendChild(node);
		}
	}
}
