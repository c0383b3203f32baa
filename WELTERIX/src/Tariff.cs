using System;
using System.Collections.Generic;
using MathSet;

namespace WELTERIX
{
	/// <summary>
	/// One season of a tariff: the dates (day and month, the year is ignored), the days of the week
	/// and the daily window. A window that ends at or before its begin crosses midnight.
	/// </summary>
	public class Season
	{
		#region Fields

		private readonly DateTime dateBegin;
		private readonly DateTime dateEnd;
		private readonly Days days;
		private readonly TimeSpan timeBegin;
		private readonly TimeSpan timeEnd;

		#endregion

		public Season(DateTime DateBegin, DateTime DateEnd, Days Days, TimeSpan TimeBegin, TimeSpan TimeEnd)
		{
			dateBegin = DateBegin;
			dateEnd = DateEnd;
			days = Days;
			timeBegin = TimeBegin;
			timeEnd = TimeEnd;
		}

		#region Properties

		public DateTime DateBegin { get { return dateBegin; } }
		public DateTime DateEnd { get { return dateEnd; } }
		public Days Days { get { return days; } }
		public TimeSpan TimeBegin { get { return timeBegin; } }
		public TimeSpan TimeEnd { get { return timeEnd; } }

		#endregion

		/// <summary>
		/// The season's date span as a command set's span: day and month in the year 2000.
		/// </summary>
		public Devices.WELTERIXTariff.Duration Duration
		{
			get { return new Devices.WELTERIXTariff.Duration(new DateTime(2000, dateBegin.Month, dateBegin.Day), new DateTime(2000, dateEnd.Month, dateEnd.Day)); }
		}

		/// <summary>
		/// True when the date lies in the season's date span and on one of its days; a span whose end
		/// comes before its begin wraps the year end.
		/// </summary>
		public bool Contains(DateTime Date)
		{
			return Duration.IsInDuration(Date) && (days & (Days)(1 << (((int)Date.DayOfWeek + 6) % 7))) != 0;
		}
	}

	/// <summary>
	/// Electricity tariff: gives the peak time over a span of days, for the split of energy and cost.
	/// </summary>
	public class Tariff
	{
		/// <summary>
		/// The "no tariff" entry; its name starts with "-", which the report reads as no tariff.
		/// </summary>
		public static readonly Tariff Empty = new Tariff("- - - -", new List<Season>(), null, Period.Peak, string.Empty, string.Empty, string.Empty, new List<string[]>());

		#region Fields

		private readonly string name;
		private readonly List<Season> seasons;
		private readonly HolidayCollection holidays;
		private readonly Period period;
		private readonly string price1;
		private readonly string price2;
		private readonly string additionalField;
		private readonly List<string[]> rows;

		#endregion

		/// <param name="Holidays">Days of this list are off-peak all day; null for a tariff without holidays.</param>
		/// <param name="Rows">Description rows: period, peak hours, off-peak hours and a note.</param>
		public Tariff(string Name, List<Season> Seasons, HolidayCollection Holidays, Period Period, string Price1, string Price2, string AdditionalField, List<string[]> Rows)
		{
			name = Name;
			seasons = Seasons;
			holidays = Holidays;
			period = Period;
			price1 = Price1;
			price2 = Price2;
			additionalField = AdditionalField;
			rows = Rows;
		}

		#region Properties

		public string Name { get { return name; } }
		public List<Season> Seasons { get { return seasons; } }
		public string Price1 { get { return price1; } }
		public string Price2 { get { return price2; } }
		public List<string[]> Rows { get { return rows; } }

		#endregion

		/// <summary>
		/// Peak time over the whole days from Begin to End, as one merged set.
		/// </summary>
		public Set GetSet(DateTime Begin, DateTime End)
		{
			Set windows = new Set();
			// The day before Begin is taken too, for a window that crosses into Begin's morning.
			for (DateTime date = Begin.Date.AddDays(-1); date <= End.Date; date = date.AddDays(1))
			{
				if (holidays != null && holidays.IsHoliday(date))
					continue;
				foreach (Season season in seasons)
				{
					if (!season.Contains(date))
						continue;
					DateTime to = date + season.TimeEnd;
					if (season.TimeEnd <= season.TimeBegin)
						to = to.AddDays(1);
					windows = windows | new Range(date + season.TimeBegin, to);
				}
			}
			if (period == Period.Peak)
				return windows;
			// The windows mark off-peak time, so the peak is the rest of the working days.
			Set days = new Set();
			for (DateTime date = Begin.Date; date <= End.Date; date = date.AddDays(1))
				if (holidays == null || !holidays.IsHoliday(date))
					days = days | new Range(date, date.AddDays(1));
			return !windows & days;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
