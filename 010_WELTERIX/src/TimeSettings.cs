using System;
using System.Globalization;
using WELTERIX.Interfaces;

namespace WELTERIX
{
	/// <summary>
	/// Daylight saving time rule of a device: the EU rule, from the last Sunday of March 2:00 to
	/// the last Sunday of October 3:00, one hour.
	/// </summary>
	public class TimeSettings : IResetValue
	{
		public event EventHandler Changed;

		/// <summary>
		/// Returns to the EU rule.
		/// </summary>
		public void Reset(bool NotifyAfterReset)
		{
			if (NotifyAfterReset && Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Local time at which summer time begins.
		/// </summary>
		public DateTime GetBegin(int year)
		{
			return LastSunday(year, 3).AddHours(2);
		}

		/// <summary>
		/// Local (summer) time at which summer time ends.
		/// </summary>
		public DateTime GetEnd(int year)
		{
			return LastSunday(year, 10).AddHours(3);
		}

		public DaylightTime GetDaylightTime(int year)
		{
			return new DaylightTime(GetBegin(year), GetEnd(year), TimeSpan.FromHours(1));
		}

		private static DateTime LastSunday(int year, int month)
		{
			DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));
			return date.AddDays(-(int)date.DayOfWeek);
		}
	}
}
