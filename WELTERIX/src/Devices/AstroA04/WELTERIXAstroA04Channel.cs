/*
 * Builds one day's schedule for an A04 channel from the owning device's operation mode. In
 * Standard mode, GetSet uses the A03 logic. In Extended mode, it takes ranges from midnight to
 * corrected sunrise and from corrected sunset to the next midnight, combines them with a
 * night-break set using &, and picks summer or winter values from that year's daylight-time
 * period. On each of the two switch days it builds both variants, cuts each one at a clock time
 * and joins them.
 */
using System;
using WELTERIX.Interfaces;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA03;
using System.Windows.Forms;
using MathSet;

namespace WELTERIX.Devices.AstroA04
{
    public class WELTERIXAstroA04Channel : WELTERIX.Devices.AstroA03.WELTERIXAstroA03Channel
    {
        public WELTERIXAstroA04Channel(WELTERIXDevice Parent, bool Enabled)
            : base(Parent, Enabled)
        { }

        /// <summary>
        /// Hides the base Device with the A04 type. The getter casts, so a parent of another device
        /// type throws InvalidCastException here, and GetSet reads the mode, time settings, sunrise
        /// and sunset through it.
        /// </summary>
        public new WELTERIXAstroA04Device Device
        {
            get { return (WELTERIXAstroA04Device)(base.Device); }
            set { base.Device = value; }
        }

        public override void Reset(bool NotifyAfterReset)
        {
            ((ISupportValueModyfication)this).BeginModyfication();
            // BeginModyfication is called through ISupportValueModyfication just before this, so
            // the base reset runs after a modification has been begun.
            base.Reset(NotifyAfterReset);
        }

        /// <summary>
        /// Date is treated as the start of the day and must carry no time of day, or the switch-day
        /// equality checks never match. Every range ends at Date.AddDays(1), and a mode other than
        /// Standard or Extended returns the empty set.
        /// </summary>
        public override Set GetSet(DateTime Date)
        {
            Set set = new Set();
            switch (Device.ModeOfOperation.OperationMode)
            {
                case ModeOfOpeartion.Mode.Standard:
                    set = base.GetSet(Date);
                    break;
                case ModeOfOpeartion.Mode.Extended:

                    // The dates of this period's Start and End choose the branch, and their times
                    // of day mark where the switch days are cut.
                    System.Globalization.DaylightTime dt = Device.TimeSettings.GetDaylightTime(Date.Year);

                    // On the day daylight time begins, winter values are kept only before
                    // dt.Start's time of day, and summer values are kept from dt.End's time of day
                    // to midnight.
                    if (Date == dt.Start.Date)
                    {
                        // In the winter half, true selects the correction paired with
                        // NightBreakWinter. The cut range below ends with CommandType.Unknown
                        // rather than a sun event.
                        Set s1 = new Set();
                        s1.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunrise));
                        s1.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                        s1 &= NightBreakWinter.GetSet(Date);
                        Set s1r = new Set();
                        s1r.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(dt.Start.TimeOfDay), CommandType.Unknown));
                        s1 &= s1r;

                        Set s2 = new Set();
                        s2.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunrise));
                        s2.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                        s2 &= NightBreakSummer.GetSet(Date);
                        Set s2r = new Set();
                        s2r.Ranges.Add(new Range(Date.Add(dt.End.TimeOfDay), CommandType.Unknown, Date.AddDays(1), CommandType.DayEnd));
                        s2 &= s2r;

                        // The halves are appended range by range, not combined with &, so ranges
                        // from both stay in the result.
                        foreach (Range r in s1.Ranges)
                            set.Ranges.Add(r);
                        foreach (Range r in s2.Ranges)
                            set.Ranges.Add(r);
                    }
                    else if (Date == dt.End.Date)
                    {
                        // This mirrors the start day: summer values are kept before dt.End's time
                        // of day, and winter values from dt.Start's time of day to midnight.
                        Set s1 = new Set();
                        s1.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunrise));
                        s1.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                        s1 &= NightBreakSummer.GetSet(Date);
                        Set s1r = new Set();
                        s1r.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(dt.End.TimeOfDay), CommandType.Unknown));
                        s1 &= s1r;

                        Set s2 = new Set();
                        s2.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunrise));
                        s2.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                        s2 &= NightBreakWinter.GetSet(Date);
                        Set s2r = new Set();
                        s2r.Ranges.Add(new Range(Date.Add(dt.Start.TimeOfDay), CommandType.Unknown, Date.AddDays(1), CommandType.DayEnd));
                        s2 &= s2r;

                        foreach (Range r in s1.Ranges)
                            set.Ranges.Add(r);
                        foreach (Range r in s2.Ranges)
                            set.Ranges.Add(r);
                    }
                    else if (dt.Start.Date < dt.End.Date)
                    {
                        // When the period falls within one calendar year, days strictly between
                        // the switch days get summer values (false correction with
                        // NightBreakSummer) and all other days get winter values. With daylight
                        // time from March to October, a July day is summer and a December day is
                        // winter.
                        if (dt.Start.Date < Date && Date < dt.End.Date)
                        {
                            set.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunrise));
                            set.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                            set &= NightBreakSummer.GetSet(Date);
                        }
                        else
                        {
                            set.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunrise));
                            set.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                            set &= NightBreakWinter.GetSet(Date);
                        }
                    }
                    else
                    {
                        // When the period crosses the year end, summer applies before the end day
                        // or after the start day. With daylight time from October to April, a
                        // January day is summer and a July day is winter.
                        if (Date < dt.End.Date || dt.Start.Date < Date)
                        {
                            set.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunrise));
                            set.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(false))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                            set &= NightBreakSummer.GetSet(Date);
                        }
                        else
                        {
                            set.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(Device.Sunrise(Date).Add(SunriseSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunrise));
                            set.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(SunsetSeasonCorrection.GetCorrection(true))), CommandType.CorrectedSunset, Date.AddDays(1), CommandType.DayEnd));
                            set &= NightBreakWinter.GetSet(Date);
                        }
                    }
                    break;
            }
            return set;
        }
    }
}
