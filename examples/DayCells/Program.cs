/*
 * Sets up a WELTERIX901 with two common command sets split after 15 March and one holiday, then
 * shows a form with one DeutschDayGraph per day of the month, Monday first in seven columns.
 */
using System;
using System.Windows.Forms;
using WELTERIX;
using WELTERIX.Devices;

namespace DayCells
{
    /// <summary>
    /// Example of DeutschGraph.DeutschDayGraph: the day cells of one month for a WELTERIX901 with two
    /// seasonal command sets and a holiday. Usage: DayCells.exe [yyyy-MM]
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Without an argument, March of this year, where the two command sets meet.
            DateTime month = args.Length > 0 ? DateTime.Parse(args[0] + "-01") : new DateTime(DateTime.Today.Year, 3, 1);
            WELTERIX901 device = new WELTERIX901(1);
            device.CommonCommands.Add(new WELTERIXTariff.CommonCommandSet(new WELTERIXTariff.Duration(new DateTime(2000, 1, 1), new DateTime(2000, 3, 15))));
            device.CommonCommands.Add(new WELTERIXTariff.CommonCommandSet(new WELTERIXTariff.Duration(new DateTime(2000, 3, 16), new DateTime(2000, 12, 31))));
            device.HolidayCollection.Add(new Holiday("Święto", 8, month.Month));
            device.HolidayCommands[0].HolidayCommandCollection.Add(new WELTERIXTariff.HolidayCommand(2));

            Form form = new Form { Text = month.ToString("MMMM yyyy"), Width = 7 * 60 + 20, Height = 6 * 50 + 40 };
            for (DateTime day = month; day.Month == month.Month; day = day.AddDays(1))
            {
                // (DayOfWeek + 6) % 7 makes Monday 0 and Sunday 6; a month starting on Wednesday
                // puts day 10 at index 11, column 4, row 1.
                int index = day.Day - 1 + ((int)month.DayOfWeek + 6) % 7;
                form.Controls.Add(new DeutschGraph.DeutschDayGraph { Device = device, Date = day, Left = index % 7 * 60, Top = index / 7 * 50, Width = 58, Height = 48 });
            }
            Application.Run(form);
        }
    }
}
