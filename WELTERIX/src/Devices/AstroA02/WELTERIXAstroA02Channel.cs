/*
 * Computes the daily switching schedule of one astronomical channel: the relay is on from sunset
 * to sunrise, each shifted by its own correction, with an optional night break cut out of that
 * span. GetSet turns a day into a set of on-time ranges and splits it where daylight saving time
 * starts or ends. GetCommands and NewGetCommand turn the same times into timed relay commands, and
 * their range overloads loop one day at a time. NewGetCommand, NightBreakBeginActive and
 * NightBreakEndActive apply the same rules from the device's NightBreakDeactivation settings and
 * holiday collection. CalculateEnergyConsumption clips a multi-day set, applies the once command
 * and splits the on-time by tariff.
 */
using System;
using System.Collections.Generic;
using WELTERIX.Devices.Astro;
using WELTERIX.Interfaces;
using MathSet;
using System.Globalization;

namespace WELTERIX.Devices.AstroA02
{
    /// <summary>
    /// Each of the four parts belongs to one channel at a time: the constructor and every setter
    /// keep exactly one channel_Changed subscription on the current part, so changes inside a part
    /// reach this channel.
    /// </summary>
    public class WELTERIXAstroA02Channel : WELTERIXAstroChannel
    {
        /// <summary>
        /// The sunrise and sunset corrections are separate instances, each built with this channel
        /// as owner; GetCorrection(Date) returns a TimeSpan that is added to the device's sun time
        /// for that day.
        /// </summary>
        Correction sunriseCorrection;
        Correction sunsetCorrection;
        NightBreak nightBreak;
        /// <summary>
        /// Unlike the other parts it is built without a reference to the channel, and among the
        /// calculations here only CalculateEnergyConsumption reads it.
        /// </summary>
        OnceCommand onceCommand;

        #region WELTERIXAstroA02Channel Members

        /// <summary>
        /// Each part is created and subscribed here, so a later Changed on any part reaches
        /// channel_Changed; the setters move that subscription when a part is replaced.
        /// </summary>
        public WELTERIXAstroA02Channel(WELTERIXDevice Parent, bool Enabled) : base(Parent, Enabled)
        {
            this.sunriseCorrection = new Correction(this);

            this.sunriseCorrection.Changed += new EventHandler(channel_Changed);

            this.sunsetCorrection = new Correction(this);

            this.sunsetCorrection.Changed += new EventHandler(channel_Changed);

            this.nightBreak = new NightBreak(this);

            this.nightBreak.Changed += new EventHandler(channel_Changed);

            this.onceCommand = new OnceCommand();

            this.onceCommand.Changed += new EventHandler(channel_Changed);
        }

        /// <summary>
        /// Hides the base property with a typed view; reading it throws InvalidCastException if the
        /// base Device holds a device of another type. Sunrise, Sunset, TimeSettings,
        /// NightBreakDeactivation and HolidayCollection are all read through it.
        /// </summary>
        public new WELTERIXAstroA02Device Device
        {
            get { return (WELTERIXAstroA02Device)base.Device; }
            set { base.Device = value; }
        }

