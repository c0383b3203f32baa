/*
 * Starts the Windows Forms application. It picks the remote-control link from the settings, loads
 * the holiday file and then the tariff file into shared static collections, and only then opens
 * the main form. The static fields hold program-wide state for the rest of the application.
 * Holidays must load first, because tariffs that use holidays are given the GHolidaysInPoland
 * collection. A missing or unreadable file shows an error and returns from Main without opening
 * any form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using WELTERIX;
using WELTERIX.RemoteControl;
using WELTERIX.Devices.AstroA02;
using ElraRen.Properties;
using ElraRen.Settings;
using ElraRen.Forms;

namespace ElraRen
{
	static class Program
	{
		/// <summary>
		/// Field initializers run in textual order, so this count of 16 is already set when GFiles
		/// is built with it below.
		/// </summary>
		public static int RemoteControlNumberOfFiles = 16;
		public static int RemoteControlNumberOfHolidays = 14;
		public static HolidayCollection GHolidays = new HolidayCollection();
		public static HolidayCollection GHolidaysInPoland = new HolidayCollection();
		public static TimeSettings GTimeSettings = new TimeSettings();
		public static DeviceFileCollection GFiles = new DeviceFileCollection(RemoteControlNumberOfFiles);
        public static WELTERIXProg RemoteControl;
		public static OnceCommand[] GOnceCommands = new OnceCommand[2];
		public static Settings.Settings GSettings = new Settings.Settings();
		public static List<Tariff> GTariffs = new List<Tariff>();
		public static List<Tariff> GHighReceiveTariffs = new List<Tariff>();

		/// <summary>
		/// Punkt wejścia głównego dla aplikacji.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			
			// If both flags are set, RS232 wins. If neither is set, RemoteControl stays null.
			if (GSettings.RS232Enable)
				RemoteControl = new WELTERIXProg(new SerialPortInterface(GSettings.RS232PortName, 2000, 2000));
			else if (GSettings.USBEnable)
				RemoteControl = new WELTERIXProg(new UniversalSerialBusInterface(2000));


			// Both OnceCommand slots are filled so that the array never holds null entries.
			GOnceCommands[0] = new OnceCommand();
			GOnceCommands[1] = new OnceCommand();

			#region Load holidays

			// Ścieżka do pliku z ustawieniami świąt
			string path = Path.Combine(Application.StartupPath, Path.Combine(Properties.Settings.Default.ApplicationHolidayPahtName, GSettings.HolidayFilename));

			// Sprawdzenie czy plik istnieje
			if (File.Exists(path))
			{
				// Załadowanie danych z pliku
				try
				{ GHolidaysInPoland = HolidayCollection.OpenXml(path); }
				// Błąd
				catch
				{
					// Returning here ends the program before the tariffs load or any form opens.
					MessageBox.Show("Plik '...\\" + Path.Combine(Properties.Settings.Default.ApplicationHolidayPahtName, GSettings.HolidayFilename)  + "' jest uszkodzony i nie zostanie załadowany.\nKontynuowanie pracy programu nie jest możliwe.", "Błąd ładowania pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			// Plik nie przaistnieje
			else
			{
				// Wyświetlenie komunikatu
				MessageBox.Show("Plik '...\\" + Path.Combine(Properties.Settings.Default.ApplicationHolidayPahtName, GSettings.HolidayFilename) + "' nie został odnaleziony i nie zostanie załadowany.\nKontynuowanie pracy programu nie jest możliwe.", "Błąd ładowania pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			#endregion

			#region Load tariffs

			// Ścieżka do pliku z ustawieniami tarifs
			path = Path.Combine(Application.StartupPath, Path.Combine(Properties.Settings.Default.TariffPathName, Properties.Settings.Default.TariffFileName));

			// Sprawdzenie czy plik istnieje
			if (File.Exists(path))
			{
				// Załadowanie danych z pliku
				try
				{
					XmlDocument doc = new XmlDocument();
					// With no resolver, external resources referenced by the XML are not fetched
					// during Load.
					doc.XmlResolver = null;
					using (FileStream fs = new FileStream(path, FileMode.Open))
						doc.Load(fs);

					// The file must have a root Database element. Without one, database is null,
					// the loop throws, and the catch reports the file as damaged.
					XmlNode database = doc.SelectSingleNode("/Database");

					// Each child element is one tariff, read purely by position. Attributes 0 and
					// 1 are the name and period. Child 0 holds the holiday flag, child 1 the
					// seasons, and child 2 the prices and rows.
					foreach (XmlNode node in database.ChildNodes)
					{
						// Name
						string name = node.Attributes[0].Value;

						// Period
						Period period = (Period)Enum.Parse(typeof(Period), node.Attributes[1].Value);

						// Use holidays
						bool useHolidaysFlag = bool.Parse(node.ChildNodes[0].Attributes[0].Value);

						// Season
						List<Season> list = new List<Season>();
						List<string[]> rows = new List<string[]>();

						foreach (XmlNode node1 in node.ChildNodes[1].ChildNodes)
						{
							// Each season element supplies start date, end date, start time, end
							// time and days, in that attribute order.
							DateTime dtS = DateTime.Parse(node1.Attributes[0].Value);
							DateTime dtF = DateTime.Parse(node1.Attributes[1].Value);
							TimeSpan tsS = TimeSpan.Parse(node1.Attributes[2].Value);
							TimeSpan tsF = TimeSpan.Parse(node1.Attributes[3].Value);
							Days days = (Days)Enum.Parse(typeof(Days), node1.Attributes[4].Value);

							list.Add(new Season(dtS, dtF, days, tsS, tsF));
						}

						string strPrice1 = node.ChildNodes[2].Attributes[0].Value;
						string strPrice2 = node.ChildNodes[2].Attributes[1].Value;
						// A third attribute fills additionalField and also sends the tariff to
						// GHighReceiveTariffs instead of GTariffs. For example, a prices element
						// with only two attributes yields an empty field and a standard tariff.
						string additionalField = node.ChildNodes[2].Attributes.Count == 3 ? node.ChildNodes[2].Attributes[2].Value : string.Empty;

						foreach (XmlNode node1 in node.ChildNodes[2].ChildNodes)
						{
							// Rows with only three attributes get an empty fourth cell, so every
							// row has length 4.
							string[] row = new string[4];

							row[0] = node1.Attributes[0].Value;
							row[1] = node1.Attributes[1].Value;
							row[2] = node1.Attributes[2].Value;
							if (node1.Attributes.Count == 4)
								row[3] = node1.Attributes[3].Value;
							else
								row[3] = string.Empty;

							rows.Add(row);
						}

						// When the holiday flag is false, the tariff receives null instead of the
						// holiday collection.
						Tariff t;
						// Tariff with holidays
						if (useHolidaysFlag == true)
							t = new Tariff(name, list, GHolidaysInPoland, period, strPrice1, strPrice2, additionalField, rows);
						// Tariff without holidays
						else
							t = new Tariff(name, list, null, period, strPrice1, strPrice2, additionalField, rows);

						// Dodanie standardowej taryfy
						if (node.ChildNodes[2].Attributes.Count < 3)
						{
							// Add
							GTariffs.Add(t);
						}
						// Dodanie taryfy odczytu wysokiego
						else
						{
							// Add
							GHighReceiveTariffs.Add(t);
						}
					}
				}
				// Błąd
				catch(Exception)
				{
					// Any parse failure lands here, leaving tariffs added so far in the lists, and
					// Main returns.
					MessageBox.Show("Plik '...\\" + Path.Combine(Properties.Settings.Default.TariffPathName, Properties.Settings.Default.TariffFileName) + "' jest uszkodzony i nie zostanie załadowany.\nKontynuowanie pracy programu nie jest możliwe.", "Błąd ładowania pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Dodanie taryfy pustej
				GTariffs.Add(Tariff.Empty);
			}
			// Plik nie przaistnieje
			else
			{
				// Wyświetlenie komunikatu
				MessageBox.Show("Plik '...\\" + Path.Combine(Properties.Settings.Default.TariffPathName, Properties.Settings.Default.TariffFileName) + "' nie został odnaleziony i nie zostanie załadowany.\nKontynuowanie pracy programu nie jest możliwe.", "Błąd ładowania pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			#endregion

			// This is reached only when both files loaded. By then GTariffs ends with Tariff.Empty
			// after the file's standard tariffs.
			Application.Run(new NewFormMain());
		}
	}
}
