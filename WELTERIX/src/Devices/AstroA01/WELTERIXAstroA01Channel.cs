/*
 * A channel of an astronomical-clock relay controller. Its contact is on from the corrected sunset
 * until the next corrected sunrise, and a configurable night break can cut time out of that
 * period. The channel owns two Correction objects and one NightBreak, and any change to them is
 * passed on as a change of the channel. GetSet turns one day into time ranges, splitting the days
 * on which daylight saving starts or ends. GetCommands and NewGetCommand turn the same settings
 * into sorted switching commands. CalculateEnergyConsumption splits the closed time by tariff, and
 * NightBreakBeginActive and NightBreakEndActive repeat the night-break rules of NewGetCommand.
 */
using System;
using System.Collections.Generic;
using MathSet;
using System.Globalization;

namespace WELTERIX.Devices.AstroA01
{
    /// <summary>
    /// Representuje kanál kontroléru WELTERIX AstroA01.
    /// </summary>
    public class WELTERIXAstroA01Channel : Devices.Astro.WELTERIXAstroChannel
    {
        /// <summary>
        /// Korekce východu slunce.
        /// </summary>
        private Devices.Astro.Correction sunriseCorrection;

        /// <summary>
        /// Korekce úpadu slunce.
        /// </summary>
        private Devices.Astro.Correction sunsetCorrection;

        /// <summary>
        /// Noční přestávka.
        /// </summary>
        private Devices.Astro.NightBreak nightBreak;

        /// <summary>
        /// Inicializuje novou instanci třídy WELTERIXAstroA01Channel.
        /// </summary>
        /// <param name="Parent">Druh rodičovského kontroléru.</param>
        /// <param name="Enabled">Informace zda je kanál povolen.</param>
        public WELTERIXAstroA01Channel(WELTERIXDevice Parent, bool Enabled) : base(Parent, Enabled)
        {
            // Each sub-object receives this channel and has its Changed event routed to
            // channel_Changed, so editing a correction or the break raises a change on the
            // channel.
            sunriseCorrection = new Devices.Astro.Correction(this);
            sunriseCorrection.Changed += new EventHandler(channel_Changed);
            sunsetCorrection = new Devices.Astro.Correction(this);
            sunsetCorrection.Changed += new EventHandler(channel_Changed);
            nightBreak = new Devices.Astro.NightBreak(this);
            nightBreak.Changed += new EventHandler(channel_Changed);
        }

        /// <summary>
        /// Zařízení kanálu.
        /// </summary>
        public new WELTERIXAstroA01Device Device
        {
            get
            {
                // The hidden base property stores the device. This cast throws
                // InvalidCastException if a device of another type was stored through the base
                // class.
                return (WELTERIXAstroA01Device)base.Device;
            }
            set
            {
                base.Device = value;
            }
        }