        public OnceCommand OnceCommand
        {
            get { return this.onceCommand; }
            // Null throws, assigning the same instance does nothing, and otherwise the handler
            // moves from the old part to the new one before OnChanged is raised once. Removing a
            // newly created delegate works because delegates compare equal by target and method.
            // The three setters below follow the same steps.
            set
            {
                if (value != null)
                {
                    if (this.onceCommand != value)
                    {
                        this.onceCommand.Changed -= new EventHandler(this.channel_Changed);
                        this.onceCommand = value;
                        this.onceCommand.Changed += new EventHandler(this.channel_Changed);
                        this.OnChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    throw new ArgumentNullException("OnceCommand");
                }
            }
        }
        public Correction SunriseCorrection
        {
            get { return this.sunriseCorrection; }
            set 
            {
                if (value != null)
                {
                    if (this.sunriseCorrection != value)
                    {
                        this.sunriseCorrection.Changed -= new EventHandler(this.channel_Changed);
                        this.sunriseCorrection = value;
                        this.sunriseCorrection.Changed += new EventHandler(this.channel_Changed);
                        this.OnChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    throw new ArgumentNullException("SunriseCorrection");
                }
            }
        }

        public Correction SunsetCorrection
        {
            get { return this.sunsetCorrection; }
            set 
            {
                if (value != null)
                {
                    if (this.sunsetCorrection != value)
                    {
                        this.sunsetCorrection.Changed -= new EventHandler(this.channel_Changed);
                        this.sunsetCorrection = value;
                        this.sunsetCorrection.Changed += new EventHandler(this.channel_Changed);
                        this.OnChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    throw new ArgumentNullException("SunserCorrection");
                }
            }
        }

        public NightBreak NightBreak
        {
            get { return this.nightBreak; }
            set 
            {
                if (value != null)
                {
                    if (this.nightBreak != value)
                    {
                        this.nightBreak.Changed -= new EventHandler(this.channel_Changed);
                        this.nightBreak = value;
                        this.nightBreak.Changed += new EventHandler(this.channel_Changed);
                        this.OnChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    throw new ArgumentNullException("NightBreak");
                }
            }
        }

        #endregion

        #region WELTERIXAstroA01Channel Members

        /// <summary>
        /// The four parts are reset between BeginModyfication and EndModyfication; each part gets
        /// true, and NotifyAfterReset is passed only to the closing EndModyfication call.
        /// </summary>
        public override void Reset(bool NotifyAfterReset)
        {
            ((ISupportValueModyfication)this).BeginModyfication();

            this.sunriseCorrection.Reset(true);
            this.sunsetCorrection.Reset(true);
            this.nightBreak.Reset(true);
            this.onceCommand.Reset(true);

            ((ISupportValueModyfication)this).EndModyfication(NotifyAfterReset);
        }

        /// <summary>
        /// Returns the on-time of one day as ranges from midnight to corrected sunrise and from
        /// corrected sunset to next midnight, intersected with the night break's set for that day.
        /// Date is truncated to midnight first, so any time of day passed in is ignored.
        /// </summary>
        public override MathSet.Set GetSet(DateTime Date)
        {
            Set Result = new Set();
            Date = Date.Date;

            DaylightTime dlt = this.Device.TimeSettings.GetDaylightTime(Date.Year);

            // Tells whether Date lies in daylight saving time. When Start falls before End in the
            // year, the test is Start <= Date < End; otherwise the period wraps over the new year
            // and either side is enough. Dates compare by day only, so the start day counts as
            // inside and the end day as outside.
            if ((dlt.Start.Date < dlt.End.Date)
                ? ((dlt.Start.Date <= Date) && (Date < dlt.End.Date))
                : ((dlt.Start.Date <= Date) || (Date < dlt.End.Date)))
            {
                // On the day clocks go forward the day is built twice: one copy is cut to midnight
                // through dlt.Start, the other to dlt.Start plus Delta through next midnight, so
                // the skipped span gets no on-time. For example, with Start at 02:00 and a
                // one-hour Delta, on-time from 02:00 to 03:00 is dropped.
                if (dlt.Start.Date == Date)
                {
                    Set DayTimeA = new Set();

                    DayTimeA.Ranges.Add(new Range(Date, Date.Add(this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date)))));
                    DayTimeA.Ranges.Add(new Range(Date.Add(this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                    DayTimeA = DayTimeA & this.nightBreak.GetSet(Date);

                    Set DayTimeA1 = new Set();
                    DayTimeA1.Ranges.Add(new Range(Date, dlt.Start));

                    DayTimeA = DayTimeA & DayTimeA1;

                    for (int i = 0; i < DayTimeA.Ranges.Count; i++)
                    {
                        Result.Ranges.Add(DayTimeA.Ranges[i]);
                    }

                    Set DayTimeB = new Set();
                    DayTimeB.Ranges.Add(new Range(Date, Date.Add(this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date)))));
                    DayTimeB.Ranges.Add(new Range(Date.Add(this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                    DayTimeB = DayTimeB & this.nightBreak.GetSet(Date);

                    Set DayTimeB1 = new Set();
                    DayTimeB1.Ranges.Add(new Range(dlt.Start.Add(dlt.Delta), Date.AddDays(1)));

                    DayTimeB = DayTimeB & DayTimeB1;

                    for (int i = 0; i < DayTimeB.Ranges.Count; i++)
                    {
                        Result.Ranges.Add(DayTimeB.Ranges[i]);
                    }
                }
                else
                {
                    // An ordinary day inside daylight saving time: both sun ranges are combined
                    // with the night break set in one expression.
                    Result = new Set()
                    {
                        Ranges = 
                        {
                            new Range(Date, Date.Add(this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date)))),
                            new Range(Date.Add(this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date))), Date.AddDays(1))
                        }

                    } & this.nightBreak.GetSet(Date);
                }
            }
            else
            {
                // On the day clocks go back the day is split at dlt.End into two copies that
                // together cover the whole day, so nothing is dropped; the repeated hour is
                // counted in CalculateEnergyConsumption instead.
                if (dlt.End.Date == Date)
                {
                    Set DayTimeA = new Set();
                    DayTimeA.Ranges.Add(new Range(Date, Date.Add(this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date)))));
                    DayTimeA.Ranges.Add(new Range(Date.Add(this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                    DayTimeA = DayTimeA & this.nightBreak.GetSet(Date);

                    Set DayTimeA1 = new Set();
                    DayTimeA1.Ranges.Add(new Range(Date, dlt.End));

                    DayTimeA = DayTimeA & DayTimeA1;

                    for (int i = 0; i < DayTimeA.Ranges.Count; i++)
                    {
                        Result.Ranges.Add(DayTimeA.Ranges[i]);
                    }

                    Set DayTimeB = new Set();
                    DayTimeB.Ranges.Add(new Range(Date, Date.Add(this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date)))));
                    DayTimeB.Ranges.Add(new Range(Date.Add(this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                    DayTimeB = DayTimeB & this.nightBreak.GetSet(Date);

                    Set DayTimeB1 = new Set();
                    DayTimeB1.Ranges.Add(new Range(dlt.End, Date.AddDays(1)));

                    DayTimeB = DayTimeB & DayTimeB1;

                    for (int i = 0; i < DayTimeB.Ranges.Count; i++)
                    {
                        Result.Ranges.Add(DayTimeB.Ranges[i]);
                    }
                }
                else
                {
                    // An ordinary day outside daylight saving time, built the same way as an
                    // ordinary day inside it.
                    Result = new Set()
                    {
                        Ranges = 
                        {
                            new Range(Date, Date.Add(this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date)))),
                            new Range(Date.Add(this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date))), Date.AddDays(1))
                        }

                    } & this.nightBreak.GetSet(Date);
                }
            }

            // Validate runs on the result of every branch before it is returned.
            Result.Validate();

            return Result;
        }

