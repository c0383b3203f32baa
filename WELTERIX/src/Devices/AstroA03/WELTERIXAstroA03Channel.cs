/*
 * Schedules an astronomical relay channel that switches on corrected sunrise and sunset times,
 * with an optional night break. It keeps separate corrections and breaks for summer time and
 * winter time. The constructor and the property setters connect four settings objects to the
 * channel's change handling, and Reset clears them before the inherited reset. In Standard mode
 * each calculation is handed to the A02 base channel. In Extended mode, GetSet builds a day's
 * on-periods as time ranges, NewGetCommand builds the timed relay commands, and the two
 * NightBreak*Active methods report whether a break edge applies on a date. Each Extended
 * calculation first picks the season from the device's daylight-saving dates for the year, and on
 * the two switch days splits the day at the switch instant.
 */
using System;
using System.Globalization;

using MathSet;
using Geography;

using WELTERIX;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA02;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.AstroA03
{
    /// <summary>
    /// The Extended calculations read ModeOfOperation, TimeSettings, NightBreakDeactivation and
    /// HolidayCollection through the A03-typed Device property. The channel therefore needs an
    /// attached WELTERIXAstroA03Device before any of them runs.
    /// </summary>
    public class WELTERIXAstroA03Channel : WELTERIXAstroA02Channel
    {
        #region Constructors

        /// <summary>
        /// Creates the four seasonal settings objects with this channel as their owner, so they
        /// exist before any property or calculation reads them. The rest of the class reads them
        /// directly, so they must never be null.
        /// </summary>
        public WELTERIXAstroA03Channel(WELTERIXDevice Parent, bool Enabled)
            : base(Parent, Enabled)
        {
            // Each object's Changed event is routed to the inherited channel_Changed handler.
            // Edits made inside a correction or break object therefore reach the channel's change
            // handling without going through the property setters below.
            sunriseSeasonCorrection = new SeasonalCorrection(this);
            sunriseSeasonCorrection.Changed += new EventHandler(channel_Changed);
            sunsetSeasonCorrection = new SeasonalCorrection(this);
            sunsetSeasonCorrection.Changed += new EventHandler(channel_Changed);
            nightBreakWinter = new NightBreak(this);
            nightBreakWinter.Changed += new EventHandler(channel_Changed);
            nightBreakSummer = new NightBreak(this);
            nightBreakSummer.Changed += new EventHandler(channel_Changed);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base Device with the A03 device type. The getter casts, so the channel must be
        /// attached to a WELTERIXAstroA03Device or reading this property throws
        /// InvalidCastException.
        /// </summary>
        public new WELTERIXAstroA03Device Device
        {
            set
            {
                base.Device = value;
            }
            get
            {
                return (WELTERIXAstroA03Device)base.Device;
            }
        }

        /// <summary>
        /// Holds the two offsets added to the device's computed sunrise: CorrectionWinter on winter
        /// days and CorrectionSummer on summer days. For example, a sunrise of 06:10 with a
        /// CorrectionSummer of 00:15 gives a summer switching time of 06:25.
        /// </summary>
        private SeasonalCorrection sunriseSeasonCorrection;

        public SeasonalCorrection SunriseSeasonCorrection
        {
            get
            {
                return sunriseSeasonCorrection;
            }
            set
            {
                // When a different object is assigned, the old instance is detached from
                // channel_Changed and the new one attached in its place.
                if (sunriseSeasonCorrection != value)
                {
                    // A null value is not supported here, because the subscription after the
                    // assignment dereferences the new object.
                    sunriseSeasonCorrection.Changed -= new EventHandler(channel_Changed);
                    sunriseSeasonCorrection = value;
                    sunriseSeasonCorrection.Changed += new EventHandler(channel_Changed);
                    // OnChanged is raised once for each real replacement; assigning the same
                    // instance again raises nothing.
                    this.OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Holds the offsets added to the device's computed sunset, chosen by season in the same
        /// way as the sunrise offsets. A negative TimeSpan moves the evening switch earlier.
        /// </summary>
        private SeasonalCorrection sunsetSeasonCorrection;

        public SeasonalCorrection SunsetSeasonCorrection
        {
            get
            {
                return sunsetSeasonCorrection;
            }
            set
            {
                // When a different object is assigned, the old instance is detached from
                // channel_Changed and the new one attached in its place.
                if (sunsetSeasonCorrection != value)
                {
                    sunsetSeasonCorrection.Changed -= new EventHandler(channel_Changed);
                    sunsetSeasonCorrection = value;
                    sunsetSeasonCorrection.Changed += new EventHandler(channel_Changed);
                    this.OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Night break used on winter days and on the winter-time part of a switch day. Its Active
        /// flag, its Begin and End times of day, GetSet and IsOutsideKeptParts drive the break
        /// handling. Begin greater than End means the break spans midnight, and the command and
        /// activity methods treat Begin equal to End as no break.
        /// </summary>
        private NightBreak nightBreakWinter;

        public NightBreak NightBreakWinter
        {
            get
            {
                return nightBreakWinter;
            }
            set
            {
                // When a different object is assigned, the old instance is detached from
                // channel_Changed and the new one attached in its place.
                if (nightBreakWinter != value)
                {
                    nightBreakWinter.Changed -= new EventHandler(channel_Changed);
                    nightBreakWinter = value;
                    nightBreakWinter.Changed += new EventHandler(channel_Changed);
                    this.OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Night break used on summer days and on the summer-time part of a switch day, handled by
        /// the same rules as the winter break.
        /// </summary>
        private NightBreak nightBreakSummer;

        public NightBreak NightBreakSummer
        {
            get
            {
                return nightBreakSummer;
            }
            set
            {
                // When a different object is assigned, the old instance is detached from
                // channel_Changed and the new one attached in its place.
                if (nightBreakSummer != value)
                {
                    nightBreakSummer.Changed -= new EventHandler(channel_Changed);
                    nightBreakSummer = value;
                    nightBreakSummer.Changed += new EventHandler(channel_Changed);
                    this.OnChanged(EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Resets the four seasonal objects, then the inherited channel state. The modification is
        /// begun on the channel first, and each sub-object is reset with notification on, so its
        /// Changed event reaches channel_Changed after that modification has begun.
        /// </summary>
        public override void Reset(bool NotifyAfterReset)
        {
            ((ISupportValueModyfication)this).BeginModyfication();

            nightBreakWinter.Reset(true);
            nightBreakSummer.Reset(true);
            sunriseSeasonCorrection.Reset(true);
            sunsetSeasonCorrection.Reset(true);

            // The base reset runs last and receives the caller's notify flag; the sub-objects
            // above are reset with notification on whatever that flag is.
            base.Reset(NotifyAfterReset);
        }

        #endregion

        #region Set calculation

        /// <summary>
        /// Returns the periods of the given day in which the channel is on. In Extended mode the
        /// span from midnight to the corrected sunrise and the span from the corrected sunset to
        /// the next midnight are intersected with the season's night-break set. Modes other than
        /// Standard and Extended yield an empty, validated set.
        /// </summary>
        public override Set GetSet(DateTime Date)
        {
            //События
            Set set = new Set();

            // Standard mode returns the base result directly and skips the validation at the end
            // of this method.
            switch (Device.ModeOfOperation.OperationMode)
            {
                case ModeOfOpeartion.Mode.Standard :
                    {
                        return base.GetSet(Date);
                    }
                case ModeOfOpeartion.Mode.Extended:
                    {
                        // The date is cut to midnight because every range is built as midnight
                        // plus a time of day. With 14:30 left in, each range would start 14:30
                        // late.
                        Date = Date.Date;
                        // The season test that follows picks summer when the start comes first in
                        // the year and the date is on or after the start date and before the end
                        // date. Otherwise it picks summer when the date is on or after the start
                        // date or before the end date. For example, with 30 March and 26 October,
                        // 15 July is summer and 26 October is not; with 5 October and 6 April, 10
                        // January is summer. If both dates fall on one day, every date counts as
                        // summer.
                        DaylightTime daylightTime = Device.TimeSettings.GetDaylightTime(Date.Year);

                        //Если летнее
                        if (daylightTime.Start.Date < daylightTime.End.Date && daylightTime.Start.Date <= Date && Date < daylightTime.End.Date ||
                            daylightTime.Start.Date >= daylightTime.End.Date && (daylightTime.Start.Date <= Date || Date < daylightTime.End.Date))
                        {
                            //День перехода на летнее время
                            if (daylightTime.Start.Date == Date)
                            {
                                // On the start day of summer time, the first part uses the winter
                                // corrections and the winter break, clipped to the span from
                                // midnight to the switch instant. For example, a morning range of
                                // 00:00 to 06:40 is cut to 00:00 to 02:00 by a 02:00 switch.
                                Set sunset = new Set();
                                sunset.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionWinter))));
                                sunset.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionWinter)), Date.AddDays(1)));
                                sunset &= nightBreakWinter.GetSet(Date);
                                Set dst = new Set();
                                dst.Ranges.Add(new Range(Date, daylightTime.Start));
                                sunset &= dst;
                                // The clipped ranges are copied into the result one by one, so
                                // that both parts of the switch day end up in the same set.
                                for (int i = 0; i < sunset.Ranges.Count; i++) set.Ranges.Add(sunset.Ranges[i]);
                                
                                // The second part of the start day uses the summer corrections and
                                // the summer break, clipped from Start plus Delta to the next
                                // midnight. Delta is the daylight-saving offset, so with a 02:00
                                // switch and a Delta of one hour, nothing is on between 02:00 and
                                // 03:00.
                                Set sunsetPrev = new Set();
                                sunsetPrev.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionSummer))));
                                sunsetPrev.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionSummer)), Date.AddDays(1)));
                                sunsetPrev &= nightBreakSummer.GetSet(Date);
                                Set dstPrev = new Set();
                                dstPrev.Ranges.Add(new Range(daylightTime.Start.Add(daylightTime.Delta), Date.AddDays(1)));
                                sunsetPrev &= dstPrev;
                                for (int i = 0; i < sunsetPrev.Ranges.Count; i++) set.Ranges.Add(sunsetPrev.Ranges[i]);
                            }
                            else set = new Set()
                            {
                                Ranges =
                                {
                                    new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionSummer))),
                                    new Range(Date.Add(Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionSummer)), Date.AddDays(1))
                                }
                            } & nightBreakSummer.GetSet(Date);
                        }
                        //День перехода на зимнее время
                        else if (daylightTime.End.Date == Date)
                        {
                            // On the end day of summer time, summer values apply from midnight to
                            // the switch instant End, and winter values apply from End to the next
                            // midnight. With End at 03:00, the summer evening range clips to
                            // nothing, while the summer morning range keeps 00:00 to 03:00.
                            Set sunset = new Set();
                            sunset.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionSummer))));
                            sunset.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionSummer)), Date.AddDays(1)));
                            sunset &= nightBreakSummer.GetSet(Date);
                            Set dst = new Set();
                            dst.Ranges.Add(new Range(Date, daylightTime.End));
                            sunset &= dst;
                            for (int i = 0; i < sunset.Ranges.Count; i++) set.Ranges.Add(sunset.Ranges[i]);

                            Set sunsetNext = new Set();
                            sunsetNext.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionWinter))));
                            sunsetNext.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionWinter)), Date.AddDays(1)));
                            sunsetNext &= nightBreakWinter.GetSet(Date);
                            Set dstNext = new Set();
                            // The winter part starts exactly at End, with no Delta gap. On the
                            // start day, by contrast, the summer part starts at Start plus Delta.
                            dstNext.Ranges.Add(new Range(daylightTime.End, Date.AddDays(1)));
                            sunsetNext &= dstNext;
                            for (int i = 0; i < sunsetNext.Ranges.Count; i++) set.Ranges.Add(sunsetNext.Ranges[i]);
                        }
                        //Зимнее время
                        else
                        {
                            // On an ordinary winter day there is one morning range and one evening
                            // range with the winter corrections, intersected with the winter
                            // break's set for the date.
                            set = new Set()
                            {
                                Ranges =
                                {
                                    new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionWinter))),
                                    new Range(Date.Add(Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionWinter)), Date.AddDays(1))
                                }
                            } & nightBreakWinter.GetSet(Date);
                        }

                        break;
                    }
                // Any other mode leaves the set empty, and it is still validated before it is
                // returned.
                default :
                    {
                        break;
                    }
            }

            // Validation runs on every Extended result, including the ones assembled from clipped
            // parts on switch days.
            set.Validate();

            return set;
        }

        /// <summary>
        /// Only Standard mode produces commands here, through the base class. Extended mode and
        /// every other mode return an empty CommandSet; Extended commands are built by
        /// NewGetCommand instead.
        /// </summary>
        public override CommandSet GetCommands(DateTime Date)
        {
            //События
            CommandSet output = new CommandSet();

            switch (Device.ModeOfOperation.OperationMode)
            {
                case ModeOfOpeartion.Mode.Standard:
                    {
                        return base.GetCommands(Date);
                    }
                default:
                    {
                        break;
                    }
            }
            return output;
        }

        /// <summary>
        /// Builds the timed relay commands for one day. Sunrise and break begin switch Off, while
        /// sunset and break end switch On. Each command gets an Executable flag derived from how
        /// the break overlaps daylight. On switch days, each season's commands are kept only on its
        /// own side of the switch instant, and TimeChange commands hand a running break over at
        /// that instant. Extended results are sorted and validated before they are returned.
        /// </summary>
        public override WELTERIXAstroCommandCollection NewGetCommand(DateTime Date)
        {
            WELTERIXAstroCommandCollection output = new WELTERIXAstroCommandCollection();

            switch (Device.ModeOfOperation.OperationMode)
            {
                case ModeOfOpeartion.Mode.Standard:
                    {
                        // Standard mode takes the base collection as it is, without the sorting
                        // and validation applied to Extended results.
                        output = base.NewGetCommand(Date);
                        break;
                    }
                case ModeOfOpeartion.Mode.Extended:
                    {
                        // The date is cut to midnight so that each command time can be built as
                        // midnight plus a time of day.
                        Date = Date.Date;
                        // The same season test as in GetSet follows. The start day therefore goes
                        // to the summer branch and the end day to the winter branch, and each is
                        // split at its switch instant there.
                        DaylightTime daylightTime = Device.TimeSettings.GetDaylightTime(Date.Year);

                        //Если летнее
                        if (daylightTime.Start.Date < daylightTime.End.Date && daylightTime.Start.Date <= Date && Date < daylightTime.End.Date ||
                            daylightTime.Start.Date >= daylightTime.End.Date && (daylightTime.Start.Date <= Date || Date < daylightTime.End.Date))
                        {
                            // The summer switching times are computed before the start-day check
                            // because both the start day and ordinary summer days use them.
                            TimeSpan sunriseSummer = Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionSummer);
                            TimeSpan sunsetSummer = Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionSummer);
                            // Sunrise switches the relay Off and sunset switches it On, so without
                            // a break the relay is on through the night.
                            WELTERIXAstroCommand sunriseCommandSummer = new WELTERIXAstroCommand(Date.Add(sunriseSummer), RelayAction.Off, AstroCommandType.Sunrise);
                            WELTERIXAstroCommand sunsetCommandSummer = new WELTERIXAstroCommand(Date.Add(sunsetSummer), RelayAction.On, AstroCommandType.Sunset);

                            //День перехода на летнее время
                            if (daylightTime.Start.Date == Date)
                            {
                                // On the start day the Prev values hold the winter-corrected
                                // times, which are used for the part of the day before the switch.
                                TimeSpan sunriseSummerPrev = Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionWinter);
                                TimeSpan sunsetSummerPrev = Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionWinter);
                                WELTERIXAstroCommand sunriseCommandSummerPrev = new WELTERIXAstroCommand(Date.Add(sunriseSummerPrev), RelayAction.Off, AstroCommandType.Sunrise);
                                WELTERIXAstroCommand sunsetCommandSummerPrev = new WELTERIXAstroCommand(Date.Add(sunsetSummerPrev), RelayAction.On, AstroCommandType.Sunset);
                                // The winter break counts on this day only if it is active, has a
                                // nonzero length, and the date is not a weekday selected in
                                // NightBreakDeactivation.
                                if (nightBreakWinter.Active && nightBreakWinter.Begin != nightBreakWinter.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                                {
                                    // When DeactivateNightBreakInHolidays is set, a holiday also
                                    // drops the break for the whole day.
                                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                                    {
                                        // Begin before End means the break lies within one day,
                                        // for example 01:00 to 05:00.
                                        if (nightBreakWinter.Begin < nightBreakWinter.End)
                                        {
                                            WELTERIXAstroCommand nightBreakCommandBeginPrev = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.Begin), RelayAction.Off, AstroCommandType.BreakBegin);
                                            WELTERIXAstroCommand nightBreakCommandEndPrev = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.End), RelayAction.On, AstroCommandType.BreakEnd);
                                            // A sunrise or sunset inside the break, and a break
                                            // edge inside daylight, are marked not executable;
                                            // otherwise the flags keep their initial values. Take
                                            // a break from 01:00 to 05:00, sunrise at 04:30 and
                                            // sunset at 20:00. Sunrise lies inside the break and
                                            // End lies within 04:30 to 20:00, so both become not
                                            // executable. Begin and sunset stay executable.
                                            if (sunriseSummerPrev < nightBreakWinter.End || nightBreakWinter.Begin < sunsetSummerPrev)
                                            {
                                                sunriseCommandSummerPrev.Executable = !(nightBreakWinter.Begin < sunriseSummerPrev && sunriseSummerPrev <= nightBreakWinter.End);
                                                sunsetCommandSummerPrev.Executable = !(nightBreakWinter.Begin < sunsetSummerPrev && sunsetSummerPrev <= nightBreakWinter.End);
                                                nightBreakCommandBeginPrev.Executable = !(sunriseSummerPrev <= nightBreakWinter.Begin && nightBreakWinter.Begin <= sunsetSummerPrev);
                                                nightBreakCommandEndPrev.Executable = !(sunriseSummerPrev <= nightBreakWinter.End && nightBreakWinter.End <= sunsetSummerPrev);
                                            }
                                            // Before the switch only winter commands count, so the
                                            // begin is kept only if it falls before Start. An end
                                            // after Start becomes a TimeChange On at Start. For
                                            // example, a 02:00 switch and a winter break from
                                            // 01:00 to 05:00 yield Begin Off at 01:00 and
                                            // TimeChange On at 02:00.
                                            if (nightBreakCommandBeginPrev.Date < daylightTime.Start)
                                            {
                                                output.Add(nightBreakCommandBeginPrev);
                                                if (nightBreakCommandEndPrev.Date < daylightTime.Start)
                                                    output.Add(nightBreakCommandEndPrev);
                                                else output.Add(new WELTERIXAstroCommand(daylightTime.Start, RelayAction.On, AstroCommandType.TimeChange));
                                            }
                                        }
                                        else
                                        {
                                            // Begin after End means the break spans midnight.
                                            // Today then holds a morning part, from midnight to
                                            // End, carried over from the previous evening, and an
                                            // evening part, from Begin to midnight, that runs into
                                            // tomorrow. Each part is kept or dropped by the rules
                                            // for the neighbouring day.
                                            DateTime prevDate = Date.AddDays(-1);
                                            DateTime nextDate = Date.AddDays(1);
                                            bool morningBreak = false, eveningBreak = false;

                                            // The morning part is dropped only when
                                            // DeactivateNightBreakInDayAfterHoliday is set and the
                                            // previous day is a selected weekday or, with holiday
                                            // deactivation on, a holiday.
                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(prevDate)))
                                            {
                                                // If the morning part is kept but the previous day
                                                // failed its weekday or holiday check, that day
                                                // emitted no evening Begin. An HDOption Off at
                                                // today's midnight then starts the break, and here
                                                // it is kept only if midnight is before the switch.
                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(prevDate))
                                                    if (Date < daylightTime.Start)
                                                        output.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption));

                                                // The morning end uses the winter End time. If it
                                                // falls after the switch, a TimeChange On at Start
                                                // takes its place, as in the single-day case.
                                                WELTERIXAstroCommand nightBreakCommandEndPrev = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.End), RelayAction.On, AstroCommandType.BreakEnd);
                                                nightBreakCommandEndPrev.Executable = !(sunriseSummerPrev <= nightBreakWinter.End && nightBreakWinter.End <= sunsetSummerPrev);
                                                if (nightBreakCommandEndPrev.Date < daylightTime.Start)
                                                    output.Add(nightBreakCommandEndPrev);
                                                else output.Add(new WELTERIXAstroCommand(daylightTime.Start, RelayAction.On, AstroCommandType.TimeChange));
                                                // morningBreak and eveningBreak record which parts
                                                // survived, so the sunrise and sunset flags are
                                                // judged only against the kept parts.
                                                morningBreak = true;
                                            }

                                            // The evening part is dropped only when
                                            // DeactivateNightBreakInDayBeforeHoliday is set and
                                            // the next day is a selected weekday or a deactivated
                                            // holiday.
                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(nextDate)))
                                            {
                                                WELTERIXAstroCommand nightBreakCommandBeginPrev = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.Begin), RelayAction.Off, AstroCommandType.BreakBegin);

                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(nextDate))
                                                    if (Date.AddDays(1) < daylightTime.Start)
                                                        output.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption));

                                                nightBreakCommandBeginPrev.Executable = !(sunriseSummerPrev <= nightBreakWinter.Begin && nightBreakWinter.Begin <= sunsetSummerPrev);
                                                if (nightBreakCommandBeginPrev.Date < daylightTime.Start)
                                                {
                                                    output.Add(nightBreakCommandBeginPrev);
                                                    output.Add(new WELTERIXAstroCommand(daylightTime.Start, RelayAction.On, AstroCommandType.TimeChange));
                                                }
                                                eveningBreak = true;
                                            }

                                            // With a break spanning midnight, the parts kept
                                            // today cover the morning up to End and the evening
                                            // from Begin. Sunrise and sunset take effect only
                                            // outside them. For example, with a break from 23:00
                                            // to 05:00, a sunrise at 04:30 is not executable
                                            // unless the morning part was deactivated, and a
                                            // sunrise at 06:00 is.
                                            sunriseCommandSummerPrev.Executable = nightBreakWinter.IsOutsideKeptParts(sunriseSummerPrev, morningBreak, eveningBreak);
                                            sunsetCommandSummerPrev.Executable = nightBreakWinter.IsOutsideKeptParts(sunsetSummerPrev, morningBreak, eveningBreak);
                                        }
                                    }
                                }
                                // Winter sunrise and sunset are kept only if they fall before the
                                // switch instant; from the switch on, their summer counterparts
                                // are used.
                                if (sunriseCommandSummerPrev.Date < daylightTime.Start) output.Add(sunriseCommandSummerPrev);
                                if (sunsetCommandSummerPrev.Date < daylightTime.Start) output.Add(sunsetCommandSummerPrev);


                                // The summer break on the start day passes the same weekday and
                                // holiday checks, but its commands are kept only from Start plus
                                // Delta, the first instant after the clock change.
                                if (nightBreakSummer.Active && nightBreakSummer.Begin != nightBreakSummer.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                                {
                                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                                    {
                                        if (nightBreakSummer.Begin < nightBreakSummer.End)
                                        {
                                            WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.Begin), RelayAction.Off, AstroCommandType.BreakBegin);
                                            WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.End), RelayAction.On, AstroCommandType.BreakEnd);
                                            if (sunriseSummer < nightBreakSummer.End || nightBreakSummer.Begin < sunsetSummer)
                                            {
                                                sunriseCommandSummer.Executable = !(nightBreakSummer.Begin < sunriseSummer && sunriseSummer <= nightBreakSummer.End);
                                                sunsetCommandSummer.Executable = !(nightBreakSummer.Begin < sunsetSummer && sunsetSummer <= nightBreakSummer.End);
                                                nightBreakCommandBegin.Executable = !(sunriseSummer <= nightBreakSummer.Begin && nightBreakSummer.Begin <= sunsetSummer);
                                                nightBreakCommandEnd.Executable = !(sunriseSummer <= nightBreakSummer.End && nightBreakSummer.End <= sunsetSummer);
                                            }

                                            // The break end is needed only if it falls after Start
                                            // plus Delta. If the begin falls before that instant,
                                            // a TimeChange Off at Start plus Delta puts the summer
                                            // break in force from the switch. With Start at 02:00,
                                            // a Delta of one hour and a break from 01:00 to 05:00,
                                            // this gives TimeChange Off at 03:00 and End On at
                                            // 05:00.
                                            if (nightBreakCommandEnd.Date > daylightTime.Start.Add(daylightTime.Delta))
                                            {
                                                output.Add(nightBreakCommandEnd);
                                                if (nightBreakCommandBegin.Date >= daylightTime.Start.Add(daylightTime.Delta))
                                                    output.Add(nightBreakCommandBegin);
                                                else output.Add(new WELTERIXAstroCommand(daylightTime.Start.Add(daylightTime.Delta),
                                                    RelayAction.Off, AstroCommandType.TimeChange));
                                            }
                                        }
                                        else
                                        {
                                            // A summer break spanning midnight on the start day is
                                            // handled evening part first, and each of its commands
                                            // is kept only from Start plus Delta.
                                            DateTime prevDate = Date.AddDays(-1);
                                            DateTime nextDate = Date.AddDays(1);
                                            bool morningBreak = false, eveningBreak = false;

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(nextDate)))
                                            {
                                                WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.Begin), RelayAction.Off, AstroCommandType.BreakBegin);

                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(nextDate))
                                                    if (Date.AddDays(1) >= daylightTime.Start.Add(daylightTime.Delta))
                                                        output.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption));

                                                nightBreakCommandBegin.Executable = !(sunriseSummer <= nightBreakSummer.Begin && nightBreakSummer.Begin <= sunsetSummer);
                                                // The evening begin, such as 23:00, is kept when it
                                                // falls at or after Start plus Delta.
                                                if (nightBreakCommandBegin.Date >= daylightTime.Start.Add(daylightTime.Delta))
                                                    output.Add(nightBreakCommandBegin);
                                                eveningBreak = true;
                                            }

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(prevDate)))
                                            {
                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(prevDate))
                                                    if (Date >= daylightTime.Start.Add(daylightTime.Delta))
                                                        output.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption));

                                                // The morning end is kept only from Start plus Delta
                                                // onward, paired with a TimeChange Off at that
                                                // instant so that the summer morning part resumes
                                                // after the switch. With Start at 02:00, a Delta of
                                                // one hour and a break from 23:00 to 05:00, this
                                                // gives TimeChange Off at 03:00 and End On at 05:00.
                                                WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.End), RelayAction.On, AstroCommandType.BreakEnd);
                                                nightBreakCommandEnd.Executable = !(sunriseSummer <= nightBreakSummer.End && nightBreakSummer.End <= sunsetSummer);
                                                if (nightBreakCommandEnd.Date >= daylightTime.Start.Add(daylightTime.Delta))
                                                {
                                                    output.Add(nightBreakCommandEnd);
                                                    output.Add(
                                                        new WELTERIXAstroCommand(daylightTime.Start.Add(daylightTime.Delta), RelayAction.Off, AstroCommandType.TimeChange));
                                                }
                                                morningBreak = true;
                                            }

                                            sunriseCommandSummer.Executable = nightBreakSummer.IsOutsideKeptParts(sunriseSummer, morningBreak, eveningBreak);
                                            sunsetCommandSummer.Executable = nightBreakSummer.IsOutsideKeptParts(sunsetSummer, morningBreak, eveningBreak);
                                        }
                                    }
                                }

                                // Summer sunrise and sunset are kept only from Start plus Delta
                                // onward; one falling earlier on the start day is dropped.
                                if (sunriseCommandSummer.Date >= daylightTime.Start.Add(daylightTime.Delta)) output.Add(sunriseCommandSummer);
                                if (sunsetCommandSummer.Date >= daylightTime.Start.Add(daylightTime.Delta)) output.Add(sunsetCommandSummer);
                            }

                            //Условие действия перерыва во время летнего времени
                            else
                            {
                                // On an ordinary summer day the same break rules apply, and every
                                // command built is added with no clipping.
                                if (nightBreakSummer.Active && nightBreakSummer.Begin != nightBreakSummer.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                                {
                                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                                    {
                                        if (nightBreakSummer.Begin < nightBreakSummer.End)
                                        {
                                            WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.Begin), RelayAction.Off, AstroCommandType.BreakBegin);
                                            WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.End), RelayAction.On, AstroCommandType.BreakEnd);
                                            if (sunriseSummer < nightBreakSummer.End || nightBreakSummer.Begin < sunsetSummer)
                                            {
                                                sunriseCommandSummer.Executable = !(nightBreakSummer.Begin < sunriseSummer && sunriseSummer <= nightBreakSummer.End);
                                                sunsetCommandSummer.Executable = !(nightBreakSummer.Begin < sunsetSummer && sunsetSummer <= nightBreakSummer.End);
                                                nightBreakCommandBegin.Executable = !(sunriseSummer <= nightBreakSummer.Begin && nightBreakSummer.Begin <= sunsetSummer);
                                                nightBreakCommandEnd.Executable = !(sunriseSummer <= nightBreakSummer.End && nightBreakSummer.End <= sunsetSummer);
                                            }
                                            // Begin and End are both added even when marked not
                                            // executable, so the flags, not their absence, show
                                            // which switching points matter.
                                            output.Add(nightBreakCommandBegin);
                                            output.Add(nightBreakCommandEnd);
                                        }
                                        else
                                        {
                                            DateTime prevDate = Date.AddDays(-1);
                                            DateTime nextDate = Date.AddDays(1);
                                            bool morningBreak = false, eveningBreak = false;

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(prevDate)))
                                            {
                                                // The HDOption Off at midnight starts a morning part
                                                // that the previous, deactivated day did not begin.
                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(prevDate))
                                                    output.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption));

                                                WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.End), RelayAction.On, AstroCommandType.BreakEnd);
                                                nightBreakCommandEnd.Executable = !(sunriseSummer <= nightBreakSummer.End && nightBreakSummer.End <= sunsetSummer);
                                                output.Add(nightBreakCommandEnd);
                                                morningBreak = true;
                                            }

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(nextDate)))
                                            {
                                                WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.Begin), RelayAction.Off, AstroCommandType.BreakBegin);

                                                // The DHOption On at the next midnight ends
                                                // tonight's evening part. The next day fails the
                                                // weekday and holiday check, so it builds no morning
                                                // commands of its own.
                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(nextDate))
                                                    output.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption));

                                                nightBreakCommandBegin.Executable = !(sunriseSummer <= nightBreakSummer.Begin && nightBreakSummer.Begin <= sunsetSummer);
                                                output.Add(nightBreakCommandBegin);
                                                eveningBreak = true;
                                            }

                                            sunriseCommandSummer.Executable = nightBreakSummer.IsOutsideKeptParts(sunriseSummer, morningBreak, eveningBreak);
                                            sunsetCommandSummer.Executable = nightBreakSummer.IsOutsideKeptParts(sunsetSummer, morningBreak, eveningBreak);
                                        }
                                    }
                                }
                                // Sunrise and sunset are always added here, carrying whatever
                                // Executable flags the break logic set.
                                output.Add(sunriseCommandSummer);
                                output.Add(sunsetCommandSummer);
                            }
                        }
                        //Зимнее время
                        else
                        {
                            // The winter switching times are computed first because both the end
                            // day and ordinary winter days use them.
                            TimeSpan sunriseWinter = Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionWinter);
                            TimeSpan sunsetWinter = Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionWinter);
                            WELTERIXAstroCommand sunriseCommandWinter = new WELTERIXAstroCommand(Date.Add(sunriseWinter), RelayAction.Off, AstroCommandType.Sunrise);
                            WELTERIXAstroCommand sunsetCommandWinter = new WELTERIXAstroCommand(Date.Add(sunsetWinter), RelayAction.On, AstroCommandType.Sunset);

                            //День перехода на зимнее время
                            if (daylightTime.End.Date == Date)
                            {
                                // On the end day the Next values hold the summer-corrected times,
                                // which are used before the switch instant End.
                                TimeSpan sunriseWinterNext = Device.Sunrise(Date).Add(sunriseSeasonCorrection.CorrectionSummer);
                                TimeSpan sunsetWinterNext = Device.Sunset(Date).Add(sunsetSeasonCorrection.CorrectionSummer);
                                WELTERIXAstroCommand sunriseCommandWinterNext = new WELTERIXAstroCommand(Date.Add(sunriseWinterNext), RelayAction.Off, AstroCommandType.Sunrise);
                                WELTERIXAstroCommand sunsetCommandWinterNext = new WELTERIXAstroCommand(Date.Add(sunsetWinterNext), RelayAction.On, AstroCommandType.Sunset);

                                if (nightBreakSummer.Active && nightBreakSummer.Begin != nightBreakSummer.End)
                                {
                                    if (!Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                                    {
                                        if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                                        {
                                            if (nightBreakSummer.Begin < nightBreakSummer.End)
                                            {
                                                WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.Begin), RelayAction.Off, AstroCommandType.BreakBegin);
                                                WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.End), RelayAction.On, AstroCommandType.BreakEnd);
                                                if (sunriseWinterNext < nightBreakSummer.End || nightBreakSummer.Begin < sunsetWinterNext)
                                                {
                                                    sunriseCommandWinterNext.Executable = !(nightBreakSummer.Begin < sunriseWinterNext && sunriseWinterNext <= nightBreakSummer.End);
                                                    sunsetCommandWinterNext.Executable = !(nightBreakSummer.Begin < sunsetWinterNext && sunsetWinterNext <= nightBreakSummer.End);
                                                    nightBreakCommandBegin.Executable = !(sunriseWinterNext <= nightBreakSummer.Begin && nightBreakSummer.Begin <= sunsetWinterNext);
                                                    nightBreakCommandEnd.Executable = !(sunriseWinterNext <= nightBreakSummer.End && nightBreakSummer.End <= sunsetWinterNext);
                                                }

                                                // Before End only summer commands count: the begin
                                                // is kept if it falls before End, and an end after
                                                // End becomes a TimeChange On at End. With End at
                                                // 03:00 and a summer break from 01:00 to 05:00, this
                                                // gives Begin Off at 01:00 and TimeChange On at
                                                // 03:00.
                                                if (nightBreakCommandBegin.Date < daylightTime.End)
                                                {
                                                    output.Add(nightBreakCommandBegin);
                                                    if (nightBreakCommandEnd.Date < daylightTime.End)
                                                        output.Add(nightBreakCommandEnd);
                                                    else output.Add(new WELTERIXAstroCommand(daylightTime.End, RelayAction.On, AstroCommandType.TimeChange));
                                                }
                                            }
                                            else
                                            {
                                                DateTime prevDate = Date.AddDays(-1);
                                                DateTime nextDate = Date.AddDays(1);
                                                bool morningBreak = false, eveningBreak = false;

                                                if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                                                    !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) &&
                                                    (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(prevDate)))
                                                {
                                                    if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) ||
                                                        Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(prevDate))
                                                        if (Date < daylightTime.End)
                                                            output.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption));

                                                    WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.End), RelayAction.On, AstroCommandType.BreakEnd);
                                                    nightBreakCommandEnd.Executable = !(sunriseWinterNext <= nightBreakSummer.End && nightBreakSummer.End <= sunsetWinterNext);
                                                    // The morning end of a summer break spanning
                                                    // midnight is kept only if it falls before End.
                                                    if (nightBreakCommandEnd.Date < daylightTime.End) output.Add(nightBreakCommandEnd);
                                                    morningBreak = true;
                                                }

                                                // Evening part of a summer break spanning midnight,
                                                // subject to tomorrow's rules. The begin is kept
                                                // only before End, and the DHOption only when
                                                // the next midnight is before End.
                                                if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                                                    !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) &&
                                                    (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(nextDate)))
                                                {
                                                    WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakSummer.Begin), RelayAction.Off, AstroCommandType.BreakBegin);

                                                    if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) ||
                                                        Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(nextDate))
                                                        if (Date.AddDays(1) < daylightTime.End)
                                                            output.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption));

                                                    nightBreakCommandBegin.Executable = !(sunriseWinterNext <= nightBreakSummer.Begin && nightBreakSummer.Begin <= sunsetWinterNext);
                                                    if (nightBreakCommandBegin.Date < daylightTime.End) output.Add(nightBreakCommandBegin);
                                                    eveningBreak = true;
                                                }

                                                // The summer sunrise and sunset flags on the end day
                                                // are judged against the summer break parts kept
                                                // above.
                                                sunriseCommandWinterNext.Executable = nightBreakSummer.IsOutsideKeptParts(sunriseWinterNext, morningBreak, eveningBreak);
                                                sunsetCommandWinterNext.Executable = nightBreakSummer.IsOutsideKeptParts(sunsetWinterNext, morningBreak, eveningBreak);
                                            }
                                        }
                                    }

                                    // Summer sunrise and sunset are kept only if they fall before
                                    // End.
                                    if (sunriseCommandWinterNext.Date < daylightTime.End) output.Add(sunriseCommandWinterNext);
                                    if (sunsetCommandWinterNext.Date < daylightTime.End) output.Add(sunsetCommandWinterNext);
                                }


                                // The winter break on the end day uses the normal weekday and
                                // holiday rules, and every command it produces is kept only from
                                // End onward.
                                if (nightBreakWinter.Active && nightBreakWinter.Begin != nightBreakWinter.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                                {
                                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                                    {
                                        if (nightBreakWinter.Begin < nightBreakWinter.End)
                                        {
                                            WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.Begin), RelayAction.Off, AstroCommandType.BreakBegin);
                                            WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.End), RelayAction.On, AstroCommandType.BreakEnd);
                                            if (sunriseWinter < nightBreakWinter.End || nightBreakWinter.Begin < sunsetWinter)
                                            {
                                                sunriseCommandWinter.Executable = !(nightBreakWinter.Begin < sunriseWinter && sunriseWinter <= nightBreakWinter.End);
                                                sunsetCommandWinter.Executable = !(nightBreakWinter.Begin < sunsetWinter && sunsetWinter <= nightBreakWinter.End);
                                                nightBreakCommandBegin.Executable = !(sunriseWinter <= nightBreakWinter.Begin && nightBreakWinter.Begin <= sunsetWinter);
                                                nightBreakCommandEnd.Executable = !(sunriseWinter <= nightBreakWinter.End && nightBreakWinter.End <= sunsetWinter);
                                            }

                                            // The winter end is needed only at or after End. A
                                            // begin before End becomes a TimeChange Off at End,
                                            // which puts the winter break in force from the
                                            // switch. With End at 03:00 and a break from 01:00 to
                                            // 05:00, this gives TimeChange Off at 03:00 and End On
                                            // at 05:00.
                                            if (nightBreakCommandEnd.Date >= daylightTime.End)
                                            {
                                                output.Add(nightBreakCommandEnd);
                                                if (nightBreakCommandBegin.Date >= daylightTime.End)
                                                    output.Add(nightBreakCommandBegin);
                                                else output.Add(new WELTERIXAstroCommand(daylightTime.End, RelayAction.Off, AstroCommandType.TimeChange));
                                            }
                                        }
                                        else
                                        {
                                            DateTime prevDate = Date.AddDays(-1);
                                            DateTime nextDate = Date.AddDays(1);
                                            bool morningBreak = false, eveningBreak = false;

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(prevDate)))
                                            {
                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(prevDate))
                                                    if (Date >= daylightTime.End)
                                                        output.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption));

                                                WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.End), RelayAction.On, AstroCommandType.BreakEnd);
                                                nightBreakCommandEnd.Executable = !(sunriseWinter <= nightBreakWinter.End && nightBreakWinter.End <= sunsetWinter);
                                                // A kept morning end at or after End is paired with
                                                // a TimeChange Off at End, so the morning part of
                                                // the winter break resumes from the switch.
                                                if (nightBreakCommandEnd.Date >= daylightTime.End)
                                                {
                                                    output.Add(nightBreakCommandEnd);
                                                    output.Add(new WELTERIXAstroCommand(daylightTime.End, RelayAction.Off, AstroCommandType.TimeChange));
                                                }
                                                morningBreak = true;
                                            }

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(nextDate)))
                                            {
                                                WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.Begin), RelayAction.Off, AstroCommandType.BreakBegin);

                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(nextDate))
                                                    if (Date.AddDays(1) >= daylightTime.End)
                                                        output.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption));

                                                nightBreakCommandBegin.Executable = !(sunriseWinter <= nightBreakWinter.Begin && nightBreakWinter.Begin <= sunsetWinter);
                                                // The evening begin is kept from End onward, which
                                                // holds for any begin later than the switch instant.
                                                if (nightBreakCommandBegin.Date >= daylightTime.End) output.Add(nightBreakCommandBegin);
                                                eveningBreak = true;
                                            }

                                            sunriseCommandWinter.Executable = nightBreakWinter.IsOutsideKeptParts(sunriseWinter, morningBreak, eveningBreak);
                                            sunsetCommandWinter.Executable = nightBreakWinter.IsOutsideKeptParts(sunsetWinter, morningBreak, eveningBreak);
                                        }
                                    }
                                }

                                // Winter sunrise and sunset are kept from End onward; one falling
                                // before End is dropped.
                                if (sunriseCommandWinter.Date >= daylightTime.End) output.Add(sunriseCommandWinter);
                                if (sunsetCommandWinter.Date >= daylightTime.End) output.Add(sunsetCommandWinter);
                            }
                            //Условие действия перерыва во время зимнего времени
                            else
                            {
                                // On an ordinary winter day the winter break rules apply, and
                                // every command built is added with no clipping.
                                if (nightBreakWinter.Active && nightBreakWinter.Begin != nightBreakWinter.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                                {
                                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                                    {
                                        if (nightBreakWinter.Begin < nightBreakWinter.End)
                                        {
                                            WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.Begin), RelayAction.Off, AstroCommandType.BreakBegin);
                                            WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.End), RelayAction.On, AstroCommandType.BreakEnd);
                                            if (sunriseWinter < nightBreakWinter.End || nightBreakWinter.Begin < sunsetWinter)
                                            {
                                                sunriseCommandWinter.Executable = !(nightBreakWinter.Begin < sunriseWinter && sunriseWinter <= nightBreakWinter.End);
                                                sunsetCommandWinter.Executable = !(nightBreakWinter.Begin < sunsetWinter && sunsetWinter <= nightBreakWinter.End);
                                                nightBreakCommandBegin.Executable = !(sunriseWinter <= nightBreakWinter.Begin && nightBreakWinter.Begin <= sunsetWinter);
                                                nightBreakCommandEnd.Executable = !(sunriseWinter <= nightBreakWinter.End && nightBreakWinter.End <= sunsetWinter);
                                            }

                                            output.Add(nightBreakCommandBegin);
                                            output.Add(nightBreakCommandEnd);
                                        }
                                        else
                                        {
                                            DateTime prevDate = Date.AddDays(-1);
                                            DateTime nextDate = Date.AddDays(1);
                                            bool morningBreak = false, eveningBreak = false;

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(prevDate)))
                                            {
                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(prevDate))
                                                    output.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption));

                                                WELTERIXAstroCommand nightBreakCommandEnd = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.End), RelayAction.On, AstroCommandType.BreakEnd);
                                                nightBreakCommandEnd.Executable = !(sunriseWinter <= nightBreakWinter.End && nightBreakWinter.End <= sunsetWinter);
                                                output.Add(nightBreakCommandEnd);
                                                morningBreak = true;
                                            }

                                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                                                !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) &&
                                                (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(nextDate)))
                                            {
                                                WELTERIXAstroCommand nightBreakCommandBegin = new WELTERIXAstroCommand(Date.Add(nightBreakWinter.Begin), RelayAction.Off, AstroCommandType.BreakBegin);

                                                if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) ||
                                                    Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(nextDate))
                                                    output.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption));

                                                nightBreakCommandBegin.Executable = !(sunriseWinter <= nightBreakWinter.Begin && nightBreakWinter.Begin <= sunsetWinter);
                                                output.Add(nightBreakCommandBegin);
                                                eveningBreak = true;
                                            }

                                            sunriseCommandWinter.Executable = nightBreakWinter.IsOutsideKeptParts(sunriseWinter, morningBreak, eveningBreak);
                                            sunsetCommandWinter.Executable = nightBreakWinter.IsOutsideKeptParts(sunsetWinter, morningBreak, eveningBreak);
                                        }
                                    }
                                }
                                // Sunrise and sunset are always added here, carrying whatever
                                // Executable flags the break logic set.
                                output.Add(sunriseCommandWinter);
                                output.Add(sunsetCommandWinter);
                            }
                        }

                        // Sorting is needed because commands are added section by section, not in
                        // time order. For example, on the start day a summer End at 05:00 is added
                        // before a TimeChange at 03:00.
                        output.Sort();
                        // Validation runs only on Extended results, after sorting.
                        output.Validate();
                        break;
                    }
                // Any other mode returns the empty collection created at the start.
                default:
                    break;
            }
            return output;
        }

        #endregion

        #region General data functions

        /// <summary>
        /// Reports whether the break's begin applies on the given date. In Extended mode the break
        /// is chosen by the season test, so a start day uses the summer break and an end day the
        /// winter break. A single-day break counts whenever the day passes the active, nonzero,
        /// weekday and holiday checks. A break spanning midnight also needs its evening part kept
        /// under the next day's rule. Any other mode returns false.
        /// </summary>
        public override bool NightBreakBeginActive(DateTime Date)
        {
            switch (Device.ModeOfOperation.OperationMode)
            {
                case ModeOfOpeartion.Mode.Standard:
                    {
                        return base.NightBreakBeginActive(Date);
                    }
                case ModeOfOpeartion.Mode.Extended:
                    {
                        NightBreak nightBreak;

                        // Date keeps its time of day here. The season test compares it only with
                        // midnight dates, so any time on a day gives the same season as that day's
                        // midnight.
                        DaylightTime daylightTime = Device.TimeSettings.GetDaylightTime(Date.Year);
                        if (daylightTime.Start.Date < daylightTime.End.Date && daylightTime.Start.Date <= Date && Date < daylightTime.End.Date ||
                            daylightTime.Start.Date >= daylightTime.End.Date && (daylightTime.Start.Date <= Date || Date < daylightTime.End.Date))
                            nightBreak = nightBreakSummer;
                        else nightBreak = nightBreakWinter;

                        if (nightBreak.Active && nightBreak.Begin != nightBreak.End &&
                            !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                        {
                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                            {
                                // A break within one day has its begin on the same date, so the
                                // next day plays no part.
                                if (nightBreak.Begin < nightBreak.End) return true;

                                // For a break spanning midnight, the begin opens the evening part,
                                // which is dropped under the same DayBeforeHoliday rule that
                                // NewGetCommand applies.
                                DateTime nextDate = Date.AddDays(1);
                                if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                                    !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDate) &&
                                    (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(nextDate)))
                                    return true;
                            }
                        }
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Reports whether the break's end applies on the given date, choosing the break by season
        /// as NightBreakBeginActive does. A break spanning midnight ends in the morning part left
        /// over from the previous evening, so that part is judged by the previous day's rule.
        /// </summary>
        public override bool NightBreakEndActive(DateTime Date)
        {
            switch (Device.ModeOfOperation.OperationMode)
            {
                case ModeOfOpeartion.Mode.Standard:
                    {
                        return base.NightBreakEndActive(Date);
                    }
                case ModeOfOpeartion.Mode.Extended:
                    {
                        NightBreak nightBreak;

                        DaylightTime daylightTime = Device.TimeSettings.GetDaylightTime(Date.Year);
                        if (daylightTime.Start.Date < daylightTime.End.Date && daylightTime.Start.Date <= Date && Date < daylightTime.End.Date ||
                            daylightTime.Start.Date >= daylightTime.End.Date && (daylightTime.Start.Date <= Date || Date < daylightTime.End.Date))
                            nightBreak = nightBreakSummer;
                        else nightBreak = nightBreakWinter;

                        if (nightBreak.Active && nightBreak.Begin != nightBreak.End &&
                            !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                        {
                            if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                            {
                                // A break within one day ends on the same date, so the previous
                                // day plays no part.
                                if (nightBreak.Begin < nightBreak.End) return true;

                                // The morning part is dropped only when
                                // DeactivateNightBreakInDayAfterHoliday is set and the previous
                                // day is a selected weekday or a deactivated holiday, matching
                                // NewGetCommand.
                                DateTime prevDate = Date.AddDays(-1);
                                if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                                    !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDate) &&
                                    (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(prevDate)))
                                    return true;
                            }

                        }

                        break;
                    }
            }

            // Modes other than Standard and Extended, and every failed check, end here with false.
            return false;
        }

        #endregion
    }
}