        /// <summary>
        /// Korekce východu slunce.
        /// </summary>
        public Astro.Correction SunriseCorrection
        {
            get { return sunriseCorrection; }
            set
            {
                // Null is rejected because GetSet, GetCommands and the other calculations use the
                // field without checking it.
                if (value == null) throw new ArgumentNullException("SunriseCorrection");
                // Assigning a different object moves the handler from the old object to the new
                // one and raises one change. Assigning the same object does nothing. Removing the
                // handler with a fresh EventHandler works because delegates compare equal by
                // target and method.
                if (sunriseCorrection != value)
                {
                    sunriseCorrection.Changed -= new EventHandler(channel_Changed);
                    sunriseCorrection = value;
                    sunriseCorrection.Changed += new EventHandler(channel_Changed);
                    this.OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Korekce úpadu slunce.
        /// </summary>
        public Astro.Correction SunsetCorrection
        {
            get { return sunsetCorrection; }
            set
            {
                if (value == null) throw new ArgumentNullException("SunserCorrection");
                // Same swap-and-notify rule as SunriseCorrection.
                if (sunsetCorrection != value)
                {
                    sunsetCorrection.Changed -= new EventHandler(channel_Changed);
                    sunsetCorrection = value;
                    sunsetCorrection.Changed += new EventHandler(channel_Changed);
                    this.OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Noční přestávka.
        /// </summary>
        public Astro.NightBreak NightBreak
        {
            get { return nightBreak; }
            set
            {
                if (value == null) throw new ArgumentNullException("NightBreak");
                // Same swap-and-notify rule as SunriseCorrection.
                if (nightBreak != value)
                {
                    nightBreak.Changed -= new EventHandler(channel_Changed);
                    nightBreak = value;
                    nightBreak.Changed += new EventHandler(channel_Changed);
                    this.OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Nastaví výchozí hodnoty.
        /// </summary>
        public override void Reset(bool NotifyAfterReset)
        {
            (this as Interfaces.ISupportValueModyfication).BeginModyfication();
            // The three sub-resets run between BeginModyfication and EndModyfication.
            // NotifyAfterReset, passed to EndModyfication, decides whether the channel reports the
            // reset.
            sunriseCorrection.Reset(true);
            sunsetCorrection.Reset(true);
            nightBreak.Reset(true);
            (this as Interfaces.ISupportValueModyfication).EndModyfication(NotifyAfterReset);
        }

        /// <summary>
        /// Vrací rozsahové množiny času ve kterém je reléový kontakt sepnut.
        /// </summary>
        public override Set GetSet(DateTime Date)
        {
            Set res = new Set();
            // All computations work from midnight of the given day. Sunrise and sunset are time
            // offsets added to that midnight.
            Date = Date.Date;
            DaylightTime daylight = this.Device.TimeSettings.GetDaylightTime(Date.Year);
            bool inDaylight;
            // When the daylight-saving start date comes before the end date in the calendar, a day
            // is in summer time if it falls between them. Otherwise the period wraps the year end,
            // so a day is in summer time if it is on or after the start or before the end. For
            // example, with start 31 March and end 27 October, 1 June is in summer time and 27
            // October is not, so 27 October takes the end-day branch.
            if (daylight.Start.Date < daylight.End.Date)
                inDaylight = daylight.Start.Date <= Date && Date < daylight.End.Date;
            else
                inDaylight = daylight.Start.Date <= Date || Date < daylight.End.Date;
            if (inDaylight)
            {
                // On the day summer time starts, the day is split at daylight.Start. The before
                // part is limited to midnight through Start. The after part begins at Start plus
                // Delta. For example, with Start at 02:00 and a Delta of one hour, the parts are
                // 00:00–02:00 and 03:00–24:00, and the skipped hour holds no closed time.
                if (daylight.Start.Date == Date)
                {
                    Set beforeChange = new Set();
                    // The contact is closed from midnight to the corrected sunrise and from the
                    // corrected sunset to the next midnight. The result is then intersected with
                    // the night break's set, so only time that also lies in that set remains.
                    beforeChange.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseCorrection.GetCorrection(Date)))));
                    beforeChange.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                    beforeChange &= nightBreak.GetSet(Date);
                    Set preSet = new Set();
                    preSet.Ranges.Add(new Range(Date, daylight.Start));
                    beforeChange = beforeChange & preSet;
                    for (int i = 0; i < beforeChange.Ranges.Count; i++)
                    {
                        res.Ranges.Add(beforeChange.Ranges[i]);
                    }
                    Set afterChange = new Set();
                    afterChange.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseCorrection.GetCorrection(Date)))));
                    afterChange.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                    afterChange &= nightBreak.GetSet(Date);
                    Set postSet = new Set();
                    postSet.Ranges.Add(new Range(daylight.Start.Add(daylight.Delta), Date.AddDays(1)));
                    afterChange = afterChange & postSet;
                    for (int i = 0; i < afterChange.Ranges.Count; i++)
                    {
                        res.Ranges.Add(afterChange.Ranges[i]);
                    }
                }
                else
                {
                    res = new Set()
                    { 
                        Ranges =
                        { 
                            new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseCorrection.GetCorrection(Date)))), 
                            new Range(Date.Add(Device.Sunset(Date).Add(sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)) 
                        } 
                    } & nightBreak.GetSet(Date);
                }
            }
            else if (daylight.End.Date == Date)
            {
                // On the day summer time ends, the day is split at daylight.End with no gap
                // between the two parts. The hour that repeats is added separately by
                // CalculateEnergyConsumption.
                Set beforeChange = new Set();
                beforeChange.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseCorrection.GetCorrection(Date)))));
                beforeChange.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                beforeChange &= nightBreak.GetSet(Date);
                Set preSet = new Set();
                preSet.Ranges.Add(new Range(Date, daylight.End));
                beforeChange = beforeChange & preSet;
                for (int i = 0; i < beforeChange.Ranges.Count; i++)
                {
                    res.Ranges.Add(beforeChange.Ranges[i]);
                }
                Set afterChange = new Set();
                afterChange.Ranges.Add(new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseCorrection.GetCorrection(Date)))));
                afterChange.Ranges.Add(new Range(Date.Add(Device.Sunset(Date).Add(sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)));
                afterChange &= nightBreak.GetSet(Date);
                Set postSet = new Set();
                postSet.Ranges.Add(new Range(daylight.End, Date.AddDays(1)));
                afterChange = afterChange & postSet;
                for (int i = 0; i < afterChange.Ranges.Count; i++)
                {
                    res.Ranges.Add(afterChange.Ranges[i]);
                }
            }
            else
            {
                // On an ordinary day, the two sun-based ranges are intersected with the night
                // break's set, without splitting.
                res = new Set() 
                { 
                    Ranges =
                    { 
                        new Range(Date, Date.Add(Device.Sunrise(Date).Add(sunriseCorrection.GetCorrection(Date)))), 
                        new Range(Date.Add(Device.Sunset(Date).Add(sunsetCorrection.GetCorrection(Date))), Date.AddDays(1)) 
                    } 
                } & nightBreak.GetSet(Date);
            }
            // Every branch reaches this Validate call before the set is returned.
            res.Validate();
            return res;
        }

        /// <summary>
        /// Vrací příkazy které sepnou resp. rozepnou reléový kontakt v odpovídající čas.
        /// </summary>
        public override CommandSet GetCommands(DateTime Date)
        {
            CommandSet resCommands = new CommandSet();
            Date = Date.Date;
            // Night-break commands come first. The sunrise command switches the relay off and the
            // sunset command switches it on. Sort then puts all of them in order.
            resCommands.AddRange(nightBreak.GetCommand(Date));
            resCommands.Add(new Command(Date.Add(Device.Sunrise(Date).Add(sunriseCorrection.GetCorrection(Date))), CommandType.Sunrise, true, RelayState.Off, CommandPriority.Normal));
            resCommands.Add(new Command(Date.Add(Device.Sunset(Date).Add(sunsetCorrection.GetCorrection(Date))), CommandType.Sunset, true, RelayState.On, CommandPriority.Normal));
            resCommands.Sort();
            return resCommands;
        }

        /// <summary>
        /// Vrací podmínky které sepnou resp. rozepnou reléový kontakt v odpovídající čas.
        /// </summary>
        /// <param name="Date">Datum pro které jsou požadovány příkazy.</param>
        public override WELTERIXAstroCommandCollection NewGetCommand(DateTime Date)
        {
            WELTERIXAstroCommandCollection resCommands = new WELTERIXAstroCommandCollection();
            TimeSpan sunrise;
            TimeSpan sunset;
            Date = Date.Date;
            // Each event time is the device's time of day plus the correction for that date. For
            // example, a sunrise at 06:40 with a correction of +00:15 gives an Off command at Date
            // + 06:55.
            sunrise = Device.Sunrise(Date) + sunriseCorrection.GetCorrection(Date);
            sunset = Device.Sunset(Date) + sunsetCorrection.GetCorrection(Date);
            WELTERIXAstroCommand sunriseCommand = new WELTERIXAstroCommand(Date + sunrise, RelayAction.Off, AstroCommandType.Sunrise, CommandPriority.Normal);
            WELTERIXAstroCommand sunsetCommand = new WELTERIXAstroCommand(Date + sunset, RelayAction.On, AstroCommandType.Sunset, CommandPriority.Normal);
            // The break only produces commands when it is active and Begin differs from End. The
            // date must also not be a deactivation weekday, and must not be a holiday while
            // holiday deactivation is on. Otherwise the result holds only the sunrise and sunset
            // commands.
            if (nightBreak.Active && nightBreak.Begin != nightBreak.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date) && (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date)))
            {
                // The break lies within one day, for example 01:00–05:00.
                if (nightBreak.Begin < nightBreak.End)
                {
                    WELTERIXAstroCommand nightBreakBegin = new WELTERIXAstroCommand(Date + nightBreak.Begin, RelayAction.Off, AstroCommandType.BreakBegin, CommandPriority.Normal);
                    WELTERIXAstroCommand nightBreakEnd = new WELTERIXAstroCommand(Date + nightBreak.End, RelayAction.On, AstroCommandType.BreakEnd, CommandPriority.Normal);
                    // Executable marks commands the relay should act on. A sun command inside the
                    // break is skipped, and so is a break edge that falls in daylight, when the
                    // relay is already off. For example, with a break of 01:00–05:00 and sunrise
                    // at 04:30, the sunrise command and the 05:00 break end are both marked not
                    // executable, so the relay stays off. When neither condition holds, the flags
                    // keep the value set by the constructor.
                    if (sunrise < nightBreak.End || nightBreak.Begin < sunset)
                    {
                        sunriseCommand.Executable = !(nightBreak.Begin < sunrise && sunrise <= nightBreak.End);
                        sunsetCommand.Executable = !(nightBreak.Begin < sunset && sunset <= nightBreak.End);
                        nightBreakBegin.Executable = !(sunrise <= nightBreak.Begin && nightBreak.Begin <= sunset);
                        nightBreakEnd.Executable = !(sunrise <= nightBreak.End && nightBreak.End <= sunset);
                    }
                    resCommands.Add(nightBreakBegin);
                    resCommands.Add(nightBreakEnd);
                }
                else
                {
                    // The break crosses midnight, for example 23:00–05:00. Today sees the morning
                    // end of the break that began yesterday and the evening start of tonight's
                    // break.
                    DateTime yesterday = Date.AddDays(-1);
                    DateTime tomorrow = Date.AddDays(1);
                    // The morning end is left out only when day-after-holiday deactivation is on
                    // and yesterday was a deactivation weekday or a holiday.
                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday || (!Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(yesterday) && (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(yesterday))))
                    {
                        // If yesterday was such a day, yesterday's call failed its own check above
                        // and emitted no BreakBegin. This Off command at midnight starts today's
                        // morning part of the break instead.
                        if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(yesterday) || (Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(yesterday)))
                        {
                            resCommands.Add(new WELTERIXAstroCommand(Date, RelayAction.Off, AstroCommandType.HDOption, CommandPriority.Normal));
                        }
                        WELTERIXAstroCommand nightBreakEnd = new WELTERIXAstroCommand(Date + nightBreak.End, RelayAction.On, AstroCommandType.BreakEnd, CommandPriority.Normal);
                        nightBreakEnd.Executable = !(sunrise <= nightBreak.End && nightBreak.End <= sunset);
                        resCommands.Add(nightBreakEnd);
                    }
                    // The evening start is left out only when day-before-holiday deactivation is
                    // on and tomorrow is a deactivation weekday or a holiday.
                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday || (!Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(tomorrow) && (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(tomorrow))))
                    {
                        WELTERIXAstroCommand nightBreakBegin = new WELTERIXAstroCommand(Date + nightBreak.Begin, RelayAction.Off, AstroCommandType.BreakBegin, CommandPriority.Normal);
                        // If tomorrow is such a day, tomorrow's call will emit no BreakEnd. This
                        // On command at the next midnight ends tonight's break instead.
                        if (Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(tomorrow) || (Device.NightBreakDeactivation.DeactivateNightBreakInHolidays && Device.HolidayCollection.IsHoliday(tomorrow)))
                        {
                            resCommands.Add(new WELTERIXAstroCommand(Date.AddDays(1), RelayAction.On, AstroCommandType.DHOption, CommandPriority.Normal));
                        }
                        nightBreakBegin.Executable = !(sunrise <= nightBreak.Begin && nightBreak.Begin <= sunset);
                        resCommands.Add(nightBreakBegin);
                    }

                    // For an overnight break, a sun command is executable only between the break's
                    // End and Begin. For example, with a break of 23:00–05:00, a sunrise at 04:30
                    // is not executable and a sunset at 17:30 is.
                    sunriseCommand.Executable = nightBreak.End < sunrise && sunrise < nightBreak.Begin;
                    sunsetCommand.Executable = nightBreak.End < sunset && sunset < nightBreak.Begin;
                }
            }
            // The sunrise and sunset commands are added on every path, with only their Executable
            // flags depending on the break.
            resCommands.Add(sunriseCommand);
            resCommands.Add(sunsetCommand);
            resCommands.Sort();
            return resCommands;
        }

        public override WELTERIXAstroCommandCollection NewGetCommand(DateTime Begin, DateTime End)
        {
            WELTERIXAstroCommandCollection res = new WELTERIXAstroCommandCollection();
            End = End.Date;
            Begin = Begin.Date;
            // Both dates are included, so 1 to 3 May produces the commands of three days, sorted
            // together.
            for (DateTime i = Begin; i <= End; i = i.AddDays(1))
            {
                res.AddRange(NewGetCommand(i));
            }
            res.Sort();
            return res;
        }

        /// <summary>
        /// Vrací podmínky které sepnou resp. rozepnou reléový kontakt v odpovídající čas.
        /// </summary>
        /// <param name="Begin">Počáteční datum.</param>
        /// <param name="End">Konečné datum.</param>
        public CommandSet GetCommands(DateTime Begin, DateTime End)
        {
            CommandSet resCommands = new CommandSet();
            Begin = Begin.Date;
            End = End.Date;
            // Here End is excluded, so 1 to 3 May covers only two days. The combined result is not
            // sorted again.
            for (DateTime i = Begin; i < End; i = i.AddDays(1))
            {
                resCommands.AddRange(GetCommands(i));
            }
            return resCommands;
        }

        /// <summary>
        /// Vrací příkazy které nastaví relé do stejného strava v intervalu mezi prvním a druhým příkazem.
        /// </summary>
        /// <param name="Date">Datum pro některý je výpočet příkazů realizován.</param>
        public WELTERIXAstroCommandRangeCollection GetCommandRange(DateTime Date)
        {
            WELTERIXAstroCommandRangeCollection res = new WELTERIXAstroCommandRangeCollection();
            Date = Date.Date;
            // Only the night break contributes command ranges. Sunrise and sunset add none here.
            res.AddRange(nightBreak.GetCommandRange(Date));
            return res;
        }

        /// <summary>
        /// Spočítá dobu sepnutí a rozepnutí reléového kontaktu.
        /// </summary>
        /// <param name="Tariff">Tarif.</param>
        /// <param name="Begin">Počáteční datum.</param>
        /// <param name="End">Konečné datum.</param>
        /// <param name="ExpansiveConsumption">Doba v lohnějším tarifu.</param>
        /// <param name="CheapConsumption">Doba ve levnějším tarifu.</param>
        public override TimeSpan CalculateEnergyConsumption(Tariff Tariff, DateTime Begin, DateTime End, out TimeSpan ExpansiveConsumption, out TimeSpan CheapConsumption)
        {
            // The inherited GetSet(Begin, End) supplies the closed time for the whole period.
            Set consumptionTime = this.GetSet(Begin, End);
            Set timeChange = new Set();
            Set workTime = new Set();
            for (int i = Begin.Year; i <= End.Year; i++)
            {
                DaylightTime daylightTime = Device.TimeSettings.GetDaylightTime(i);
                // For each year in the period, this adds the interval just before the end of
                // summer time that has length Delta. For example, an end at 03:00 with a one-hour
                // Delta gives 02:00–03:00, the hour that occurs twice.
                timeChange.Ranges.Add(new Range(daylightTime.End.Subtract(daylightTime.Delta), daylightTime.End));
            }
            // The period runs from Begin to one day after End, so an End given at midnight
            // includes that whole day.
            workTime.Ranges.Add(new Range(Begin, End.AddDays(1)));
            consumptionTime = consumptionTime & workTime;
            // With an empty tariff, all closed time counts as cheap and the expensive time is
            // zero. The repeated hour is added only to the return value, not to CheapConsumption.
            // For example, 10 hours closed including the repeated hour gives CheapConsumption of
            // 10 h and a return of 11 h.
            if (Tariff == Tariff.Empty)
            {
                timeChange = timeChange & consumptionTime;
                CheapConsumption = consumptionTime.TotalTime;
                ExpansiveConsumption = new TimeSpan();
                return CheapConsumption + timeChange.TotalTime;
            }
            else
            {
                // The closed time is split between the expensive tariff set and its complement.
                // The repeated hour is then added to whichever part it falls in, so the return
                // value equals the sum of both out values.
                Set expansiveTariffTime = Tariff.GetSet(Begin, End);
                ExpansiveConsumption = (expansiveTariffTime & consumptionTime).TotalTime;
                CheapConsumption = ((!expansiveTariffTime) & consumptionTime).TotalTime;
                timeChange = timeChange & consumptionTime;
                ExpansiveConsumption += (expansiveTariffTime & timeChange).TotalTime;
                CheapConsumption += ((!expansiveTariffTime) & timeChange).TotalTime;
                return ExpansiveConsumption + CheapConsumption;
            }
        }

        /// <summary>
        /// Vrací informaci jestli v daném dni nastává začátek noční přestávky.
        /// </summary>
        /// <param name="Date">Datum pro které se má zjistit.</param>
        public override bool NightBreakBeginActive(DateTime Date)
        {
            // Returns true when NewGetCommand would create a BreakBegin for this date, applying
            // the same weekday and holiday rules. Whether that command is executable is not
            // considered.
            if (nightBreak.Active && nightBreak.Begin != nightBreak.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                {
                    // A break within one day always starts on an allowed day.
                    if (nightBreak.Begin < nightBreak.End)
                    {
                        return true;
                    }
                    DateTime tomorrow = Date.AddDays(1);
                    // For an overnight break, the start is dropped only when day-before-holiday
                    // deactivation is on and tomorrow is a deactivation weekday or a holiday.
                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday || (!Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(tomorrow) && (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(tomorrow))))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Vrací informaci jestli v daném dni nastává konec noční přestávky.
        /// </summary>
        /// <param name="Date">Datum pro které se má zjistit.</param>
        public override bool NightBreakEndActive(DateTime Date)
        {
            // Mirrors NightBreakBeginActive for the BreakEnd command of NewGetCommand.
            if (nightBreak.Active && nightBreak.Begin != nightBreak.End && !Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(Date))
            {
                if (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(Date))
                {
                    if (nightBreak.Begin < nightBreak.End)
                    {
                        return true;
                    }
                    DateTime yesterday = Date.AddDays(-1);
                    // For an overnight break, the end is dropped only when day-after-holiday
                    // deactivation is on and yesterday was a deactivation weekday or a holiday.
                    if (!Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday || (!Device.NightBreakDeactivation.CheckDateIfIsSelectedDayOfWeek(yesterday) && (!Device.NightBreakDeactivation.DeactivateNightBreakInHolidays || !Device.HolidayCollection.IsHoliday(yesterday))))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
