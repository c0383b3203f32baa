/*
 * Tests for the tariff devices, the tariff and holiday model and the remote-control file data.
 * Fill loads a fixed schedule into a device and is shared with RemoteControlDataTests, so changing
 * it changes every expected image. The device tests call Fill, then Read to get the memory image,
 * then Write to load it back. Holidays writes XML to a temporary file, because
 * HolidayCollection.OpenXml reads from a path, and deletes the file even when parsing throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MathSet;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.RemoteControl;
using Xunit;

namespace ElraRen.Tests
{
    public class TariffDeviceTests
    {
        /// <summary>
        /// Builds a state collection in the order given, one entry per channel, so the first
        /// argument is the state of the first channel.
        /// </summary>
        static WELTERIXTariff.ChannelStateCollection States(RelayAction first, RelayAction second)
        {
            WELTERIXTariff.ChannelStateCollection states = new WELTERIXTariff.ChannelStateCollection();
            states.Add(first);
            states.Add(second);
            return states;
        }

        /// <summary>A holiday command and a set of two commands for two channels.</summary>
        internal static void Fill(WELTERIXTariff device)
        {
            device.HolidayCommands[0].HolidayCommandCollection.Add(new WELTERIXTariff.HolidayCommand(new TimeSpan(7, 30, 0), States(RelayAction.On, RelayAction.NoAction)));
            WELTERIXTariff.CommonCommandSet set = new WELTERIXTariff.CommonCommandSet(new WELTERIXTariff.Duration(new DateTime(2000, 4, 1), new DateTime(2000, 9, 30)));
            set.CommonCommandCollection.Add(new WELTERIXTariff.CommonCommand(new TimeSpan(6, 0, 0), SelectedDays.Monday | SelectedDays.Tuesday, States(RelayAction.On, RelayAction.Off)));
            set.CommonCommandCollection.Add(new WELTERIXTariff.CommonCommand(new TimeSpan(22, 0, 0), SelectedDays.Monday | SelectedDays.Sunday, States(RelayAction.Off, RelayAction.On)));
            device.CommonCommands.Add(set);
        }

        /// <summary>
        /// Runs once for each device family, both with two channels. The full image is compared
        /// after the round trip, so any field that Write drops or Read adds makes the test fail.
        /// </summary>
        [Theory]
        [InlineData(7)]
        [InlineData(9)]
        public void MemoryImageRoundTrip(int family)
        {
            WELTERIXTariff device = family == 7 ? (WELTERIXTariff)new WELTERIX701(2) : new WELTERIX901(2);
            Fill(device);
            byte[] image = device.Read();
            // Only the first 13 bytes are pinned, and they are the same for both families. The
            // total length is checked separately on the next line.
            Assert.Equal(new byte[] { 0x47, 0x5E, 0x01, 0x04, 0x1E, 0x09, 0xC6, 0x40, 0xC0, 0xD6, 0x80, 0x82, 0xFF }, Slice(image, 13));
            Assert.Equal(family == 7 ? 222 : 312, image.Length);

            WELTERIXTariff copy = family == 7 ? (WELTERIXTariff)new WELTERIX701(2) : new WELTERIX901(2);
            copy.Write(image);
            Assert.Equal(image, copy.Read());
            // Checks that the two common commands come back as parsed objects and not only as
            // equal bytes.
            Assert.Equal(2, copy.CommonCommands[0].CommonCommandCollection.Count);
        }

        /// <summary>
        /// Copies the first n bytes. Array.Copy throws if the source is shorter than n.
        /// </summary>
        static byte[] Slice(byte[] a, int n) { byte[] r = new byte[n]; Array.Copy(a, r, n); return r; }

        /// <summary>
        /// Writing an image into a device that already holds two holiday sets must replace them
        /// rather than append to them. Two rounds of Write and Read show that the image does not
        /// grow.
        /// </summary>
        [Fact]
        public void WritingTheImageBackKeepsASecondHolidaySetWithoutDuplicates()
        {
            WELTERIX701 device = new WELTERIX701(1);
            device.HolidayCommands.Add(new WELTERIXTariff.HolidayCommandSet());
            device.HolidayCommands[1].HolidayCommandCollection.Add(new WELTERIXTariff.HolidayCommand(new TimeSpan(8, 0, 0), States(RelayAction.On, RelayAction.NoAction)));
            byte[] image = device.Read();
            device.Write(image);
            Assert.Equal(image, device.Read());
            device.Write(device.Read());
            Assert.Equal(image, device.Read());
        }

        [Fact]
        public void GetStepsOfOneDayFollowHolidaysAndDays()
        {
            WELTERIX701 device = new WELTERIX701(2);
            Fill(device);
            device.HolidayCollection.Add(new Holiday("Święto", 5, 5));
            List<Step> undone = null;
            DateTime monday = new DateTime(2025, 5, 12);
            // Takes the steps for channel 0 on one day. The undone list starts null and is passed
            // by ref, so the next call can reuse it.
            List<Step> steps = WELTERIXTariff.GetSteps(monday, device, 0, device.TimeSettings.GetDaylightTime(2025), ref undone);
            // Both common commands include Monday, so both apply. Channel 0 goes On at 6:00, which
            // is not inverted, and Off at 22:00, which is inverted.
            Assert.Equal(new[] { monday.AddHours(6), monday.AddHours(22) }, steps.ConvertAll(s => s.Value));
            Assert.False(steps[0].Inverted);
            Assert.True(steps[1].Inverted);

            DateTime holiday = new DateTime(2025, 5, 5);
            // On the added holiday only the 7:30 holiday command produces a step, and the common
            // commands are not used.
            steps = WELTERIXTariff.GetSteps(holiday, device, 0, device.TimeSettings.GetDaylightTime(2025), ref undone);
            Assert.Equal(new[] { holiday.Add(new TimeSpan(7, 30, 0)) }, steps.ConvertAll(s => s.Value));
        }
    }

    public class TariffTests
    {
        static HolidayCollection Holidays(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            try { return HolidayCollection.OpenXml(path); }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// Holds one fixed holiday and one moveable holiday with Offset 1, which the tests expect
        /// to fall on Easter Monday.
        /// </summary>
        const string SmallFile = "<Database Name=\"t\" Updated=\"2025\" Language=\"pl\"><Holiday Type=\"Fixed\" Name=\"Nowy Rok\" Day=\"1\" Month=\"1\"/><Holiday Type=\"Moveable\" Name=\"Poniedziałek Wielkanocny\" Offset=\"1\"/></Database>";

        [Fact]
        public void PeakWindowsCrossMidnightAndHolidaysAreOffPeak()
        {
            HolidayCollection holidays = Holidays(SmallFile);
            // One season covers the whole year with a peak window from 22:00 to 6:00, so the
            // window crosses midnight.
            List<Season> seasons = new List<Season> { new Season(new DateTime(2000, 1, 1), new DateTime(2000, 12, 31), Days.Workdays, new TimeSpan(22, 0, 0), new TimeSpan(6, 0, 0)) };
            Tariff night = new Tariff("N", seasons, holidays, Period.Peak, "1", "2", "", new List<string[]>());
            DateTime friday = new DateTime(2025, 4, 18);
            Set peak = night.GetSet(friday, friday);
            // The window that started the previous evening gives -2h (22 - 24) to +6h. The window
            // that starts this evening gives 22h to 30h (6 + 24).
            Assert.Equal(new[] { friday.AddHours(-2), friday.AddHours(6), friday.AddHours(22), friday.AddHours(30) }, peak.Steps.ConvertAll(s => s.Value));
            // Easter Monday is a holiday in the loaded file, so the night tariff gives no ranges
            // that day.
            Assert.Empty(night.GetSet(new DateTime(2025, 4, 21), new DateTime(2025, 4, 21)).Ranges); // Easter Monday

            // OffPeak with no holidays gives the part of the day outside the window, from 6h to
            // 22h.
            Tariff day = new Tariff("D", seasons, null, Period.OffPeak, "1", "2", "", new List<string[]>());
            Set dayPeak = day.GetSet(friday, friday);
            Assert.Equal(new[] { friday.AddHours(6), friday.AddHours(22) }, dayPeak.Steps.ConvertAll(s => s.Value));
            Assert.Equal("D", day.ToString());
            Assert.StartsWith("-", Tariff.Empty.Name);
        }

        [Fact]
        public void HolidayFileGivesFixedAndMoveableHolidays()
        {
            HolidayCollection holidays = Holidays(SmallFile);
            Assert.Equal(2, holidays.Count);
            Assert.True(holidays.IsHoliday(new DateTime(2025, 1, 1, 12, 0, 0)));
            Assert.True(holidays.IsHoliday(new DateTime(2025, 4, 21)));
            Assert.False(holidays.IsHoliday(new DateTime(2025, 4, 20)));
            Assert.False(holidays.IsHoliday(new DateTime(2100, 3, 29)));
            // An impossible day and a wrong root element must both make OpenXml fail. ThrowsAny
            // accepts any exception type.
            Assert.ThrowsAny<Exception>(() => Holidays("<Database><Holiday Type=\"Fixed\" Name=\"x\" Day=\"31\" Month=\"2\"/></Database>"));
            Assert.ThrowsAny<Exception>(() => Holidays("<Holidays/>"));
        }

        [Fact]
        public void DaylightSavingTimeFollowsTheEuRule()
        {
            TimeSettings settings = new TimeSettings();
            // Summer time starts on the last Sunday of March at 2:00 and ends on the last Sunday
            // of October at 3:00, with a shift of one hour.
            Assert.Equal(new DateTime(2025, 3, 30, 2, 0, 0), settings.GetBegin(2025));
            Assert.Equal(new DateTime(2025, 10, 26, 3, 0, 0), settings.GetEnd(2025));
            Assert.Equal(TimeSpan.FromHours(1), settings.GetDaylightTime(2025).Delta);
        }
    }

    public class RemoteControlDataTests
    {
        [Fact]
        public void DeviceFileRoundTripAndChangeFlags()
        {
            WELTERIX701 device = new WELTERIX701(1);
            TariffDeviceTests.Fill(device);
            // The device type, name and memory image are packed into one array by GetArray.
            DeviceFile file = new DeviceFile(device.DeviceType, "Projekt", device.Read());
            byte[] array = file.GetArray();

            DeviceFile slot = new DeviceFile();
            List<DeviceFile.ChangeType> changes = new List<DeviceFile.ChangeType>();
            slot.Changed += (s, e) => changes.Add(e.ChangeType);
            // Loading a valid array raises Changed once, with the name, identifier and memory
            // flags combined. The 3-byte array is rejected, returns false and raises no event, so
            // the count is still one when the name changes next.
            Assert.True(slot.SetArray(array));
            Assert.Equal(DeviceType.WELTERIX701CH1, slot.DeviceType);
            Assert.Equal("Projekt", slot.Name);
            Assert.Equal(array, slot.GetArray());
            Assert.Equal(DeviceFile.ChangeType.FileName | DeviceFile.ChangeType.DeviceIdentifier | DeviceFile.ChangeType.Memory, changes[0]);
            Assert.False(slot.SetArray(new byte[3]));

            slot.Name = "Nowy";
            Assert.Equal(DeviceFile.ChangeType.FileName, changes[1]);
            ((WELTERIX.Interfaces.ISupportValueModyfication)slot).BeginModyfication();
            slot.Memory = device.Read();
            slot.Name = "Inny";
            Assert.Equal(2, changes.Count);
            ((WELTERIX.Interfaces.ISupportValueModyfication)slot).EndModyfication(true);
            Assert.Equal(DeviceFile.ChangeType.FileName | DeviceFile.ChangeType.Memory, changes[2]);

            // The memory kept in the file must restore a device that reads back equal to the
            // original.
            WELTERIX701 copy = new WELTERIX701(1);
            copy.Write(slot.Memory);
            Assert.Equal(device.Read(), copy.Read());
        }

        [Fact]
        public void TariffProgramsAreFoundByTheirCode()
        {
            WELTERIXTariffCollection tariffs = new WELTERIXTariffCollection();
            tariffs.Add(WELTERIXProgTariff.G12);
            tariffs.Add(WELTERIXProgTariff.G12_2);
            // G12_2 is the second entry, so its code gives index 1. A code that differs in its
            // last byte matches neither entry and gives -1.
            Assert.Equal(1, tariffs.IndexOf(new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x10, 0x01 })));
            Assert.Equal(-1, tariffs.IndexOf(new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x10, 0x02 })));
        }
    }
}
