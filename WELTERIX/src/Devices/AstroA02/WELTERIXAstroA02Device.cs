/*
 * Models a one- or two-channel astronomical switch: the constructor fixes the channel count,
 * channels and default location; Read and Write convert the settings to and from a flat memory
 * image; Sunrise and Sunset compute daily switching times from built-in tables. Read and Write
 * walk the same sequence of blocks (night-break deactivation, localization, then sunrise
 * correction, sunset correction and night break for each channel), advancing an offset by each
 * block's Size, so the two must change together. Read chooses its layout by NumberOfChannels,
 * while Write chooses by DeviceType. Sunrise and Sunset share one pipeline: a reference value for
 * the day, long-term and four-year corrections, latitude and longitude corrections, rounding from
 * 1/32 minute to whole minutes, and conversion to winter or summer time.
 */
using System;
using WELTERIX.Devices.Astro;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.AstroA02
{
    /// <summary>
    /// Class representing instance of WELTERIXAstroA02Device
    /// </summary>
    public class WELTERIXAstroA02Device : WELTERIXAstroDevice
    {
        /// <summary>
        /// Constructs instances of WELTERIXAstroA02Device with unspecified type.
        /// </summary>
        internal WELTERIXAstroA02Device()
        {
        }

        /// <summary>
        /// Constructs the WELTERIXAstroDevice which represents either one or two channel astroswitch depending on channels variable.
        /// </summary>
        /// <param name="channels">Number of channels of the device. Legal values are 1, 2.</param>
        /// <param name="devType">Specifies concrete type of the device in case it's A02 or AP2 device.</param>
        public WELTERIXAstroA02Device(int channels, DeviceType devType)
        {
            ((ISupportValueModyfication)this).BeginModyfication();
            this.Name = "welterix A02, welterix AP2";

            // Default localization is set before the channels so that every channel created below
            // belongs to a device that already has a location; Reset later puts Longitude and
            // Latitude back to 7 and 5, the same numbers passed first here.
            this.Localization = new WELTERIX.Devices.Astro.Localization(
                7, 5,
                10, 12,
                new Geography.GPSArea(
                    new Geography.GPSPosition(
                        new Geography.GPSLongitude(14, 0, 0),
                        new Geography.GPSLatitude(49, 0, 0)),
                        new Geography.GPSLongitude(10, 0, 0),
                        new Geography.GPSLatitude(6, 0, 0))
                );

            // Assigned through the derived ChannelCollection property, whose setter only accepts
            // WELTERIXAstroA02ChannelCollection, so the getter's downcast of
            // base.ChannelCollection holds for the rest of the class.
            this.ChannelCollection = new WELTERIXAstroA02ChannelCollection();

            // Only 1 and 2 are accepted; any other count throws before NightBreakDeactivation is
            // created, so the object never finishes construction.
            switch (channels)
            {
                case 1:
                    this.DeviceType = devType;

                    this.NumberOfChannels = channels;
                    this.Description = "Przełącznik astronomiczny jednokanałowy z przerwami nocnymi";
                    this.FileSize = 62;

                    ((ISupportValueModyfication)ChannelCollection).BeginModyfication();
                    // Even the single-channel device holds two channels, the second built with
                    // false; Read and the TTCA01CH1 branch of Write only touch index 0, so the
                    // second channel's values never reach the memory image.
                    this.ChannelCollection.Add(new WELTERIXAstroA02Channel(this, true));
                    this.ChannelCollection.Add(new WELTERIXAstroA02Channel(this, false));
                    ((ISupportValueModyfication)ChannelCollection).EndModyfication(false);

                    break;
                case 2:
                    this.DeviceType = devType;

                    this.NumberOfChannels = channels;
                    this.Description = "Przełącznik astronomiczny dwukanałowy z przerwami nocnymi";
                    this.FileSize = 62;

                    ((ISupportValueModyfication)ChannelCollection).BeginModyfication();
                    // Both channels are built with true here, and Read and the TTCA01CH2 branch of
                    // Write use indexes 0 and 1, so this collection must keep exactly these two
                    // entries in this order.
                    this.ChannelCollection.Add(new WELTERIXAstroA02Channel(this, true));
                    this.ChannelCollection.Add(new WELTERIXAstroA02Channel(this, true));
                    ((ISupportValueModyfication)ChannelCollection).EndModyfication(false);

                    break;
                default:
                    throw new ArgumentException("Number of channels must be equal 1 or 2");
            }

            // Created after the channel switch, so it exists only when the channel count was
            // valid.
            this.NightBreakDeactivation = new NightBreakDeactivation();

            ((ISupportValueModyfication)this).EndModyfication(true);
        }

        /// <summary>
        /// Gets or sets collection of channels of WELTERIXAstroA02Device
        /// </summary>
        public new WELTERIXAstroA02ChannelCollection ChannelCollection
        {
            get
            {
                return (WELTERIXAstroA02ChannelCollection)base.ChannelCollection;
            }
            set
            {
                // The setter accepts only WELTERIXAstroA02ChannelCollection, which keeps the
                // getter's cast valid when set through this property.
                base.ChannelCollection = value;
            }
        }

        /// <summary>
        /// Reduces all devices's properties to default values.
        /// </summary>
        /// <param name="NotifyAfterReset">Specifies whether to send PropertyChanged event after reset</param>
        public override void Reset(bool NotifyAfterReset)
        {
            ((ISupportValueModyfication)this).BeginModyfication();

            // These are the same numbers the constructor passed first to Localization; they are
            // set before base.Reset runs.
            this.Localization.Longitude = 7;
            this.Localization.Latitude = 5;

            base.Reset(NotifyAfterReset);
        }

        /// <summary>
        /// Returns memory image represented as byte array
        /// </summary>
        /// <returns>Memory image represented as byte array</returns>
        public override byte[] Read()
        {
            // The image always has FileSize bytes (62 for both channel counts), whatever the
            // blocks add up to.
            byte[] memoryImage = new byte[this.FileSize];

            // Every byte starts as EmptyMemorySpace, so any bytes after the last copied block, or
            // the whole image when NumberOfChannels is neither 1 nor 2, keep that filler value.
            for (int j = 0; j < this.FileSize; j++)
            {
                memoryImage[j] = EmptyMemorySpace;
            }

            // index is the running write offset; length takes each block's Size inside the
            // Array.Copy call and is then added to index, so each block starts right after the
            // previous one.
            int index = 0;
            int length = 0;

            switch (NumberOfChannels)
            {
                case 1:
                    // Block order is fixed: NightBreakDeactivation first, then Localization, then
                    // the channel blocks; Write reads in the same order, so reordering one side
                    // alone breaks round-tripping.
                    Array.Copy(NightBreakDeactivation.GetArray(), 0, memoryImage, index, length = NightBreakDeactivation.Size);
                    index += length;

                    Array.Copy(Localization.GetArray(), 0, memoryImage, index, length = Localization.Size);
                    index += length;
                   
                    // In single-channel mode only channel 0's sunrise correction, sunset
                    // correction and night break follow the shared blocks.
                    Array.Copy(ChannelCollection[0].SunriseCorrection.GetArray(), 0, memoryImage, index, length = ChannelCollection[0].SunriseCorrection.Size);
                    index += length;

                    Array.Copy(ChannelCollection[0].SunsetCorrection.GetArray(), 0, memoryImage, index, length = ChannelCollection[0].SunsetCorrection.Size);
                    index += length;
                    
                    Array.Copy(ChannelCollection[0].NightBreak.GetArray(), 0, memoryImage, index, length = ChannelCollection[0].NightBreak.Size);
                    index += length;

                    break;
                case 2:
                    Array.Copy(NightBreakDeactivation.GetArray(), 0, memoryImage, index, length = NightBreakDeactivation.Size);
                    index += length;

                    Array.Copy(Localization.GetArray(), 0, memoryImage, index, length = Localization.Size);
                    index += length;

                    Array.Copy(ChannelCollection[0].SunriseCorrection.GetArray(), 0, memoryImage, index, length = ChannelCollection[0].SunriseCorrection.Size);
                    index += length;

                    Array.Copy(ChannelCollection[0].SunsetCorrection.GetArray(), 0, memoryImage, index, length = ChannelCollection[0].SunsetCorrection.Size);
                    index += length;

                    Array.Copy(ChannelCollection[0].NightBreak.GetArray(), 0, memoryImage, index, length = ChannelCollection[0].NightBreak.Size);
                    index += length;

                    // Channel 1's three blocks follow channel 0's in the same order; if the total
                    // of all Sizes exceeded FileSize, Array.Copy would throw ArgumentException
                    // here.
                    Array.Copy(ChannelCollection[1].SunriseCorrection.GetArray(), 0, memoryImage, index, length = ChannelCollection[1].SunriseCorrection.Size);
                    index += length;

                    Array.Copy(ChannelCollection[1].SunsetCorrection.GetArray(), 0, memoryImage, index, length = ChannelCollection[1].SunsetCorrection.Size);
                    index += length;

                    Array.Copy(ChannelCollection[1].NightBreak.GetArray(), 0, memoryImage, index, length = ChannelCollection[1].NightBreak.Size);
                    index += length;
                    
                    break;
            }

            // The caller gets a fresh array each time, built from the GetArray results of the
            // blocks.
            return memoryImage;
        }

        /// <summary>
        /// Writes array of bytes to the device
        /// </summary>
        /// <param name="memoryImage">Memory image to be written to the device</param>
        public override void Write(byte[] memoryImage)
        {
            // Images shorter than FileSize are ignored without an error and leave the device
            // unchanged; a null image throws NullReferenceException on Length. Longer images are
            // accepted and bytes past the blocks are not read.
            if (memoryImage.Length >= FileSize)
            {
                byte[] tmpArray = null;

                int index = 0;

                // The layout is chosen by DeviceType, not NumberOfChannels; a DeviceType other
                // than TTCA01CH1 or TTCA01CH2 matches no case, so nothing is written.
                switch (DeviceType)
                {
                    case WELTERIX.Devices.DeviceType.TTCA01CH1:
                        ((ISupportValueModyfication)this).BeginModyfication();

                        // Each block is cut into a new array of exactly that block's Size before
                        // SetArray, so every SetArray call only sees its own bytes; index then
                        // advances by the same Size.
                        tmpArray = new byte[NightBreakDeactivation.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        NightBreakDeactivation.SetArray(tmpArray);
                        index += tmpArray.Length;

                        // Localization's bytes come straight after NightBreakDeactivation's,
                        // matching the offset Read used.
                        tmpArray = new byte[Localization.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        Localization.SetArray(tmpArray);
                        index += tmpArray.Length;

                        // Only channel 0 is filled in this branch, mirroring Read's single-channel
                        // layout.
                        tmpArray = new byte[ChannelCollection[0].SunriseCorrection.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[0].SunriseCorrection.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[ChannelCollection[0].SunsetCorrection.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[0].SunsetCorrection.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[ChannelCollection[0].NightBreak.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[0].NightBreak.SetArray(tmpArray);
                        index += tmpArray.Length;

                        ((ISupportValueModyfication)this).EndModyfication(true);

                        break;
                    case WELTERIX.Devices.DeviceType.TTCA01CH2:
                        ((ISupportValueModyfication)this).BeginModyfication();

                        tmpArray = new byte[NightBreakDeactivation.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        NightBreakDeactivation.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[Localization.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        Localization.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[ChannelCollection[0].SunriseCorrection.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[0].SunriseCorrection.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[ChannelCollection[0].SunsetCorrection.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[0].SunsetCorrection.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[ChannelCollection[0].NightBreak.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[0].NightBreak.SetArray(tmpArray);
                        index += tmpArray.Length;

                        // Channel 1's blocks start where channel 0's night break ended, in the
                        // same order Read wrote them.
                        tmpArray = new byte[ChannelCollection[1].SunriseCorrection.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[1].SunriseCorrection.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[ChannelCollection[1].SunsetCorrection.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[1].SunsetCorrection.SetArray(tmpArray);
                        index += tmpArray.Length;

                        tmpArray = new byte[ChannelCollection[1].NightBreak.Size];
                        Array.Copy(memoryImage, index, tmpArray, 0, tmpArray.Length);
                        ChannelCollection[1].NightBreak.SetArray(tmpArray);
                        index += tmpArray.Length;

                        ((ISupportValueModyfication)this).EndModyfication(true);

                        break;
                }
            }
        }

        /// <summary>
        /// Returns time of computed sunrise based on Sun position and actual geographical position of the device.
        /// </summary>
        /// <param name="Date">Date for which time of sunrise is to be computed.</param>
        /// <returns>Time of sunrise on given date.</returns>
        public override TimeSpan Sunrise(DateTime Date)
        {
            // DayOfYear is 1-based, so doy runs from 0 (1 January) to 365 (31 December of a leap
            // year) and indexes the per-day tables directly.
            int doy = Date.DayOfYear - 1;
            int val = 0;
            // The reference tables hold times in 1/32 minute, as the division by 32 below shows;
            // for example entry 0 is 14253, about 445 minutes.
            val = SunriseReferenceArray[doy];
            // Long-term drift is added once for years 2034 to 2066 and twice after 2066; doy / 16
            // gives 0 to 22 (365 / 16 = 22), which covers the 23 entries of the long-term table.
            if (Date.Year > 2066)
            {
                val = val + 2 * SunriseLongTermCorrectionArray[(doy / 16)];
            }
            else if (Date.Year > 2033)
            {
                val = val + SunriseLongTermCorrectionArray[(doy / 16)];
            }
            // (Year + 3) % 4 scales the four-year correction by 0 to 3: 2025 gives 0, 2026 gives
            // 1, 2027 gives 2 and 2024 gives 3.
            val = val + ((Date.Year + 3) % 4) * AnnualCorrectionArray[doy];
            // One table row is subtracted for each whole step of Latitude, one column per two
            // days; Latitude 5 subtracts rows 0 to 4, a Latitude of 0 or less subtracts nothing,
            // and values above 11 run past the 11 rows and throw IndexOutOfRangeException.
            for (int i = 0; i < this.Localization.Latitude; i++)
            {
                val = val - PositionCorrectionArray[i, doy / 2];
            }
            // Each unit of Longitude moves the time by 128 / 32 = 4 minutes earlier.
            val = val - this.Localization.Longitude * 128;
            // Adding 16 before the integer division rounds to the nearest minute for positive
            // values: 12911 becomes 12927 / 32 = 403.
            val = (val + 16) / 32;
            // Worked example for 1 January 2025 at Latitude 5 and Longitude 7: 14253 minus
            // 95+92+89+86+84 = 446 gives 13807, minus 896 gives 12911, rounding gives 403, and
            // adding 60 gives 463 minutes, i.e. 07:43.
            val = val + 60; //Winter time conversion.
            // The daylight-saving test checks the already computed winter-time moment on that date
            // against the year's daylight period from TimeSettings, and adds an hour only if that
            // moment falls inside it.
            if (System.TimeZone.IsDaylightSavingTime(Date.Date.AddMinutes(val), this.TimeSettings.GetDaylightTime(Date.Year)))
            {
                val += 60; //Summer time conversion.
            }
            // The result is a time of day in minutes since midnight.
            return new TimeSpan(0, val, 0);
        }

        /// <summary>
        /// Returns time of computed sunset based on Sun position and actual geographical position of the device.
        /// </summary>
        /// <param name="Date">Date for which time of sunset is to be computed.</param>
        /// <returns>Time of sunset on given date.</returns>
        public override TimeSpan Sunset(DateTime Date)
        {
            // Same pipeline as Sunrise with sunset tables; only the annual index and the sign of
            // the latitude correction differ.
            int doy = Date.DayOfYear - 1;
            int val = 0;
            val = SunsetReferenceArray[doy];
            if (Date.Year > 2066)
            {
                val = val + 2 * SunsetLongTermCorrectionArray[(doy / 16)];
            }
            else if (Date.Year > 2033)
            {
                val = val + SunsetLongTermCorrectionArray[(doy / 16)];
            }
            // The annual table is read mirrored around index 345: doy 0 reads 345, doy 345 reads
            // 0, doy 346 wraps to 364 and doy 365 reads 345, so the index stays within 0 to 364.
            val = val + ((Date.Year + 3) % 4) * AnnualCorrectionArray[345 - doy >= 0 ? 345 - doy : 345 - doy + 365];
            for (int i = 0; i < this.Localization.Latitude; i++)
            {
                // Latitude corrections are added here while Sunrise subtracts them, so the same
                // latitude steps lengthen or shorten both ends of the day together.
                val = val + PositionCorrectionArray[i, doy / 2];
            }
            val = val - this.Localization.Longitude * 128;
            val = (val + 16) / 32;
            // Worked example for 1 January 2025 at Latitude 5 and Longitude 7: 28335 plus 446
            // gives 28781, minus 896 gives 27885, (27885 + 16) / 32 = 871, and adding 60 gives 931
            // minutes, i.e. 15:31.
            val = val + 60; //Winter time conversion.
            if (System.TimeZone.IsDaylightSavingTime(Date.Date.AddMinutes(val), this.TimeSettings.GetDaylightTime(Date.Year)))
            {
                val += 60; //Summer time conversion.
            }
            return new TimeSpan(0, val, 0);
        }

        /// <summary>
        /// Latitude corrections in 1/32 minute: row i is applied once for each latitude step above
        /// i, and column doy / 2 picks the pair of days; it has 11 rows, which caps the usable
        /// Latitude at 11.
        /// </summary>
        protected static int[,] PositionCorrectionArray = new int[,] {
			{95,93,93,91,89,87,85,83,80,78,76,73,71,68,65,63,60,58,55,51,49,46,44,41,38,35,32,30,28,25,22,20,17,14,11,9,6,4,1,-1,-5,-6,-9,-12,-15,-17,-20,-23,-26,-28,-31,-33,-36,-39,-42,-44,-47,-50,-53,-55,-58,-61,-64,-67,-69,-72,-75,-78,-80,-83,-85,-88,-91,-94,-95,-97,-99,-102,-103,-105,-106,-107,-108,-109,-109,-110,-110,-110,-109,-109,-108,-106,-105,-104,-102,-100,-98,-96,-93,-91,-89,-87,-84,-82,-78,-76,-73,-71,-68,-65,-62,-59,-57,-54,-51,-48,-46,-43,-40,-37,-34,-32,-30,-27,-24,-21,-19,-17,-14,-11,-9,-6,-4,-1,2,5,7,10,12,15,18,20,22,25,28,31,33,36,39,42,44,46,49,52,55,57,60,63,65,68,70,73,76,78,81,83,84,87,88,90,92,94,95,95,97,97,98,98,98,98,98,97,96},
			{92,91,89,88,86,84,82,80,78,76,73,71,69,66,64,61,58,55,53,51,48,45,42,40,37,35,32,29,27,24,21,19,16,14,11,8,6,3,1,-2,-4,-7,-10,-12,-14,-17,-19,-22,-24,-28,-30,-33,-35,-38,-40,-43,-46,-48,-51,-54,-57,-59,-62,-64,-68,-70,-73,-75,-78,-80,-83,-85,-88,-90,-93,-95,-97,-98,-100,-101,-102,-103,-104,-105,-106,-106,-106,-105,-106,-104,-103,-103,-102,-100,-98,-97,-95,-92,-91,-89,-86,-83,-81,-78,-77,-74,-71,-68,-65,-63,-60,-58,-55,-52,-50,-47,-44,-42,-39,-37,-34,-31,-29,-26,-24,-21,-18,-15,-13,-11,-8,-6,-3,0,1,4,7,9,12,14,16,20,22,24,27,30,32,35,37,40,43,45,48,50,53,56,58,61,64,66,69,71,73,76,78,80,83,84,86,88,90,90,92,93,94,95,94,95,95,95,94,93,92},
            {89,88,87,85,84,82,80,78,76,73,72,69,66,64,62,60,57,55,52,49,47,44,42,39,37,34,32,29,26,24,21,18,16,13,11,9,6,4,1,-1,-4,-7,-9,-12,-14,-17,-19,-22,-25,-26,-29,-32,-34,-37,-40,-42,-44,-48,-50,-53,-55,-58,-61,-63,-65,-68,-71,-73,-76,-79,-81,-83,-85,-87,-89,-91,-93,-94,-96,-98,-99,-100,-101,-101,-102,-102,-102,-102,-101,-101,-100,-99,-98,-96,-95,-94,-92,-90,-88,-86,-84,-82,-79,-77,-74,-71,-69,-67,-64,-62,-59,-56,-54,-51,-48,-46,-44,-40,-38,-36,-33,-31,-28,-25,-23,-21,-18,-16,-13,-10,-8,-5,-3,-1,2,4,6,9,12,14,17,19,22,24,27,29,32,34,37,39,41,45,47,50,52,54,57,59,62,64,67,69,71,73,75,78,79,82,84,85,86,88,89,90,90,91,92,92,92,91,91,91,90},
            {86,85,84,83,81,79,78,76,74,72,69,68,65,63,60,57,56,53,50,48,45,43,40,38,35,33,30,28,25,23,21,18,16,13,11,8,6,3,1,-2,-4,-6,-8,-11,-14,-16,-19,-21,-23,-26,-28,-31,-34,-36,-38,-42,-44,-46,-49,-51,-54,-56,-59,-62,-64,-67,-69,-72,-73,-76,-78,-81,-82,-84,-86,-88,-90,-92,-93,-94,-96,-97,-97,-98,-98,-98,-99,-99,-98,-98,-97,-96,-95,-94,-92,-90,-89,-87,-85,-83,-81,-79,-76,-74,-72,-70,-67,-64,-63,-59,-57,-55,-52,-50,-48,-45,-42,-40,-37,-34,-33,-30,-27,-25,-23,-20,-18,-15,-13,-11,-8,-6,-3,-1,2,4,7,9,11,14,16,18,21,24,26,28,30,33,36,38,41,43,46,48,51,53,55,58,60,63,64,67,70,72,74,75,78,79,81,82,84,85,86,87,88,88,89,89,89,89,88,88,87},
            {84,83,81,80,78,78,75,74,72,70,68,65,64,61,59,57,54,51,50,47,45,42,40,37,35,32,30,27,25,22,20,18,15,13,11,8,6,3,1,-1,-3,-6,-9,-11,-13,-16,-18,-20,-23,-26,-28,-30,-32,-35,-38,-40,-42,-45,-47,-50,-52,-55,-57,-59,-62,-64,-67,-69,-72,-73,-76,-78,-80,-83,-84,-86,-87,-89,-91,-92,-92,-93,-95,-95,-95,-96,-95,-95,-95,-94,-94,-93,-91,-91,-90,-88,-86,-85,-83,-80,-79,-76,-75,-72,-70,-67,-65,-63,-60,-58,-56,-53,-51,-48,-46,-43,-41,-39,-37,-34,-31,-29,-27,-25,-21,-19,-17,-15,-13,-10,-8,-5,-3,-1,1,4,6,9,11,13,16,18,20,23,25,28,30,32,35,37,40,42,44,47,49,52,54,56,59,61,64,66,67,69,71,74,75,77,78,80,81,83,83,85,86,86,86,86,86,86,86,85,84},
            {81,80,79,78,77,75,73,71,69,68,66,64,61,59,57,55,52,51,48,46,43,41,38,36,34,32,29,27,25,22,20,17,15,13,10,8,5,4,1,-2,-4,-6,-8,-11,-13,-15,-18,-21,-22,-24,-27,-29,-32,-34,-36,-39,-42,-43,-46,-49,-51,-54,-56,-59,-61,-63,-65,-67,-69,-72,-74,-76,-78,-79,-82,-83,-85,-86,-87,-88,-90,-91,-91,-92,-93,-92,-93,-93,-92,-92,-91,-90,-89,-87,-86,-85,-83,-82,-80,-79,-76,-75,-72,-71,-68,-66,-64,-62,-59,-57,-54,-52,-49,-48,-44,-43,-40,-38,-35,-33,-31,-28,-26,-23,-22,-19,-17,-14,-12,-9,-7,-5,-3,0,2,4,6,8,11,14,15,18,20,22,25,27,30,32,34,37,38,41,44,45,48,50,53,55,57,59,61,63,66,68,70,71,73,75,77,78,79,80,82,82,82,83,83,84,84,83,83,82,82},
            {79,79,77,75,74,73,72,70,68,66,64,62,60,58,56,53,52,49,46,44,42,40,38,35,33,30,29,26,23,22,19,17,15,12,10,8,6,3,1,-1,-4,-6,-8,-10,-13,-15,-17,-19,-22,-25,-27,-29,-31,-34,-36,-38,-40,-43,-45,-47,-50,-52,-54,-56,-58,-61,-63,-66,-68,-70,-72,-73,-76,-78,-79,-81,-82,-84,-85,-86,-87,-88,-89,-89,-89,-90,-89,-89,-89,-88,-88,-87,-87,-86,-84,-83,-82,-79,-78,-76,-74,-72,-70,-68,-66,-64,-62,-59,-58,-55,-53,-51,-49,-46,-44,-41,-39,-37,-35,-33,-30,-28,-25,-23,-21,-19,-16,-15,-12,-10,-8,-6,-3,-1,2,4,6,9,11,12,15,18,20,22,24,26,29,31,33,35,38,40,42,45,47,49,51,54,55,58,60,62,64,66,68,70,72,73,74,76,77,78,79,80,81,81,82,81,81,82,81,81,79},
            {77,76,75,74,73,71,69,68,66,64,62,61,59,57,54,53,50,48,46,44,42,39,37,35,32,30,27,26,24,21,19,17,14,12,10,8,5,3,1,-1,-3,-6,-8,-10,-12,-15,-17,-19,-22,-23,-26,-28,-31,-32,-35,-37,-40,-42,-44,-46,-49,-50,-53,-55,-58,-60,-62,-63,-66,-67,-69,-72,-73,-75,-77,-78,-80,-81,-83,-84,-84,-85,-86,-87,-87,-87,-87,-87,-87,-86,-85,-85,-83,-82,-82,-80,-78,-78,-75,-74,-72,-70,-69,-66,-64,-63,-60,-58,-56,-54,-52,-49,-47,-45,-43,-41,-39,-36,-33,-31,-29,-27,-25,-23,-20,-18,-16,-13,-11,-10,-7,-5,-3,-1,1,4,6,8,10,13,15,17,19,22,23,26,28,30,32,35,37,39,41,44,46,48,50,52,55,56,58,61,62,64,66,67,69,71,72,73,75,76,77,77,78,79,79,80,79,79,78,78,78},
            {75,74,73,72,70,69,68,66,65,63,61,59,57,55,53,51,49,47,45,42,40,39,36,34,32,30,28,25,23,21,18,16,15,12,10,7,5,3,1,-1,-4,-5,-8,-10,-13,-14,-16,-19,-21,-23,-25,-28,-30,-32,-34,-36,-38,-41,-43,-45,-47,-50,-52,-54,-56,-58,-60,-62,-64,-67,-68,-70,-72,-73,-75,-77,-78,-79,-80,-81,-83,-83,-83,-84,-84,-84,-85,-84,-84,-84,-83,-82,-82,-81,-79,-78,-77,-75,-74,-72,-71,-69,-67,-65,-63,-61,-59,-57,-54,-53,-50,-48,-46,-44,-42,-39,-37,-35,-33,-31,-29,-26,-24,-22,-20,-18,-16,-14,-12,-9,-7,-4,-3,0,2,3,6,8,10,12,15,16,19,21,24,25,27,30,32,34,36,39,41,42,44,47,49,51,53,55,57,59,61,63,64,66,68,69,71,72,73,74,74,76,76,76,77,77,77,76,77,76,75},
            {73,72,71,70,69,67,66,64,63,61,60,57,56,54,52,50,48,46,44,42,40,37,35,33,31,29,26,24,22,20,18,16,13,12,9,8,6,3,1,-2,-3,-6,-8,-10,-11,-14,-17,-18,-20,-23,-25,-27,-29,-32,-34,-36,-38,-40,-42,-45,-46,-48,-50,-53,-54,-56,-58,-61,-62,-64,-67,-68,-69,-71,-72,-74,-75,-77,-78,-79,-79,-81,-81,-81,-82,-82,-82,-82,-82,-81,-81,-80,-79,-78,-77,-76,-75,-73,-72,-70,-68,-66,-65,-63,-61,-59,-57,-56,-53,-51,-50,-47,-45,-43,-41,-39,-37,-34,-33,-30,-28,-26,-24,-22,-20,-18,-15,-13,-11,-9,-7,-5,-3,-1,1,4,6,8,10,12,14,17,19,20,22,25,27,29,31,33,36,37,39,42,44,46,48,50,52,54,56,57,59,61,63,65,65,67,68,70,71,72,73,73,74,75,74,74,75,75,74,74,74},
            {71,70,70,68,67,66,65,63,61,60,58,57,54,52,51,48,47,44,42,41,38,37,35,33,30,28,27,25,22,20,18,16,14,11,9,7,5,3,1,-1,-3,-5,-7,-10,-12,-14,-15,-18,-20,-22,-24,-26,-28,-30,-32,-35,-37,-39,-41,-43,-45,-48,-49,-51,-54,-56,-58,-59,-61,-63,-64,-66,-68,-70,-71,-72,-74,-75,-76,-77,-78,-78,-79,-80,-80,-80,-80,-80,-79,-79,-79,-78,-77,-76,-75,-74,-72,-71,-70,-68,-67,-66,-63,-62,-60,-58,-56,-54,-53,-50,-48,-46,-44,-41,-39,-38,-35,-34,-31,-30,-27,-26,-23,-21,-19,-17,-15,-13,-11,-8,-7,-5,-2,0,2,3,6,7,10,12,14,16,18,20,22,24,26,29,31,33,34,37,39,41,43,45,47,49,50,53,55,56,58,59,61,62,65,66,67,68,69,70,71,72,72,73,73,74,73,73,73,72,71}
		};

        /// <summary>
        /// Per-day four-year correction in 1/32 minute, multiplied by 0 to 3 depending on the year;
        /// Sunrise indexes it by doy, Sunset by the mirrored index.
        /// </summary>
        protected static int[] AnnualCorrectionArray = new int[] {
			1, 1, 3, 3, 3, 3, 5, 5, 5, 6, 6, 7, 7, 7, 8, 8, 9, 9, 10, 10, 10, 11, 10, 11, 12, 12, 12, 13, 13, 13, 13, 14, 14, 14, 15, 15, 15, 15, 16, 16, 15, 16, 17, 16, 17, 17, 17, 18, 17, 18, 17, 18, 18, 18, 18, 18, 18, 18, 18, 19, 18, 19, 19, 19, 19, 19, 19, 20, 19, 19, 20, 19, 19, 20, 19, 19, 20, 20, 20, 20, 20, 19, 19, 19, 20, 20, 20, 20, 20, 19, 19, 20, 19, 19, 20, 19, 19, 20, 19, 19, 19, 19, 19, 19, 18, 18, 19, 18, 18, 18, 18, 18, 18, 18, 18, 17, 18, 17, 17, 17, 17, 17, 16, 16, 16, 16, 15, 15, 15, 15, 15, 14, 14, 14, 14, 13, 13, 12, 13, 12, 12, 11, 11, 11, 10, 10, 10, 9, 9, 8, 8, 8, 7, 7, 6, 6, 6, 5, 5, 5, 3, 3, 3, 3, 2, 1, 1, 1, 0, -1, -1, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -10, -10, -10, -11, -10, -11, -11, -11, -12, -11, -12, -12, -13, -12, -12, -13, -13, -13, -13, -13, -14, -13, -14, -13, -13, -13, -14, -14, -13, -14, -14, -14, -14, -15, -14, -14, -14, -14, -14, -14, -14, -15, -15, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -15, -14, -14, -14, -14, -15, -15, -14, -14, -14, -14, -14, -14, -14, -15, -14, -14, -15, -14, -15, -15, -14, -14, -14, -15, -15, -14, -15, -15, -15, -15, -15, -15, -15, -15, -15, -15, -15, -16, -15, -15, -15, -15, -15, -16, -15, -15, -16, -16, -16, -15, -16, -16, -15, -16, -15, -16, -15, -16, -15, -16, -16, -16, -15, -16, -15, -16, -16, -15, -16, -15, -15, -15, -14, -15, -14, -15, -14, -13, -13, -14, -13, -13, -13, -13, -12, -11, -12, -11, -11, -10, -10, -9, -9, -9, -8, -8, -8, -7, -7, -7, -6, -5, -5, -4, -4, -3, -3, -2, -2, -2, 0, 0, 0, 1, 1};

        /// <summary>
        /// Sunrise drift per 16-day block in 1/32 minute, added once after 2033 and twice after
        /// 2066; its 23 entries match doy / 16 for doy 0 to 365.
        /// </summary>
        protected static int[] SunriseLongTermCorrectionArray = new int[]{ -6, -13, -18, -20, -21, -21, -21, -18, -14, -8, 0, 9, 16, 19, 19, 18, 17, 16, 16, 15, 13, 8, 1};

        /// <summary>
        /// Sunset counterpart of the long-term table, with the same 23-block indexing and the same
        /// year thresholds.
        /// </summary>
        protected static int[] SunsetLongTermCorrectionArray = new int[] { 8, 13, 15, 15, 15, 15, 16, 17, 17, 14, 9, 0, -8, -14, -18, -20, -21, -21, -20, -17, -13, -7, 1};

        /// <summary>
        /// Base sunrise time for each day in 1/32 minute, before the latitude, longitude and
        /// time-zone corrections; it is indexed by doy.
        /// </summary>
        protected static int[] SunriseReferenceArray = new int[] { 
			14253, 14246, 14236, 14225, 14212, 14197, 14179, 14160, 14139, 14116, 14091, 14064, 14035, 14005, 13973, 13939, 13903, 13866, 13827, 13787, 13745, 13701, 13657, 13610, 13562, 13513, 13463, 13411, 13358, 13304, 13249, 13192, 13135, 13076, 13016, 12955, 12894, 12831, 12767, 12703, 12638, 12571, 12504, 12437, 12368, 12299, 12229, 12158, 12087, 12015, 11943, 11870, 11796, 11722, 11648, 11573, 11497, 11421, 11345, 11268, 11191, 11113, 11035, 10957, 10879, 10800, 10721, 10641, 10562, 10482, 10402, 10322, 10242, 10161, 10081, 10000, 9919, 9838, 9757, 9676, 9595, 9514, 9433, 9352, 9270, 9189, 9108, 9027, 8946, 8866, 8785, 8704, 8624, 8544, 8463, 8384, 8304, 8224, 8145, 8066, 7987, 7909, 7831, 7753, 7676, 7599, 7522, 7446, 7370, 7295, 7220, 7145, 7071, 6998, 6925, 6853, 6781, 6710, 6640, 6570, 6501, 6433, 6366, 6299, 6233, 6168, 6104, 6041, 5978, 5917, 5856, 5797, 5739, 5681, 5625, 5570, 5516, 5464, 5412, 5362, 5313, 5266, 5220, 5175, 5132, 5090, 5050, 5012, 4974, 4939, 4905, 4873, 4843, 4814, 4787, 4762, 4738, 4717, 4697, 4679, 4664, 4650, 4637, 4627, 4619, 4613, 4609, 4606, 4606, 4608, 4611, 4617, 4624, 4634, 4645, 4658, 4673, 4690, 4708, 4729, 4751, 4775, 4800, 4828, 4857, 4887, 4919, 4952, 4987, 5023, 5061, 5100, 5140, 5181, 5224, 5267, 5312, 5358, 5404, 5452, 5500, 5550, 5600, 5651, 5702, 5754, 5807, 5861, 5915, 5969, 6024, 6080, 6135, 6192, 6248, 6305, 6362, 6420, 6478, 6535, 6594, 6652, 6710, 6769, 6828, 6886, 6945, 7004, 7063, 7122, 7181, 7240, 7300, 7359, 7418, 7477, 7536, 7595, 7654, 7713, 7772, 7831, 7890, 7949, 8008, 8067, 8126, 8185, 8244, 8303, 8362, 8420, 8479, 8538, 8597, 8656, 8715, 8773, 8832, 8891, 8950, 9009, 9068, 9127, 9187, 9246, 9305, 9365, 9424, 9484, 9544, 9603, 9663, 9723, 9784, 9844, 9904, 9965, 10026, 10087, 10148, 10209, 10271, 10332, 10394, 10456, 10518, 10580, 10643, 10705, 10768, 10831, 10894, 10957, 11021, 11084, 11148, 11212, 11276, 11340, 11404, 11469, 11533, 11597, 11662, 11726, 11791, 11855, 11920, 11984, 12049, 12113, 12177, 12241, 12305, 12368, 12432, 12495, 12557, 12620, 12681, 12743, 12804, 12864, 12924, 12983, 13042, 13099, 13156, 13212, 13268, 13322, 13375, 13428, 13479, 13529, 13577, 13625, 13671, 13716, 13759, 13801, 13841, 13880, 13917, 13952, 13986, 14018, 14048, 14076, 14103, 14127, 14149, 14170, 14188, 14205, 14219, 14231, 14241, 14250, 14256, 14259, 14261, 14261, 14258, 14258,
			};

        /// <summary>
        /// Base sunset time for each day in 1/32 minute, indexed by doy like the sunrise table and
        /// corrected the same way in Sunset.
        /// </summary>
        protected static int[] SunsetReferenceArray = new int[] { 
			28335, 28372, 28411, 28451, 28493, 28537, 28582, 28629, 28677, 28726, 28777, 28829, 28882, 28936, 28991, 29047, 29105, 29163, 29222, 29281, 29342, 29403, 29465, 29527, 29590, 29654, 29718, 29782, 29847, 29912, 29977, 30043, 30109, 30175, 30241, 30308, 30374, 30441, 30508, 30574, 30641, 30708, 30775, 30841, 30908, 30974, 31041, 31107, 31174, 31240, 31306, 31372, 31438, 31503, 31569, 31634, 31699, 31764, 31829, 31894, 31959, 32023, 32087, 32151, 32215, 32279, 32343, 32406, 32470, 32533, 32596, 32659, 32722, 32784, 32847, 32909, 32972, 33034, 33096, 33158, 33221, 33283, 33344, 33406, 33468, 33530, 33592, 33653, 33715, 33777, 33838, 33900, 33961, 34023, 34085, 34146, 34208, 34269, 34331, 34392, 34454, 34516, 34577, 34639, 34700, 34762, 34824, 34885, 34947, 35009, 35070, 35132, 35193, 35255, 35316, 35378, 35439, 35500, 35561, 35622, 35683, 35744, 35804, 35865, 35925, 35984, 36044, 36103, 36162, 36221, 36279, 36337, 36395, 36452, 36508, 36564, 36619, 36674, 36728, 36782, 36834, 36886, 36937, 36988, 37037, 37085, 37133, 37179, 37224, 37268, 37311, 37353, 37393, 37432, 37470, 37506, 37541, 37574, 37606, 37636, 37664, 37691, 37716, 37740, 37761, 37781, 37799, 37815, 37829, 37841, 37852, 37860, 37867, 37871, 37874, 37874, 37873, 37869, 37864, 37856, 37847, 37836, 37822, 37807, 37790, 37771, 37750, 37727, 37702, 37676, 37648, 37618, 37586, 37553, 37517, 37481, 37442, 37403, 37361, 37318, 37274, 37228, 37181, 37132, 37082, 37031, 36979, 36925, 36870, 36814, 36757, 36699, 36639, 36579, 36518, 36455, 36392, 36328, 36263, 36197, 36130, 36063, 35994, 35925, 35856, 35785, 35714, 35642, 35570, 35497, 35423, 35349, 35275, 35200, 35124, 35048, 34971, 34894, 34817, 34739, 34661, 34583, 34504, 34425, 34346, 34266, 34186, 34106, 34026, 33945, 33864, 33783, 33702, 33621, 33540, 33458, 33377, 33295, 33213, 33132, 33050, 32968, 32886, 32804, 32723, 32641, 32559, 32478, 32396, 32315, 32233, 32152, 32071, 31990, 31909, 31829, 31748, 31668, 31588, 31509, 31429, 31350, 31271, 31193, 31115, 31037, 30960, 30883, 30806, 30730, 30654, 30579, 30505, 30430, 30357, 30284, 30211, 30140, 30068, 29998, 29928, 29859, 29791, 29723, 29656, 29590, 29525, 29461, 29397, 29335, 29274, 29213, 29154, 29095, 29038, 28982, 28927, 28873, 28821, 28770, 28720, 28671, 28624, 28578, 28534, 28491, 28450, 28410, 28372, 28336, 28301, 28268, 28237, 28207, 28179, 28154, 28130, 28108, 28088, 28069, 28053, 28039, 28027, 28017, 28009, 28003, 28000, 27998, 27998, 28001, 28006, 28013, 28022, 28033, 28046, 28062, 28079, 28099, 28120, 28144, 28169, 28197, 28226, 28258, 28291, 28322
			};
    }
}
