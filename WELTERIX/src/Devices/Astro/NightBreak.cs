using System;
using System.Collections.Generic;
using MathSet;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.Astro
{
    /// <summary>
    /// Contains information about thee night break
    /// </summary>
    public class NightBreak : ISupportValueModyfication, IResetValue, ISupportImageMapCration
    {
        #region Pojecty

        /// <summary>
        /// Serialised as four 0xff bytes when false, so turning the break off discards nothing from
        /// begin and end locally.
        /// </summary>
        bool active;                    // Stpn of the night brek schedulre
        TimeSpan begin;                 // Hour od night break begin time
        TimeSpan end;                   // Hour of night break end time
        WELTERIXAstroChannel channel;        // Channel that contain this class
        /// <summary>
        /// The range is inclusive at both ends; setters throw outside it, while the four-argument
        /// constructor accepts any value below 24 hours, seconds included.
        /// </summary>
        static TimeSpan NightBreakMinValue = new TimeSpan(0, 0, 0); // Mnimal time of night brak being on
        static TimeSpan NightBreakMaxValue = new TimeSpan(23, 59, 00);  // Maximal time of night break eing on
        /// <summary>
        /// This event is raised when value is modyfaied
        /// </summary>
        public event EventHandler Changed;

        #endregion // Projekty - END

        #region Properties

        /// <summary>
        /// Stan of the night break schedule
        /// </summary>
        public bool Active
        {
            get { return active; }
            set
            {
                // The event is raised only on a real change, so assigning the same value is
                // silent.
                if (active != value)
                {
                    active = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Hour od night break begin time
        /// </summary>
        public TimeSpan Begin
        {
            get { return begin; }
            set
            {
                // Out-of-range values throw instead of clamping, so callers must validate times
                // before assigning them.
                if (value >= NightBreakMinValue && value <= NightBreakMaxValue)
                {
                    if (begin != value)
                    {
                        begin = value;
                        OnChanged(EventArgs.Empty);
                    }
                }
                else throw new ArgumentException("Night break begin out of range");
            }
        }

        /// <summary>
        /// Hour of night break end time
        /// </summary>
        public TimeSpan End
        {
            get { return end; }
            set
            {
                if (value >= NightBreakMinValue && value <= NightBreakMaxValue)
                {
                    if (end != value)
                    {
                        end = value;
                        OnChanged(EventArgs.Empty);
                    }
                }
                else throw new ArgumentException("Night break end out of range");
            }
        }

        /// <summary>
        /// Channel that contain this class
        /// </summary>
        public WELTERIXAstroChannel Channel
        {
            get { return channel; }
        }

        /// <summary>
        /// Berak information size
        /// </summary>
        public virtual int Size
        {
            // Fixed at four bytes whether or not the break is active, because an inactive break is
            // sent as four 0xff bytes.
            get { return 4; } //if unit is active, then contain data: BeginHorur, BeginMinute, EndHour, EndMinute, otherwise 0xff-4
        }

        #endregion // Properties - END

        #region Initialisation

        public NightBreak()
        {
            active = false;
            begin = new TimeSpan();
            end = new TimeSpan();
            channel = null;
        }

        /// <summary>
        /// Create new NightBreak class
        /// </summary>
        /// <param name="Channel">Channel number that contain this class</param>
        public NightBreak(WELTERIXAstroChannel Channel)
        {
            active = false;
            begin = new TimeSpan();
            end = new TimeSpan();
            channel = Channel;
        }

        /// <summary>
        /// Create new NightBreak class
        /// </summary>
        /// <param name="Channel">Channel number that contain this class</param>
        /// <param name="Active">Night breke enabled</param>
        /// <param name="Begin">Night brek begin</param>
        /// <param name="End">Night brek end</param>
        public NightBreak(WELTERIXAstroChannel Channel, bool Active, TimeSpan Begin, TimeSpan End)
        {
            channel = Channel;
            active = Active;
            // The four-argument constructor checks TotalHours below 24, so 23:59:30 passes here
            // although the Begin setter would reject it.
            if (Begin.TotalHours >= 0 && Begin.TotalHours < 24) begin = Begin;
            else throw new ArgumentException("The begin of break must be in range of 00:00 to 23:59");
            if (End.TotalHours >= 0 && End.TotalHours < 24) end = End;
            else throw new ArgumentException("The end of break must be in range of 00:00 to 23:59");
        }

        #endregion // Initialisation - END

        #region Privates

        /// <summary>
        /// While false, OnChanged is suppressed; BeginModyfication and EndModyfication toggle it to
        /// batch several edits into one notification.
        /// </summary>
        bool allowNotify = true;

        #endregion // Privates - END

        #region Methods

        /// <summary>
        /// Reset class value to default
        /// </summary>
        public void Reset(bool NotifyAfterReset)
        {
            ((ISupportValueModyfication)this).BeginModyfication();
            // Fields are written directly so no per-field Changed event fires; EndModyfication
            // decides whether a single event is raised.
            active = false;
            begin = NightBreakMinValue;
            end = NightBreakMinValue;
            ((ISupportValueModyfication)this).EndModyfication(NotifyAfterReset);
        }

        /// <summary>
        /// Begin multiprary changes without raising changed event
        /// </summary>
        void ISupportValueModyfication.BeginModyfication()
        {
            allowNotify = false;
        }

        /// <summary>
        /// Endsmultiprary changes without raising changed event
        /// </summary>
        /// <param name="NotifyAboutModyfication">If it true, raise Changed event</param>
        void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
        {
            allowNotify = true;
            if (NotifyAboutModyfication) OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Return tha array, which can be senden to welterix
        /// </summary>
        public byte[] GetArray()
        {
            byte[] Data = new byte[this.Size];
            // Seconds are dropped, so 22:30:45 goes out as hours 22 and minutes 30.
            if (active == true)
            {
                Data[0] = (byte)begin.Hours;
                Data[1] = (byte)begin.Minutes;
                Data[2] = (byte)end.Hours;
                Data[3] = (byte)end.Minutes;
            }
            else
            {
                // All four bytes are 0xff when inactive, and SetArray reads 0xff hours as out of
                // range, so the round trip gives active = false.
                for (int i = 0; i < Size; i++) Data[i] = 0xff;
            }
            return Data;
        }

        /// <summary>
        /// Setup class information from the array
        /// </summary>
        /// <param name="Array">Array</param>
        public bool SetArray(byte[] Array)
        {
            if (Array != null)
            {
                if (Array.Length == this.Size)
                {
                    // Any byte out of range marks the break inactive and leaves begin and end
                    // unchanged, so an all-0xff block decodes to "off".
                    if (Array[0] < 24 && Array[1] < 60 && Array[2] < 24 && Array[3] < 60)
                    {
                        active = true;
                        begin = new TimeSpan(
                            (int)Array[0],
                            (int)Array[1],
                            00);
                        end = new TimeSpan(
                            (int)Array[2],
                            (int)Array[3],
                            00);
                    }
                    else
                    {
                        active = false;
                    }
                }
                else
                {
                    active = false;
                }
            }
            else
            {
                active = false;
            }
            // Changed is raised on every call, even when the input is rejected or nothing changed,
            // unless notifications are suspended.
            OnChanged(EventArgs.Empty);
            return active;
        }

        /// <summary>
        /// Get Set class containing information about night break at selected day
        /// </summary>
        /// <param name="Date">Date containing information about dayg</param>
        /// <returns>Set class containing information about night break</returns>
        internal Set GetSet(DateTime Date)
        {
            // The time part is dropped so that begin and end offsets are added to midnight of the
            // given day.
            Date = Date.Date;
            Set s = new Set();
            // Equal begin and end means no break, so the whole day becomes one on-range.
            if (active == true && begin != end
                && !channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                    || channel.Device.HolidayCollection.IsHoliday(Date) == false)
                {
                    // Break inside one day, e.g. 01:00–05:00 gives on 00:00–01:00 and 05:00–24:00;
                    // a break starting at midnight skips the empty first range.
                    if (begin < end)
                    {
                        if (begin != NightBreakMinValue)
                            s.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.Add(begin), CommandType.NightBreakBegin));
                        s.Ranges.Add(new Range(Date.Add(end), CommandType.NightBreakEnd, Date.AddDays(1), CommandType.DayEnd));
                    }
                    else
                    {
                        // Przerwa nocna pojawia sie na cały dzień.
                        // Należy sprawdzić czy właczyć, czy wyłączyć kanał
                        DateTime before = Date.AddDays(-1);
                        DateTime after = Date.AddDays(1);
                        // Wrapping break, e.g. 22:00–06:00: today is on from 06:00 to 22:00. Each
                        // edge falls back to the full day boundary (HDOption) when the
                        // neighbouring day has the break deactivated.
                        Range v = new Range(Date, CommandType.HDOption, Date.AddDays(1), CommandType.HDOption);
                        // The morning end of the break belongs to the night that started
                        // yesterday, so it is kept only if yesterday's break was not deactivated.
                        if (channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday == false
                            || (channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(before) == false
                            && (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                            || channel.Device.HolidayCollection.IsHoliday(before) == false)))
                        {
                            v.Begin.Value = Date.Add(end);
                            v.Begin.Tag = CommandType.NightBreakEnd;
                        }
                        // The evening start of the break runs into tomorrow, so it is kept only if
                        // tomorrow's break is not deactivated.
                        if (channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday == false
                            || (channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(after) == false
                            && (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                            || channel.Device.HolidayCollection.IsHoliday(after) == false)))
                        {
                            v.End.Value = Date.Add(begin);
                            v.End.Tag = CommandType.NightBreakBegin;
                        }
                        s.Ranges.Add(v);
                    }
                }
                else s.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.AddDays(1), CommandType.DayEnd));
            }
            else s.Ranges.Add(new Range(Date, CommandType.DayBegin, Date.AddDays(1), CommandType.DayEnd));
            return s;
        }

        /// <summary>
        /// Get commands hwich can be sen to welterix to arrange night break  at selected day
        /// </summary>
        /// <param name="Date">Date containing information about dayg</param>
        /// <returns>Code which arrange night break</returns>
        public CommandSet GetCommand(DateTime Date)
        {
            CommandSet cs = new CommandSet ();
            Date = Date.Date;
            // Unlike GetSet, this returns no commands at all for a deactivated or inactive day
            // instead of a full-day range.
            if (active == true
                && !Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (Channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                    || (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == true
                    && Channel.Device.HolidayCollection.IsHoliday(Date) == false))
                {
                    if (begin != end)
                    {
                        if (begin < end)
                        {
                            cs.Add(new Command(Date.Add(begin), CommandType.NightBreakBegin, true, RelayState.Off, CommandPriority.Normal));
                            cs.Add(new Command(Date.Add(end), CommandType.NightBreakEnd, true, RelayState.On, CommandPriority.Normal));
                        }
                        else
                        {
                            // Przerwa nocna pojawia sie na cały dzień.
                            // Należy sprawdzić czy właczyć, czy wyłączyć kanał
                            DateTime before = Date.AddDays(-1);
                            DateTime after = Date.AddDays(1);
                            if (Channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday == false
                                || (Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(before) == false
                                && (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                                || Channel.Device.HolidayCollection.IsHoliday(before) == false)))
                                cs.Add(new Command(Date.Add(end), CommandType.NightBreakEnd, true, RelayState.On, CommandPriority.Normal));
                            else cs.Add(new Command(Date, CommandType.HDOption, true, RelayState.Off, CommandPriority.Normal));
                            if (Channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday == false
                                || (Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(after) == false
                                && (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                                || Channel.Device.HolidayCollection.IsHoliday(after) == false)))
                                cs.Add(new Command(Date.Add(begin), CommandType.NightBreakBegin, true, RelayState.Off, CommandPriority.Normal));
                            else cs.Add(new Command(Date.AddDays(1), CommandType.DHOption, true, RelayState.On, CommandPriority.Normal));
                        }
                    }
                }
            }
            return cs;
        }

        /// <summary>
        /// Get commands hwich can be sen to welterix to arrange night break  at selected day
        /// </summary>
        /// <param name="Date">Date containing information about dayg</param>
        /// <returns>Code which arrange night break</returns>
        public WELTERIXAstroCommandCollection NewGetCommand(DateTime Date)
        {
            WELTERIXAstroCommandCollection ts = new WELTERIXAstroCommandCollection();
            Date = Date.Date;
            // Emits only the break edges; unlike GetCommand, nothing is added when a wrapping
            // break edge is suppressed.
            if (active && !Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (Channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                    || (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Channel.Device.HolidayCollection.IsHoliday(Date) == false))
                {
                    if (begin != end)
                    {
                        if (begin < end)
                        {
                            ts.Add(new WELTERIXAstroCommand(Date.Add(begin), RelayAction.Off, AstroCommandType.BreakBegin));
                            ts.Add(new WELTERIXAstroCommand(Date.Add(end), RelayAction.On, AstroCommandType.BreakEnd));
                        }
                        else
                        {
                            // Przerwa nocna pojawia sie na cały dzień.
                            // Należy sprawdzić czy właczyć, czy wyłączyć kanał
                            DateTime before = Date.AddDays(-1);
                            DateTime after = Date.AddDays(1);
                            if (Channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday == false
                                || (Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(before) == false
                                && (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                                || Channel.Device.HolidayCollection.IsHoliday(before) == false)))
                                ts.Add(new WELTERIXAstroCommand(Date.Add(end), RelayAction.On, AstroCommandType.BreakEnd));
                            if (Channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday == false
                                || (Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(after) == false
                                && (channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false
                                || Channel.Device.HolidayCollection.IsHoliday(after) == false)))
                                ts.Add(new WELTERIXAstroCommand(Date.Add(begin), RelayAction.Off, AstroCommandType.BreakBegin));
                        }
                    }
                }
            }
            return ts;
        }

        /// <summary>
        /// Get commands hwich can be sen to welterix to arrange night break for selected days
        /// </summary>
        /// <param name="Begin">First day of range</param>
        /// <param name="End">Last day of range</param>
        /// <returns>Collection of commands which 
        /// muste by send to welterix to arragne night break</returns>
        public WELTERIXAstroCommandCollection NewGetCommand(DateTime Begin, DateTime End)
        {
            WELTERIXAstroCommandCollection tac = new WELTERIXAstroCommandCollection();
            End = End.Date;
            // Both bounds are inclusive whole days; if Begin falls after End, the result is empty.
            for (DateTime i = Begin.Date; i <= End; i = i.AddDays(1))
                tac.AddRange(NewGetCommand(i));
            return tac;
        }

        /// <summary>
        /// Get command ranges which can bu sent to welterix to arrange night break at selected day
        /// </summary>
        /// <param name="Date">Date containing information about dayg</param>
        /// <returns>Code which arrange night break</returns>
        public WELTERIXAstroCommandRangeCollection GetCommandRange(DateTime Date)
        {
            WELTERIXAstroCommandRangeCollection tac = new WELTERIXAstroCommandRangeCollection();
            Date = Date.Date;
            if (active && !Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (Channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays == false 
                    || Channel.Device.HolidayCollection.IsHoliday(Date) == false)
                {
                    if (begin != end)
                    {
                        if (begin < end)
                        {
                            // A break starting at 00:00 would make the first range empty, so it is
                            // left out.
                            if (begin != NightBreakMinValue)
                            {
                                WELTERIXAstroCommand tcBegin = new WELTERIXAstroCommand(Date, RelayAction.On, AstroCommandType.DayBegin);
                                WELTERIXAstroCommand tcBreak = new WELTERIXAstroCommand(Date.Add(begin), RelayAction.Off, AstroCommandType.BreakBegin);
                                tac.Add(new WELTERIXAstroCommandRange(tcBegin, tcBreak));
                            }
                            WELTERIXAstroCommand tcBreakEnd = new WELTERIXAstroCommand(Date.Add(end), RelayAction.On, AstroCommandType.BreakEnd);
                            WELTERIXAstroCommand tcDayEnd = new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.Off, AstroCommandType.DayEnd);
                            tac.Add(new WELTERIXAstroCommandRange(tcBreakEnd, tcDayEnd));
                        }
                        else
                        {
                            // Przerwa nocna pojawia sie na cały dzień.
                            // Należy sprawdzić czy właczyć, czy wyłączyć kanał
                            DateTime before = Date.AddDays(-1);
                            DateTime after = Date.AddDays(1);
                            // While yesterday's break still applies, the morning edge is the break
                            // end, not midnight.
                            bool yesterdaysBreakApplies = !Channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday                                
                                || (!Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(before) 
                                && (!Channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays
                                || !Channel.Device.HolidayCollection.IsHoliday(before)));
                            bool tonightsBreakApplies = !Channel.Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday
                                || (!Channel.Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(after)
                                && (!Channel.Device.NightBreakDeactivation.DeactivateNightBreakInHolidays
                                || !Channel.Device.HolidayCollection.IsHoliday(after)));
                            // With both flags true, a 22:00–06:00 break gives on 06:00–22:00; with
                            // yesterdaysBreakApplies false, on starts at midnight.
                            WELTERIXAstroCommand tcBegin = new WELTERIXAstroCommand(yesterdaysBreakApplies ? Date.Add(end) : Date, RelayAction.On, yesterdaysBreakApplies ? AstroCommandType.BreakEnd : AstroCommandType.DayBegin);
                            WELTERIXAstroCommand tcEnd = new WELTERIXAstroCommand(tonightsBreakApplies ? Date.Add(begin) : Date.AddDays(1), RelayAction.Off, tonightsBreakApplies ? AstroCommandType.BreakBegin : AstroCommandType.DayEnd);
                            tac.Add(new WELTERIXAstroCommandRange(tcBegin, tcEnd));
                        }
                    }
                    else
                    {
                        WELTERIXAstroCommand tcBegin = new WELTERIXAstroCommand(Date, RelayAction.On, AstroCommandType.DayBegin);
                        WELTERIXAstroCommand tcEnd = new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.Off, AstroCommandType.DayEnd);
                        tac.Add(new WELTERIXAstroCommandRange(tcBegin, tcEnd));
                    }
                }
                else
                {
                    WELTERIXAstroCommand tcBegin = new WELTERIXAstroCommand(Date, RelayAction.On, AstroCommandType.DayBegin);
                    // The day's closing command here is On, unlike the Off used by the branches
                    // with an active break.
                    WELTERIXAstroCommand tcEnd = new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DayEnd);
                    tac.Add(new WELTERIXAstroCommandRange(tcBegin, tcEnd));
                }
            }
            else
            {
                WELTERIXAstroCommand tcBegin = new WELTERIXAstroCommand(Date, RelayAction.On, AstroCommandType.DayBegin);
                WELTERIXAstroCommand tcEnd = new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DayEnd);
                tac.Add(new WELTERIXAstroCommandRange(tcBegin, tcEnd));
            }
            return tac;
        }

        /// <summary>
        /// Whether a time of day lies outside the parts of a break across midnight kept that day:
        /// the morning part up to End and the evening part from Begin.
        /// </summary>
        public bool IsOutsideKeptParts(TimeSpan time, bool morningKept, bool eveningKept)
        {
            return !(morningKept && time <= end) && !(eveningKept && begin <= time);
        }

        protected void OnChanged(EventArgs e) { if (Changed != null && allowNotify) Changed(this, e); }

        #endregion // Methods - END
    }
}
