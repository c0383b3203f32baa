/*
 * Exercises the astro timer device models through xUnit facts. The facts cover sunrise and sunset
 * at the default location, memory images read back for each device layout, the on/off Set a
 * channel computes for a day, once commands, tariff energy splits, a day's command list and
 * Changed notifications. Most facts build a fresh device and edit its channels or device-wide
 * settings. They then compare Set steps or commands with times taken from the device's own Sunrise
 * and Sunset, so the expectations hold wherever the device is located by default. AstroSlipTests
 * reuses the A03 helper and also covers the older A01 model through WELTERIXAstro.Calculations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathSet;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA02;
using WELTERIX.Devices.AstroA03;
using WELTERIX.Interfaces;
using Xunit;

namespace ElraRen.Tests
{
    /// <summary>
    /// Facts on the A02, A03 and hybrid models; every one of them fits a WELTERIXAstroA02Device
    /// variable here, so they share that base.
    /// </summary>
    public class AstroDeviceTests
    {
        /// <summary>
        /// Kept at midnight, because facts add hours to it to build expected step times and command
        /// dates.
        /// </summary>
        static readonly DateTime Winter = new DateTime(2025, 1, 15); // Wednesday

        /// <summary>
        /// Picks one of four A03 types: extended selects the LikeA03 types and otherwise the
        /// LikeA02 ones; channels == 2 selects CH2 and any other count CH1. Example: A03(2, false)
        /// gives TTCA03CH2LikeA02CH2. The count is also passed to the constructor on its own, so
        /// A03(3, true) would still get a CH1 type.
        /// </summary>
        internal static WELTERIXAstroA03Device A03(int channels, bool extended)
        {
            return new WELTERIXAstroA03Device(channels, extended
                ? (channels == 2 ? DeviceType.TTCA03CH2LikeA03CH2 : DeviceType.TTCA03CH1LikeA03CH1)
                : (channels == 2 ? DeviceType.TTCA03CH2LikeA02CH2 : DeviceType.TTCA03CH1LikeA02CH1));
        }

        [Fact]
        public void SunriseAndSunsetAtTheDefaultCell()
        {
            // Runs the same expectations on an A02 and an extended A03 device, so both must
            // default to the same location and round to the same minute.
            foreach (WELTERIXAstroDevice device in new WELTERIXAstroDevice[] { new WELTERIXAstroA02Device(2, DeviceType.TTCA01CH2), A03(1, true) })
            {
                // New Year's Day and the June solstice bound the year; times come back as a
                // TimeSpan since midnight of the given date.
                Assert.Equal(new TimeSpan(7, 43, 0), device.Sunrise(new DateTime(2025, 1, 1)));
                Assert.Equal(new TimeSpan(15, 31, 0), device.Sunset(new DateTime(2025, 1, 1)));
                Assert.Equal(new TimeSpan(4, 12, 0), device.Sunrise(new DateTime(2025, 6, 21)));
                Assert.Equal(new TimeSpan(20, 59, 0), device.Sunset(new DateTime(2025, 6, 21)));
            }
        }

        /// <summary>
        /// Changes every area a memory image holds: location, night-break deactivation days and
        /// holiday flag, and per channel the corrections, the night break and, on A03 channels, the
        /// seasonal breaks and corrections.
        /// </summary>
        static void Edit(WELTERIXAstroA02Device device)
        {
            device.Localization.Longitude = 3;
            device.Localization.Latitude = 9;
            device.NightBreakDeactivation.SelectedDays = SelectedDays.Sunday;
            device.NightBreakDeactivation.DeactivateNightBreakInHolidays = true;
            for (int ch = 0; ch < device.NumberOfChannels; ch++)
            {
                WELTERIXAstroA02Channel channel = device.ChannelCollection[ch];
                // The correction type is set before the indexed write; the sunrise offset is -15
                // minutes on channel 0 and -16 on channel 1, so two channels differ.
                channel.SunriseCorrection.CorrectionType = CorrectionType.OnePerQuarter;
                channel.SunriseCorrection[1] = TimeSpan.FromMinutes(-15 - ch);
                channel.SunsetCorrection[0] = TimeSpan.FromMinutes(20);
                channel.NightBreak.Active = true;
                channel.NightBreak.Begin = new TimeSpan(23, 0, 0);
                // A break across midnight: 23:00 to 04:30 on channel 0 and 04:31 on channel 1.
                channel.NightBreak.End = new TimeSpan(4, 30 + ch, 0);
                // Channels that are not WELTERIXAstroA03Channel skip the seasonal settings.
                if (channel is WELTERIXAstroA03Channel)
                {
                    WELTERIXAstroA03Channel a03 = (WELTERIXAstroA03Channel)channel;
                    a03.NightBreakWinter.Active = true;
                    a03.NightBreakWinter.Begin = new TimeSpan(22, 0, 0);
                    a03.NightBreakWinter.End = new TimeSpan(5, 0, 0);
                    a03.NightBreakSummer.Active = true;
                    a03.NightBreakSummer.Begin = new TimeSpan(1, 0, 0);
                    a03.NightBreakSummer.End = new TimeSpan(3, 0, 0);
                    a03.SunriseSeasonCorrection.CorrectionWinter = TimeSpan.FromMinutes(10);
                    a03.SunsetSeasonCorrection.CorrectionSummer = TimeSpan.FromMinutes(-5);
                }
            }
        }

        [Fact]
        public void MemoryImagesRoundTripForEachLayout()
        {
            // Factories rather than instances, because each layout is built twice: once to edit
            // and once to receive the image.
            List<Func<WELTERIXAstroA02Device>> makers = new List<Func<WELTERIXAstroA02Device>>
            {
                () => new WELTERIXAstroA02Device(1, DeviceType.TTCA01CH1),
                () => new WELTERIXAstroA02Device(2, DeviceType.TTCA01CH2),
                () => A03(1, false), () => A03(2, false), () => A03(1, true), () => A03(2, true),
                () => new WELTERIXHybridXA2(DeviceType.TTCXA1AST),
            };
            foreach (Func<WELTERIXAstroA02Device> make in makers)
            {
                WELTERIXAstroA02Device device = make();
                // Image of the untouched device, kept only to prove that Edit changes the bytes.
                byte[] empty = device.Read();
                Edit(device);
                byte[] image = device.Read();
                Assert.NotEqual(empty, image);
                // An edited image still has the fixed FileSize of its layout.
                Assert.Equal(device.FileSize, image.Length);
                // A fresh device of the same layout must read back exactly the bytes written to
                // it, so Write and Read must cover the same fields at the same offsets.
                WELTERIXAstroA02Device copy = make();
                copy.Write(image);
                Assert.Equal(image, copy.Read());
            }

            // The A01 model keeps its location in Position rather than Localization and is checked
            // on its own, with only the longitude changed.
            WELTERIXAstroA01 old = new WELTERIXAstroA01(2);
            old.Position.Longitude = 3;
            byte[] oldImage = old.Read();
            WELTERIXAstroA01 oldCopy = new WELTERIXAstroA01(2);
            oldCopy.Write(oldImage);
            Assert.Equal(oldImage, oldCopy.Read());
        }

        [Fact]
        public void ChannelIsOnAtNightOutsideItsBreakUnlessDeactivatedOnAHoliday()
        {
            // A single-channel A02 device with a 01:00 to 04:00 break, evaluated on Winter.
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(1, DeviceType.TTCA01CH1);
            WELTERIXAstroA02Channel channel = device.ChannelCollection[0];
            channel.NightBreak.Active = true;
            channel.NightBreak.Begin = new TimeSpan(1, 0, 0);
            channel.NightBreak.End = new TimeSpan(4, 0, 0);
            TimeSpan sunrise = device.Sunrise(Winter), sunset = device.Sunset(Winter);
            Set on = channel.GetSet(Winter);
            // Steps are the range boundaries in order: on from midnight to 01:00, off for the
            // break, on from 04:00 to sunrise, off in daylight, then on from sunset until the next
            // midnight closes the day.
            Assert.Equal(new[] { Winter, Winter.AddHours(1), Winter.AddHours(4), Winter + sunrise, Winter + sunset, Winter.AddDays(1) },
                on.Steps.ConvertAll(s => s.Value));

            // A holiday on Winter's day and month; with DeactivateNightBreakInHolidays the 01:00
            // and 04:00 steps vanish, and the channel stays on from midnight to sunrise.
            device.HolidayCollection.Add(new Holiday("Święto", Winter.Day, Winter.Month));
            device.NightBreakDeactivation.DeactivateNightBreakInHolidays = true;
            on = channel.GetSet(Winter);
            Assert.Equal(new[] { Winter, Winter + sunrise, Winter + sunset, Winter.AddDays(1) }, on.Steps.ConvertAll(s => s.Value));
        }

        [Fact]
        public void OnceCommandForcesTheChannelOnOrOff()
        {
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(1, DeviceType.TTCA01CH1);
            WELTERIXAstroA02Channel channel = device.ChannelCollection[0];
            TimeSpan total, peak, offPeak;
            // Baseline on-time with Tariff.Empty; Winter to Winter counts that single day.
            TimeSpan normal = channel.CalculateEnergyConsumption(Tariff.Empty, Winter, Winter, out peak, out offPeak);
            channel.OnceCommand.Date = Winter.AddHours(12);
            channel.OnceCommand.Period = TimeSpan.FromHours(2);
            channel.OnceCommand.ChannelState = RelayState.On;
            total = channel.CalculateEnergyConsumption(Tariff.Empty, Winter, Winter, out peak, out offPeak);
            Assert.Equal(normal, total); // not enabled
            channel.OnceCommand.Enabled = true;
            total = channel.CalculateEnergyConsumption(Tariff.Empty, Winter, Winter, out peak, out offPeak);
            // An On command from 12:00 for 2 hours falls in winter daylight, when the channel is
            // otherwise off, so it adds exactly 2 hours.
            Assert.Equal(normal + TimeSpan.FromHours(2), total);
            // Moved to 01:00 and set Off, the command covers 01:00 to 03:00 of night on-time (no
            // break is set), so 2 hours are taken away.
            channel.OnceCommand.Date = Winter.AddHours(1);
            channel.OnceCommand.ChannelState = RelayState.Off;
            total = channel.CalculateEnergyConsumption(Tariff.Empty, Winter, Winter, out peak, out offPeak);
            Assert.Equal(normal - TimeSpan.FromHours(2), total);

            // 02:00 lies inside the 01:00 to 03:00 Off window, and no range of the command's own
            // Set may cover it.
            Set window = channel.OnceCommand.GetSet();
            Assert.DoesNotContain(window.Ranges, r => r.Begin.Value <= Winter.AddHours(2) && Winter.AddHours(2) < r.End.Value);
        }

        [Fact]
        public void EnergyIsSplitByTheTariffsPeakTime()
        {
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(1, DeviceType.TTCA01CH1);
            // One season over all days with a 22:00 to 06:00 span, which is 8 hours; the Period
            // argument is OffPeak and rates "1" and "2" are given.
            Tariff tariff = new Tariff("N", new List<Season> { new Season(new DateTime(2000, 1, 1), new DateTime(2000, 12, 31), Days.All, new TimeSpan(22, 0, 0), new TimeSpan(6, 0, 0)) },
                null, Period.OffPeak, "1", "2", "", new List<string[]>());
            TimeSpan peak, offPeak;
            TimeSpan total = device.ChannelCollection[0].CalculateEnergyConsumption(tariff, Winter, Winter, out peak, out offPeak);
            TimeSpan sunrise = device.Sunrise(Winter), sunset = device.Sunset(Winter);
            // With no break the channel is on all day except in daylight: 24 h minus (sunset −
            // sunrise).
            Assert.Equal(TimeSpan.FromDays(1) - (sunset - sunrise), total);
            // In January 22:00 to 06:00 lies wholly inside the night on-time, so all 8 hours count
            // as off-peak and the rest of the total as peak.
            Assert.Equal(TimeSpan.FromHours(8), offPeak);
            Assert.Equal(total - offPeak, peak);
        }

        [Fact]
        public void DayCommandsOfAChannel()
        {
            WELTERIXAstroA02Device device = new WELTERIXAstroA02Device(1, DeviceType.TTCA01CH1);
            WELTERIXAstroA02Channel channel = device.ChannelCollection[0];
            channel.NightBreak.Active = true;
            channel.NightBreak.Begin = new TimeSpan(1, 0, 0);
            channel.NightBreak.End = new TimeSpan(4, 0, 0);
            // Only executable commands are collected, each as "HH:mm type action", so skipped
            // commands cannot satisfy the checks.
            WELTERIXAstroCommandCollection commands = channel.NewGetCommand(Winter);
            List<string> seen = new List<string>();
            for (int i = 0; i < commands.Count; i++)
                if (commands[i].Executable)
                    seen.Add(commands[i].Date.ToString("HH:mm") + " " + commands[i].CommandType + " " + commands[i].On);
            Assert.Contains("01:00 BreakBegin Off", seen);
            Assert.Contains("04:00 BreakEnd On", seen);
            // Sunrise switches off and sunset on; hh\:mm formats the TimeSpan the same way HH:mm
            // formats the command's DateTime.
            Assert.Contains(device.Sunrise(Winter).ToString(@"hh\:mm") + " Sunrise Off", seen);
            Assert.Contains(device.Sunset(Winter).ToString(@"hh\:mm") + " Sunset On", seen);

            // The first command of a day's list stays in force once the list is checked.
            CommandSet old = channel.GetCommands(Winter);
            old.Validate();
            Assert.True(old[0].Enabled);
            // Three identical On commands at the same moment collapse to one after Validate, so
            // duplicates are removed rather than kept.
            WELTERIXAstroCommandCollection same = new WELTERIXAstroCommandCollection();
            for (int i = 0; i < 3; i++)
                same.Add(new WELTERIXAstroCommand(Winter, RelayAction.On, AstroCommandType.HDOption));
            same.Validate();
            Assert.Single(same);

            // A break across midnight leaves the channel on between its end and its begin.
            channel.NightBreak.Begin = new TimeSpan(22, 0, 0);
            channel.NightBreak.End = new TimeSpan(5, 0, 0);
            WELTERIXAstroCommandRangeCollection ranges = channel.GetCommandRange(Winter);
            // With a 22:00 to 05:00 break the first range runs from 05:00 to 22:00 of the same
            // day.
            Assert.Equal(Winter.AddHours(5), ranges[0].Begin.Date);
            Assert.Equal(Winter.AddHours(22), ranges[0].End.Date);
        }

        [Fact]
        public void SunriseSwitchesOffWhenTheMorningBreakIsDeactivatedAfterAHoliday()
        {
            // Day after the 21 June holiday added below.
            DateTime sunday = new DateTime(2025, 6, 22);
            foreach (WELTERIXAstroA02Device device in new WELTERIXAstroA02Device[] { new WELTERIXAstroA02Device(1, DeviceType.TTCA01CH1), A03(1, true) })
            {
                device.HolidayCollection.Add(new Holiday("Święto", 21, 6));
                device.NightBreakDeactivation.DeactivateNightBreakInHolidays = true;
                device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday = true;
                WELTERIXAstroA02Channel channel = device.ChannelCollection[0];
                // Uses the break that applies in June: NightBreakSummer on an A03 channel, the
                // single NightBreak otherwise.
                NightBreak nightBreak = channel is WELTERIXAstroA03Channel ? ((WELTERIXAstroA03Channel)channel).NightBreakSummer : channel.NightBreak;
                nightBreak.Active = true;
                nightBreak.Begin = new TimeSpan(23, 0, 0);
                nightBreak.End = new TimeSpan(5, 0, 0); // after sunrise
                // The day after, the morning part is kept and masks that day's sunrise.
                foreach (DateTime day in new[] { sunday, sunday.AddDays(1) })
                    Assert.Equal(day == sunday ? 1 : 0, channel.NewGetCommand(day).Cast<WELTERIXAstroCommand>().Count(c => c.CommandType == AstroCommandType.Sunrise && c.Executable));
            }
        }

        [Fact]
        public void ChannelEditsReachTheDevice()
        {
            WELTERIXAstroA03Device device = A03(2, false);
            int changes = 0;
            // Counts Changed events raised by the device itself.
            device.Changed += (s, e) => changes++;
            device.ChannelCollection[1].NightBreak.Active = true;
            // An edit on a channel's break reaches the device as one event.
            Assert.Equal(1, changes);
            device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday = true;
            device.Localization.Latitude = 2;
            // Each device-wide setting raises one more event, three in all.
            Assert.Equal(3, changes);
        }
    }

    public class AstroSlipTests
    {
        [Fact]
        public void OldA01GetSetWorksAndAppliesAnOnCommand()
        {
            WELTERIXAstroA01 device = new WELTERIXAstroA01(1);
            DateTime day = new DateTime(2025, 1, 15);
            // Calculations takes the A01 device and a channel index, here 0.
            Set plain = WELTERIXAstro.Calculations.GetSet(day, device, 0);
            // Across New Year, with a time of day on the first date, every date counts.
            TimeSpan days = TimeSpan.Zero;
            // Sums four single days from 30 December to 2 January across the year change.
            for (int d = 0; d < 4; d++)
                days += WELTERIXAstro.Calculations.GetSet(new DateTime(2024, 12, 30).AddDays(d), device, 0).TotalTime;
            // The range overload must give the same total although its first date carries 12:00,
            // so the time of day is ignored and both end dates are counted in full.
            Assert.Equal(days, WELTERIXAstro.Calculations.GetSet(new DateTime(2024, 12, 30, 12, 0, 0), new DateTime(2025, 1, 2), device, 0).TotalTime);
            // Sets both the device-wide OnceCommandsEnabled flag and the command's own Enabled
            // flag.
            device.OnceCommandsEnabled = true;
            device.OnceCommands[0].Enabled = true;
            device.OnceCommands[0].Date = day.AddHours(12);
            device.OnceCommands[0].Period = TimeSpan.FromHours(1);
            device.OnceCommands[0].ChannelState = RelayState.On;
            Set forced = WELTERIXAstro.Calculations.GetSet(day, device, 0);
            // One On hour at midday adds an hour; the same command set Off at 01:00 then removes
            // an hour of night on-time.
            Assert.Equal(plain.TotalTime + TimeSpan.FromHours(1), forced.TotalTime);
            device.OnceCommands[0].ChannelState = RelayState.Off;
            device.OnceCommands[0].Date = day.AddHours(1);
            Assert.Equal(plain.TotalTime - TimeSpan.FromHours(1), WELTERIXAstro.Calculations.GetSet(day, device, 0).TotalTime);
        }

        [Fact]
        public void A03ResetKeepsModeAndTypePaired()
        {
            WELTERIXAstroA03Device device = AstroDeviceTests.A03(2, true);
            // Reset(true) on an extended two-channel A03 device; the last assertion expects
            // TTCA03CH2LikeA02CH2 afterwards.
            device.Reset(true);
            byte[] image = device.Read();
            // The copy is built with the type read after Reset, so its layout matches the image.
            WELTERIXAstroA03Device copy = new WELTERIXAstroA03Device(2, device.DeviceType);
            copy.Write(image);
            Assert.Equal(image, copy.Read());
            Assert.Equal(DeviceType.TTCA03CH2LikeA02CH2, device.DeviceType);
        }

        [Fact]
        public void A03ChannelFollowsANewlyAssignedBreak()
        {
            WELTERIXAstroA03Channel channel = AstroDeviceTests.A03(1, true).ChannelCollection[0];
            int changes = 0;
            channel.Changed += (s, e) => changes++;
            // A NightBreak constructed with the channel passed as its owner.
            NightBreak winter = new NightBreak(channel);
            channel.NightBreakWinter = winter;
            // Assigning the new break raises one event, and edits on the new object then reach the
            // channel as the second.
            Assert.Equal(1, changes);
            winter.Active = true;
            Assert.Equal(2, changes);
            SeasonalCorrection correction = new SeasonalCorrection(channel);
            channel.SunsetSeasonCorrection = correction;
            correction.CorrectionWinter = TimeSpan.FromMinutes(3);
            // Assigning the correction is the third event, and editing it is the fourth.
            Assert.Equal(4, changes);
        }

        [Fact]
        public void A03ExtendedWithoutSummerTimeKeepsItsWinterBreakInJuly()
        {
            WELTERIXAstroA03Device device = AstroDeviceTests.A03(1, true);
            WELTERIXAstroA03Channel channel = device.ChannelCollection[0];
            channel.NightBreakWinter.Active = true;
            channel.NightBreakWinter.Begin = new TimeSpan(1, 0, 0);
            channel.NightBreakWinter.End = new TimeSpan(3, 0, 0);
            // With TimeSettings disabled, the July set below still shows the 01:00 to 03:00 winter
            // break.
            device.TimeSettings.Enabled = false;
            DateTime july = new DateTime(2025, 7, 15);
            Assert.Equal(new[] { july, july.AddHours(1), july.AddHours(3), july + device.Sunrise(july), july + device.Sunset(july), july.AddDays(1) },
                channel.GetSet(july).Steps.ConvertAll(s => s.Value));
            // Both ends of the winter break count as active on that July day.
            Assert.True(channel.NightBreakBeginActive(july) && channel.NightBreakEndActive(july));
            WELTERIXAstroCommandCollection commands = channel.NewGetCommand(july);
            bool breakBegins = false;
            for (int i = 0; i < commands.Count; i++)
                breakBegins |= commands[i].CommandType == AstroCommandType.BreakBegin && commands[i].Date == july.AddHours(1);
            Assert.True(breakBegins);
        }

        [Fact]
        public void A03ExtendedCommandsOnTheDaySummerTimeBegins()
        {
            WELTERIXAstroA03Device device = AstroDeviceTests.A03(1, true);
            WELTERIXAstroA03Channel channel = device.ChannelCollection[0];
            // A winter break across midnight ends after the change to summer time at 2:00, so the
            // change itself closes it.
            channel.NightBreakWinter.Active = true;
            channel.NightBreakWinter.Begin = new TimeSpan(22, 0, 0);
            channel.NightBreakWinter.End = new TimeSpan(5, 0, 0);
            // 30 March 2025 is the day summer time begins.
            DateTime change = new DateTime(2025, 3, 30);
            WELTERIXAstroCommandCollection commands = channel.NewGetCommand(change);
            bool timeChange = false;
            for (int i = 0; i < commands.Count; i++)
                timeChange |= commands[i].CommandType == AstroCommandType.TimeChange && commands[i].Date == change.AddHours(2) && commands[i].On == RelayAction.On;
            Assert.True(timeChange);
        }
    }
}
