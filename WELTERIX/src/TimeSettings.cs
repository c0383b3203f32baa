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
		/// Local time at which summer time begins; without time changes DateTime.MaxValue, after
		/// every date.
		/// </summary>
		public DateTime GetBegin(int year)
		{
			return enabled ? LastSunday(year, 3).AddHours(2) : DateTime.MaxValue;
		}

		/// <summary>
		/// Local (summer) time at which summer time ends; without time changes DateTime.MinValue,
		/// before every date, so that no date lies in summer time.
		/// </summary>
		public DateTime GetEnd(int year)
		{
			return enabled ? LastSunday(year, 10).AddHours(3) : DateTime.MinValue;
		}

		/// <summary>
		/// The year's summer time; without time changes it has no date and no shift.
		/// </summary>
		public DaylightTime GetDaylightTime(int year)
		{
			return new DaylightTime(GetBegin(year), GetEnd(year), enabled ? TimeSpan.FromHours(1) : TimeSpan.Zero);
		}

		private static DateTime LastSunday(int year, int month)
		{
			DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));
			return date.AddDays(-(int)date.DayOfWeek);
		}
	}
}
