using System;
using System.Collections;
using System.Xml;
using AstronomyCalculations;

namespace WELTERIX
{
	public enum HolidayType
	{
		Fixed,
		Moveable
	}

	/// <summary>
	/// A holiday on a fixed day and month.
	/// </summary>
	public class Holiday
	{
		#region Fields

		private readonly string name;
		private readonly int day;
		private readonly int month;

		#endregion

		public Holiday(string Name, int Day, int Month)
		{
			name = Name;
			day = Day;
			month = Month;
		}

		#region Properties

		public string Name { get { return name; } }
		public int Day { get { return day; } }
		public int Month { get { return month; } }
		public virtual HolidayType Type { get { return HolidayType.Fixed; } }

		#endregion

		/// <summary>
		/// Date of the holiday in the given year.
		/// </summary>
		public virtual DateTime GetDate(int year)
		{
			return new DateTime(year, month, day);
		}
	}

	/// <summary>
	/// A holiday a number of days from Easter Sunday.
	/// </summary>
	public class HolidayMoveable : Holiday
	{
		private readonly int offset;

		public HolidayMoveable(string Name, int Offset)
			: base(Name, 0, 0)
		{
			offset = Offset;
		}

		/// <summary>
		/// Days from Easter Sunday.
		/// </summary>
		public int Offset { get { return offset; } }

		public override HolidayType Type { get { return HolidayType.Moveable; } }

		/// <summary>
		/// Throws ArgumentException outside the years Astronomy.EasterDay knows (1900 to 2099).
		/// </summary>
		public override DateTime GetDate(int year)
		{
			return Astronomy.EasterDay(year).AddDays(offset);
		}
	}

	/// <summary>
	/// List of holidays; any change raises Changed.
	/// </summary>
	public class HolidayCollection : CollectionBase
	{
		public event EventHandler Changed;

		public void Add(Holiday Item)
		{
			List.Add(Item);
		}

		public void Remove(Holiday Item)
		{
			List.Remove(Item);
		}

		/// <summary>
		/// True when a holiday of the list falls on the date; moveable holidays count only in the
		/// years whose Easter is known.
		/// </summary>
		public bool IsHoliday(DateTime Date)
		{
			foreach (Holiday holiday in List)
			{
				if (holiday.Type == HolidayType.Moveable && (Date.Year < 1900 || Date.Year > 2099))
					continue;
				if (holiday.GetDate(Date.Year) == Date.Date)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Loads a holiday file: root Database (name, last update, language) with one element a
		/// holiday, Type="Fixed" with Name, Day, Month or Type="Moveable" with Name, Offset.
		/// Throws on a bad file.
		/// </summary>
		public static HolidayCollection OpenXml(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(path);
			XmlNode root = doc.SelectSingleNode("/Database");
			if (root == null)
				throw new FormatException("Brak elementu Database");
			return ReadXml(root);
		}

		/// <summary>
		/// Reads the holidays written as child elements of the node, in the shape of OpenXml.
		/// </summary>
		public static HolidayCollection ReadXml(XmlNode parent)
		{
			HolidayCollection holidays = new HolidayCollection();
			foreach (XmlNode node in parent.SelectNodes("*"))
			{
				string name = node.Attributes["Name"].Value;
				if ((HolidayType)Enum.Parse(typeof(HolidayType), node.Attributes["Type"].Value) == HolidayType.Moveable)
					holidays.Add(new HolidayMoveable(name, int.Parse(node.Attributes["Offset"].Value)));
				else
				{
					Holiday holiday = new Holiday(name, int.Parse(node.Attributes["Day"].Value), int.Parse(node.Attributes["Month"].Value));
					holiday.GetDate(2000);
					holidays.Add(holiday);
				}
			}
			return holidays;
		}

		/// <summary>
		/// Writes the holidays as child elements of the element, in the shape ReadXml reads.
		/// </summary>
		public void WriteXml(XmlElement parent)
		{
			foreach (Holiday holiday in List)
			{
				XmlElement node = parent.OwnerDocument.CreateElement("Holiday");
				node.SetAttribute("Type", holiday.Type.ToString());
				node.SetAttribute("Name", holiday.Name);
				if (holiday is HolidayMoveable)
					node.SetAttribute("Offset", ((HolidayMoveable)holiday).Offset.ToString());
				else
				{
					node.SetAttribute("Day", holiday.Day.ToString());
					node.SetAttribute("Month", holiday.Month.ToString());
				}
				parent.AppendChild(node);
			}
		}

		#region CollectionBase

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			OnChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			OnChanged();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			OnChanged();
		}

		#endregion

		protected void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
