/*
 * Stores separate winter and summer time corrections for an astro channel and picks one for a date
 * by asking whether the device's daylight-saving period for that year covers it. The two
 * corrections travel as two bytes in sign-and-magnitude form. Both setters and SetArray raise
 * Changed through OnChanged, and Reset raises it only on request.
 */
using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.AstroA03
{
	[NewTypeAttribute]
	public class SeasonalCorrection : WELTERIX.Devices.Astro.CorrectionBase
	{
		public override int Size
		{
			get { return 2; }
		}

		private TimeSpan correctionWinter;
		public TimeSpan CorrectionWinter
		{
			get { return correctionWinter; }
			set 
			{
				correctionWinter = value;
				OnChanged(EventArgs.Empty);
			}
		}

		private TimeSpan correctionSummer;
		public TimeSpan CorrectionSummer
		{
			get { return correctionSummer; }
			set
			{
				correctionSummer = value;
				OnChanged(EventArgs.Empty);
			}
		}

		#region Constructors

		public SeasonalCorrection()
		{
			correctionSummer = Zero;
			correctionWinter = Zero;
		}
		
		public SeasonalCorrection(Devices.Astro.WELTERIXAstroChannel Channel) : base(Channel)
		{
			correctionSummer = Zero;
			correctionWinter = Zero;
		}
		
		public SeasonalCorrection(TimeSpan WinterCorrection, TimeSpan SummerCorrection)
		{
			correctionWinter = WinterCorrection;
			correctionSummer = SummerCorrection;
		}
		
		public SeasonalCorrection(Devices.Astro.WELTERIXAstroChannel Channel, TimeSpan WinterCorrection, TimeSpan SummerCorrection) : base(Channel)
		{
			correctionWinter = WinterCorrection;
			correctionSummer = SummerCorrection;
		}

		#endregion

		/// <summary>
		/// Unlike the setters, zeroing here notifies only when asked.
		/// </summary>
		public override void Reset(bool NotifyAfterReset)
		{
			correctionSummer = Zero;
			correctionWinter = Zero;
			if (NotifyAfterReset)
				OnChanged(EventArgs.Empty);
		}

		public TimeSpan GetCorrection(bool Winter)
		{
			if (Winter) return correctionWinter;
			return correctionSummer;
		}

		/// <summary>
		/// Dereferences Channel.Device, so Channel must be set; the check uses the date's midnight,
		/// so the whole day gets one correction.
		/// </summary>
		public override TimeSpan GetCorrection(DateTime Date)
		{
			if (!TimeZone.IsDaylightSavingTime(Date.Date, Channel.Device.TimeSettings.GetDaylightTime(Date.Year)))
				return correctionWinter;
			else
				return correctionSummer;
		}

		#region ISupportByteArray

		/// <summary>
		/// Bit 7 flags a negative value and the low bits hold whole minutes: a winter correction of
		/// -15 minutes gives 15 | 0x80 = 0x8F, and +20 gives 0x14; fractional minutes are lost in
		/// the byte casts.
		/// </summary>
		public override byte[] GetArray()
		{
			byte[] b = new byte[Size];
			if (correctionWinter.TotalMinutes < 0)
				b[0] = (byte)((byte)(-correctionWinter.TotalMinutes) | 0x80);
			else
				b[0] = (byte)correctionWinter.TotalMinutes;

			if (correctionSummer.TotalMinutes < 0)
				b[1] = (byte)((byte)(-correctionSummer.TotalMinutes) | 0x80);
			else
				b[1] = (byte)correctionSummer.TotalMinutes;
			return b;
		}

		public override bool SetArray(byte[] Array)
		{
			if (Array != null)
			{
				if (Array.Length == Size)
				{
					// Reverses GetArray: 0x8F has bit 7 set, so 0x8F & 0x7F = 15 becomes -15
					// minutes; a two-byte array is always accepted and Changed is raised.
					if ((Array[0] & 0x80) == 0x00)
						correctionWinter = new TimeSpan(0, Array[0], 0);
					else
						correctionWinter = new TimeSpan(0, -(Array[0] & 0x7F), 0);

					if ((Array[1] & 0x80) == 0x00)
						correctionSummer = new TimeSpan(0, Array[1], 0);
					else
						correctionSummer = new TimeSpan(0, -(Array[1] & 0x7F), 0);

					OnChanged(EventArgs.Empty);

					return true;
				}
				else
					throw new ArgumentException("Size must be equal 2 items");
			}
			else
				throw new ArgumentNullException("Data can not be null");
		}

		#endregion

		private static TimeSpan Zero = new TimeSpan();
		private static TimeSpan MinValue = new TimeSpan(0, -99, 0);
		private static TimeSpan MaxValue = new TimeSpan(0, 99, 0);
	}
}
