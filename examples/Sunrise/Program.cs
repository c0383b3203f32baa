using System;
using AstronomyCalculations;
using Geography;

namespace Sunrise
{
    /// <summary>
    /// Example of the AstronomyCalculations library: sunrise for a place on a date, and Easter of a year.
    /// Usage: Sunrise.exe [yyyy-MM-dd] [longitude degrees] [latitude degrees] [UTC offset in hours]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            DateTime date = args.Length > 0 ? DateTime.Parse(args[0]) : DateTime.Today;
            int longitude = args.Length > 1 ? int.Parse(args[1]) : 21;
            int latitude = args.Length > 2 ? int.Parse(args[2]) : 52;
            int utc = args.Length > 3 ? int.Parse(args[3]) : 1;
            GPSPosition position = new GPSPosition(new GPSLongitude(longitude, 0, 0), new GPSLatitude(latitude, 0, 0));
            Console.WriteLine("Wschód słońca {0:yyyy-MM-dd} w {1}: {2:hh\\:mm}", date, position, Astronomy.AstronomicalSunrise(date, position, TimeSpan.FromHours(utc)));
            Console.WriteLine("Wielkanoc {0}: {1:yyyy-MM-dd}", date.Year, Astronomy.EasterDay(date.Year));
        }
    }
}
