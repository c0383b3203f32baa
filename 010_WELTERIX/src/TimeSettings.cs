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
		private bool enabled = true;

		public event EventHandler Changed;

		/// <summary>
		/// True when the device changes between winter and summer time; false keeps winter time
		/// all year.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled != value)
				{
					enabled = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Returns to the EU rule.
		/// </summary>
		public void Reset(bool NotifyAfterReset)
		{
			enabled = true;
			if (NotifyAfterReset)
				OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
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

		/// <summary>
		/// The year's summer time; without time changes it begins and ends at one moment and lasts
		/// nothing.
		/// </summary>
		public DaylightTime GetDaylightTime(int year)
		{
			if (!enabled)
				return new DaylightTime(GetBegin(year), GetBegin(year), TimeSpan.Zero);
			return new DaylightTime(GetBegin(year), GetEnd(year), TimeSpan.FromHours(1));
		}

		private static DateTime LastSunday(int year, int month)
		{
			DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));
			return date.AddDays(-(int)date.DayOfWeek);
		}
	}
}