        /// <summary>
        /// The night break's own commands plus sunrise switching Off and sunset switching On, each
        /// at Date plus the corrected sun time, sorted. This method itself applies no
        /// NightBreakDeactivation rules and sets no Executable flags.
        /// </summary>
        public override CommandSet GetCommands(DateTime Date)
        {
            CommandSet Result = new CommandSet();

            Date = Date.Date;

            Result.AddRange(this.nightBreak.GetCommand(Date));
            Result.Add(new Command(Date.Add(this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date))),
                CommandType.Sunrise, true, RelayState.Off, CommandPriority.Normal));
            Result.Add(new Command(Date.Add(this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date))),
                CommandType.Sunset, true, RelayState.On, CommandPriority.Normal));

            Result.Sort();
            return Result;
        }

        /// <summary>
        /// Builds one day's commands: sunrise switches the relay Off, sunset On, and a night break
        /// adds BreakBegin Off and BreakEnd On. Every command is added, but Executable is cleared
        /// on any command that falls where the relay is already in the state that command sets.
        /// </summary>
        public override WELTERIXAstroCommandCollection NewGetCommand(DateTime Date)
        {

            WELTERIXAstroCommandCollection Result = new WELTERIXAstroCommandCollection();

            Date = Date.Date;

            // Corrected sun times are kept as offsets from midnight so they can be compared
            // directly with nightBreak.Begin and End, which are offsets within the same day.
            TimeSpan Sunrize = this.Device.Sunrise(Date).Add(this.sunriseCorrection.GetCorrection(Date));
            TimeSpan Sunset = this.Device.Sunset(Date).Add(this.sunsetCorrection.GetCorrection(Date));

            WELTERIXAstroCommand Beg = new WELTERIXAstroCommand(Date.Add(Sunrize), RelayAction.Off, AstroCommandType.Sunrise, CommandPriority.Normal);
            WELTERIXAstroCommand End = new WELTERIXAstroCommand(Date.Add(Sunset), RelayAction.On, AstroCommandType.Sunset, CommandPriority.Normal);

            // The break applies only if it is active and has nonzero length, today is not a day
            // picked in NightBreakDeactivation, and today is not a holiday while holiday
            // deactivation is on. Otherwise only the two sun commands are returned.
            if (nightBreak.Active && nightBreak.Begin != nightBreak.End && !this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (!(this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && this.Device.HolidayCollection.IsHoliday(Date)))
                {
                    // A break inside one day, such as 01:00 to 04:00.
                    if (nightBreak.Begin < nightBreak.End)
                    {
                        WELTERIXAstroCommand BreakBeg = new WELTERIXAstroCommand(Date.Add(nightBreak.Begin), RelayAction.Off,
                            AstroCommandType.BreakBegin, CommandPriority.Normal);

                        WELTERIXAstroCommand BreakEnd = new WELTERIXAstroCommand(Date.Add(nightBreak.End), RelayAction.On,
                            AstroCommandType.BreakEnd, CommandPriority.Normal);
                        
                        // Flags are reworked only when the break and the dark hours can meet. With
                        // sunrise 06:10, sunset 17:30 and a break from 05:00 to 07:00, sunrise
                        // falls inside the break and the 07:00 break end falls in daylight, so
                        // both are marked not executable, while sunset and the break begin stay
                        // executable.
                        if (Sunrize < nightBreak.End || nightBreak.Begin < Sunset)
                        {
                            Beg.Executable = !(nightBreak.Begin < Sunrize && Sunrize <= nightBreak.End);
                            End.Executable = !(nightBreak.Begin < Sunset && Sunset <= nightBreak.End);
                            BreakBeg.Executable = !(Sunrize <= nightBreak.Begin && nightBreak.Begin <= Sunset);
                            BreakEnd.Executable = !(Sunrize <= nightBreak.End && nightBreak.End <= Sunset);
                        }

                        Result.Add(BreakBeg);
                        Result.Add(BreakEnd);
                    }
                    else
                    {
                        // A break crossing midnight, such as 23:00 to 05:00: today holds a morning
                        // part from midnight to End, continuing yesterday's break, and an evening
                        // part from Begin to midnight. morningBreak and eveningBreak record which
                        // parts are kept.
                        DateTime prevDay = Date.AddDays(-1);
                        DateTime nextDay = Date.AddDays(1);
                        bool morningBreak = false, eveningBreak = false;

                        // The morning part is kept unless day-after-holiday deactivation is on and
                        // yesterday was a picked day or, with holiday deactivation on, a holiday.
                        if (!this.Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                            (!this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDay) 
                             && (!this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || 
                             !this.Device.HolidayCollection.IsHoliday(prevDay))))
                        {
                            // If the morning part is kept although yesterday's break was
                            // deactivated, no break began last evening, so an Off HDOption command
                            // at today's midnight opens the morning part.
                            if (this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDay) || 
                                (this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays &&
                                this.Device.HolidayCollection.IsHoliday(prevDay)))
                            {
                                Result.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption, CommandPriority.Normal));
                            }

                            WELTERIXAstroCommand BreakEnd = new WELTERIXAstroCommand(Date.Add(nightBreak.End), RelayAction.On,
                                AstroCommandType.BreakEnd, CommandPriority.Normal);

                            BreakEnd.Executable = !(Sunrize <= nightBreak.End && nightBreak.End <= Sunset);

                            Result.Add(BreakEnd);
                            morningBreak = true;
                        }

                        // The evening part is kept under the mirror rule, which checks tomorrow
                        // against the day-before-holiday option.
                        if (!this.Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                            (!this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDay)
                             && (!this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays ||
                             !this.Device.HolidayCollection.IsHoliday(nextDay))))
                        {
                            WELTERIXAstroCommand BreakBeg = new WELTERIXAstroCommand(Date.Add(nightBreak.Begin), RelayAction.Off,
                                AstroCommandType.BreakBegin, CommandPriority.Normal);

                            // If tomorrow's break is deactivated, its morning part will not run,
                            // so an On DHOption command at next midnight closes tonight's evening
                            // part.
                            if (this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(nextDay) ||
                                (this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays &&
                                this.Device.HolidayCollection.IsHoliday(nextDay)))
                            {
                                Result.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption, CommandPriority.Normal));
                            }

                            BreakBeg.Executable = !(Sunrize <= nightBreak.Begin && nightBreak.Begin <= Sunset);

                            Result.Add(BreakBeg);
                            eveningBreak = true;
                        }

                        // With a break crossing midnight, sunrise or sunset is executable only if
                        // it falls outside the parts of the break kept today. For example, with a
                        // break from 23:00 to 05:00, a sunrise at 06:10 runs but a sunrise at 04:30
                        // does not, unless the morning part was deactivated.
                        Beg.Executable = nightBreak.IsOutsideKeptParts(Sunrize, morningBreak, eveningBreak);
                        End.Executable = nightBreak.IsOutsideKeptParts(Sunset, morningBreak, eveningBreak);
                    }
                }

            }

            // The sun commands are added last in every case, and Sort then orders the whole
            // collection.
            Result.Add(Beg);
            Result.Add(End);

            Result.Sort();
            return Result;
        }

        /// <summary>
        /// Days run from Begin to End inclusive, both truncated to midnight, and the merged per-day
        /// results are sorted once more. If End is before Begin, the result is empty.
        /// </summary>
        public override WELTERIXAstroCommandCollection NewGetCommand(DateTime Begin, DateTime End)
        {
            WELTERIXAstroCommandCollection Result = new WELTERIXAstroCommandCollection();

            End = End.Date;
            Begin = Begin.Date;

            for (DateTime d = Begin; d <= End; d = d.AddDays(1))
            {
                Result.AddRange(this.NewGetCommand(d));
            }

            Result.Sort();
            return Result;
        }

        /// <summary>
        /// Unlike NewGetCommand's range form, the loop stops before End, so End's own day is left
        /// out: Begin and End on the same date give no commands. The result is not sorted here.
        /// </summary>
        public CommandSet GetCommands(DateTime Begin, DateTime End)
        {
            CommandSet Result = new CommandSet();

            Begin = Begin.Date;
            End = End.Date;
            
            for (DateTime Date = Begin; Date < End;Date+=new TimeSpan(1, 0, 0, 0))
            {
               Result.AddRange(this.GetCommands(Date));
            }

            return Result;
        }

        /// <summary>
        /// Returns only the night break's command ranges for the day, after truncating Date to
        /// midnight.
        /// </summary>
        public WELTERIXAstroCommandRangeCollection GetCommandRange(DateTime Date)
        {
            WELTERIXAstroCommandRangeCollection Result = new WELTERIXAstroCommandRangeCollection();
            Date = Date.Date;

            Result.AddRange(nightBreak.GetCommandRange(Date));

            return Result;
        }

        /// <summary>
        /// Returns the total on-time from Begin through End plus one day, and splits it into cheap
        /// and expensive time through the out parameters.
        /// </summary>
        public override TimeSpan CalculateEnergyConsumption(Tariff Tariff, DateTime Begin, DateTime End,
            out TimeSpan ExpansiveConsumption, out TimeSpan CheapConsumption)
        {
            Set ChannelSet = this.GetSet(Begin, End);
            Set TwoHoursAfterSummertime = new Set();
            Set Interval = new Set();

            // An enabled once command overrides the schedule for its period: On adds the span from
            // Date to Date plus Period, and Off removes it. Any other ChannelState leaves the set
            // unchanged.
            if (this.onceCommand.Enabled)
            {
                Set OnceCommandSet = new Set();
                OnceCommandSet.Ranges.Add(new Range(this.onceCommand.Date, this.onceCommand.Date.Add(this.onceCommand.Period)));
                switch (this.onceCommand.ChannelState)
                {
                    case RelayState.On:
                        ChannelSet |= OnceCommandSet;
                        break;
                    case RelayState.Off:
                        ChannelSet &= !OnceCommandSet;
                        break;
                }
            }

            // For each calendar year touched, the span of length Delta just before the
            // daylight-time End is collected. After it is intersected with the channel set, its
            // on-time is counted a second time, which covers the hour the clock repeats.
            for(int i = Begin.Year;i<=End.Year;i++)
            {
                DaylightTime DtPeriod = this.Device.TimeSettings.GetDaylightTime(i);
                TwoHoursAfterSummertime.Ranges.Add(new Range(DtPeriod.End.Subtract(DtPeriod.Delta), DtPeriod.End));
            }

            // Clips the channel set to run from Begin to End plus one day, so that the whole of
            // End's date is included when End is a date.
            Interval.Ranges.Add(new Range(Begin, End.AddDays(1)));
            ChannelSet &= Interval;

           // Tariff.Empty is matched by reference. With no tariff all on-time is cheap, and the
           // repeated-hour time is added to the returned total but not to CheapConsumption.
           if(ReferenceEquals(Tariff, WELTERIX.Tariff.Empty))
           {
               TwoHoursAfterSummertime &= ChannelSet;
               CheapConsumption = ChannelSet.TotalTime;
               ExpansiveConsumption = new TimeSpan();
               return CheapConsumption + TwoHoursAfterSummertime.TotalTime;
           }
           else
           {
               // Otherwise on-time inside the tariff's set is expensive and on-time outside it is
               // cheap. The repeated-hour time is split the same way and added to both out values,
               // so the return equals their sum.
               Set OnTimeTariff = Tariff.GetSet(Begin, End);

               ExpansiveConsumption = (OnTimeTariff & ChannelSet).TotalTime;
               CheapConsumption = ((!OnTimeTariff) & ChannelSet).TotalTime;

               TwoHoursAfterSummertime &= ChannelSet;

               ExpansiveConsumption += (OnTimeTariff & TwoHoursAfterSummertime).TotalTime;
               CheapConsumption += ((!OnTimeTariff) & TwoHoursAfterSummertime).TotalTime;

               return ExpansiveConsumption + CheapConsumption;
           }
        }

        /// <summary>
        /// Mirrors the evening-part rule of NewGetCommand: a same-day break is active once the day
        /// passes the general checks, while a midnight-crossing break also needs the next day, Date
        /// plus one held in prevDay, to pass the day-before-holiday check.
        /// </summary>
        public override bool NightBreakBeginActive(DateTime Date)
        {
            if (this.nightBreak.Active && nightBreak.Begin != nightBreak.End
                && !this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (!(this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays &&
                    this.Device.HolidayCollection.IsHoliday(Date)))
                {
                    if (nightBreak.Begin < nightBreak.End)
                    {
                        return true;
                    }
                    else
                    {
                        DateTime prevDay = Date.AddDays(1);

                        if (!this.Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday ||
                            (!this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDay)
                             && (!this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays ||
                             !this.Device.HolidayCollection.IsHoliday(prevDay))))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors the morning-part rule: for a midnight-crossing break, the previous day is
        /// checked against the day-after-holiday option.
        /// </summary>
        public override bool NightBreakEndActive(DateTime Date)
        {
            if (this.nightBreak.Active && nightBreak.Begin != nightBreak.End
                && !this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (!(this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays &&
                    this.Device.HolidayCollection.IsHoliday(Date)))
                {
                    if (nightBreak.Begin < nightBreak.End)
                    {
                        return true;
                    }
                    else
                    {
                        DateTime prevDay = Date.AddDays(-1);

                        if (!this.Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday ||
                            (!this.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(prevDay)
                             && (!this.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays ||
                             !this.Device.HolidayCollection.IsHoliday(prevDay))))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
