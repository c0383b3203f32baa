/*
 * Models a one- or two-channel astronomical switch whose settings are a night-break deactivation,
 * a location, and, for each channel, a sunrise correction, a sunset correction and a night break.
 * Read packs these parts into a fixed-size memory image in a set order, and Write unpacks an image
 * back into them using the same order and offsets, so the two methods must change together. Every
 * part's change event is routed through DevicePropertyChanged, so an edit to any setting raises
 * the device-level change event.
 */
using System;
using System.Windows.Forms;

namespace WELTERIX.Devices
{
    public class WELTERIXAstroA01 : WELTERIXAstro
    {
        /// <summary>
        /// Shared setup called through this() by the public constructor: sets the display name and
        /// creates two OnceCommand entries whatever the channel count.
        /// </summary>
        protected WELTERIXAstroA01()
        {
            Name    = "welterix A01, welterix AP1 lub welterix A02, welterix AP2"; ;
            OnceCommands = new AstroA02.OnceCommand[] { new AstroA02.OnceCommand(), new AstroA02.OnceCommand() };
        }

        /// <summary>
        /// The channel count picks the device type, description and image size; any value other
        /// than 1 or 2 throws before any part objects are created, so a constructed device always
        /// has one of these two types.
        /// </summary>
        public WELTERIXAstroA01(int channels): this()    // constructor
        {

            switch (channels)
            {
                case 1:
                    DeviceType = DeviceType.TTCA01CH1;
                    NumberOfChannels = channels;
                    Description = "Przełącznik astronomiczny jednokanałowy z przerwami nocnymi";
                    // One channel needs a 34-byte image; the two-channel image is 62 bytes, and
                    // the second channel's corrections and break are placed after the first
                    // channel's block.
                    FileSize = 34;
                    break;
                case 2:
                    DeviceType = DeviceType.TTCA01CH2;
                    NumberOfChannels = channels;
                    Description = "Przełącznik astronomiczny dwukanałowy z przerwami nocnymi";
                    FileSize = 62;
                    break;
                default:
                    throw new ArgumentException("Number of channels must be equal 1 or 2");
            }
            //*****************************************************************
            // nested class objects   
            localization = new Localization();
            // Subscribing here makes a location change raise the device change event; the same
            // pattern follows for each collection and for the deactivation setting.
            localization.LocalizationChanged += new Localization.LocalizationChangedEvent(DevicePropertyChanged);

            sunriseCorrectionCollection = new CorrectionCollection(NumberOfChannels);
            sunriseCorrectionCollection.CorrectionCollectionChanged += new CorrectionCollection.CorrectionCollectionChangedEvent(DevicePropertyChanged);

            sunsetCorrectionCollection = new CorrectionCollection(NumberOfChannels);
            sunsetCorrectionCollection.CorrectionCollectionChanged += new CorrectionCollection.CorrectionCollectionChangedEvent(DevicePropertyChanged);

            nightBreakCollection = new BreakCollection(NumberOfChannels);
            nightBreakCollection.BreakCollectionChanged += new BreakCollection.BreakCollectionChangedEvent(DevicePropertyChanged);

            nightBreakDeactivation = new NightBreakDeactivation();
            nightBreakDeactivation.NightBreakDeactivationChanged += new NightBreakDeactivation.NightBreakDeactivationChangedEvent(DevicePropertyChanged);

            // The collections are sized by NumberOfChannels and then filled with fresh entries, so
            // index 0 is the first channel and index 1 exists only on two-channel devices; Read
            // and Write depend on these entries being non-null.
            for (int i = 0; i < NumberOfChannels; i++)
            {
                sunriseCorrectionCollection[i] = new Correction();
                sunsetCorrectionCollection[i] = new Correction();
                nightBreakCollection[i] = new Break();
            }
        }

        /// <summary>
        /// Builds the memory image from the current settings; the layout per device type must match
        /// Write exactly.
        /// </summary>
        public override byte[] Read()
        {
            byte[] mem = new byte[FileSize];
            // Pre-filling with the empty-memory value means any byte not covered by a part keeps
            // that filler instead of zero.
            for (int i = 0; i < FileSize; i++)
            {
                mem[i] = WELTERIXDevice.EmptyMemorySpace;
            }

            int index;
            // Each copy's destination offset advances by the size of the previous part through the
            // assignment inside the argument; for example the sunrise correction starts at
            // NightBreakDeactivation.Size + Localization.Size.
            switch (DeviceType)
            {
                case DeviceType.TTCA01CH1:
                    Array.Copy(nightBreakDeactivation.GetArray(), 0, mem, index = 0, NightBreakDeactivation.Size);
                    Array.Copy(localization.GetArray(), 0, mem, index += NightBreakDeactivation.Size, Localization.Size);
                    Array.Copy(sunriseCorrectionCollection[0].GetArray(), 0, mem, index += Localization.Size, Correction.Size);
                    Array.Copy(sunsetCorrectionCollection[0].GetArray(), 0, mem, index += Correction.Size, Correction.Size);
                    Array.Copy(nightBreakCollection[0].GetArray(), 0, mem, index += Correction.Size, Break.Size);
                    break;
                case DeviceType.TTCA01CH2:
                    Array.Copy(nightBreakDeactivation.GetArray(), 0, mem, index = 0, NightBreakDeactivation.Size);
                    Array.Copy(localization.GetArray(), 0, mem, index += NightBreakDeactivation.Size, Localization.Size);
                    Array.Copy(sunriseCorrectionCollection[0].GetArray(), 0, mem, index += Localization.Size, Correction.Size);
                    Array.Copy(sunsetCorrectionCollection[0].GetArray(), 0, mem, index += Correction.Size, Correction.Size);
                    Array.Copy(nightBreakCollection[0].GetArray(), 0, mem, index += Correction.Size, Break.Size);
                    // The second channel repeats the same sunrise, sunset, break order right after
                    // the first channel's break.
                    Array.Copy(sunriseCorrectionCollection[1].GetArray(), 0, mem, index += Break.Size, Correction.Size);
                    Array.Copy(sunsetCorrectionCollection[1].GetArray(), 0, mem, index += Correction.Size, Correction.Size);
                    Array.Copy(nightBreakCollection[1].GetArray(), 0, mem, index += Correction.Size, Break.Size);
                    break;
                // This type stores only the entries at index 1, so its collections must hold at
                // least two entries or the indexer is called out of range.
                case DeviceType.TTCXA1AST:
                    Array.Copy(nightBreakDeactivation.GetArray(), 0, mem, index = 0, NightBreakDeactivation.Size);
                    Array.Copy(localization.GetArray(), 0, mem, index += NightBreakDeactivation.Size, Localization.Size);
                    Array.Copy(sunriseCorrectionCollection[1].GetArray(), 0, mem, index += Localization.Size, Correction.Size);
                    Array.Copy(sunsetCorrectionCollection[1].GetArray(), 0, mem, index += Correction.Size, Correction.Size);
                    Array.Copy(nightBreakCollection[1].GetArray(), 0, mem, index += Correction.Size, Break.Size);
                    break;
            }
            // For a device type not listed in the switch, the image is returned filled entirely
            // with the empty-memory value.
            return mem;
        }

        /// <summary>
        /// Loads settings from a memory image laid out as Read produces it; images longer than
        /// FileSize are accepted and the extra bytes are ignored.
        /// </summary>
        public override void Write(byte[] memoryImage)
        {
            // A shorter image skips all parsing and falls through to the exception, so no part is
            // changed.
            if (memoryImage.Length >= FileSize)
            {
                byte[] mem = null;
                int index;
                switch (DeviceType)
                {
                    case DeviceType.TTCA01CH1:
                        // Each part gets a new buffer exactly its own size, filled from the
                        // current offset, before being handed to that part's SetArray.
                        mem = new byte[NightBreakDeactivation.Size];
                        Array.Copy(memoryImage, index = 0, mem, 0, NightBreakDeactivation.Size);
                        nightBreakDeactivation.SetArray(mem);
                        mem = new byte[Localization.Size];
                        Array.Copy(memoryImage, index += NightBreakDeactivation.Size, mem, 0, Localization.Size);
                        localization.SetArray(mem);
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Localization.Size, mem, 0, Correction.Size);
                        sunriseCorrectionCollection[0].SetArray(mem);
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Correction.Size);
                        sunsetCorrectionCollection[0].SetArray(mem);
                        mem = new byte[Break.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Break.Size);
                        nightBreakCollection[0].SetArray(mem);
                        break;
                    case DeviceType.TTCA01CH2:
                        mem = new byte[NightBreakDeactivation.Size];
                        Array.Copy(memoryImage, index = 0, mem, 0, NightBreakDeactivation.Size);
                        nightBreakDeactivation.SetArray(mem);
                        mem = new byte[Localization.Size];
                        Array.Copy(memoryImage, index += NightBreakDeactivation.Size, mem, 0, Localization.Size);
                        localization.SetArray(mem);
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Localization.Size, mem, 0, Correction.Size);
                        sunriseCorrectionCollection[0].SetArray(mem); 
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Correction.Size);
                        sunsetCorrectionCollection[0].SetArray(mem);
                        mem = new byte[Break.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Break.Size);
                        nightBreakCollection[0].SetArray(mem);

                        // Second-channel parts start at the offset just after the first channel's
                        // break, mirroring Read.
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Break.Size, mem, 0, Correction.Size);
                        sunriseCorrectionCollection[1].SetArray(mem);
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Correction.Size);
                        sunsetCorrectionCollection[1].SetArray(mem);
                        mem = new byte[Break.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Break.Size);
                        nightBreakCollection[1].SetArray(mem);

                        break;
                    // As in Read, this type loads only into the index-1 entries of each
                    // collection.
                    case DeviceType.TTCXA1AST:
                        mem = new byte[NightBreakDeactivation.Size];
                        Array.Copy(memoryImage, index = 0, mem, 0, NightBreakDeactivation.Size);
                        nightBreakDeactivation.SetArray(mem);
                        mem = new byte[Localization.Size];
                        Array.Copy(memoryImage, index += NightBreakDeactivation.Size, mem, 0, Localization.Size);
                        localization.SetArray(mem);
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Localization.Size, mem, 0, Correction.Size);
                        sunriseCorrectionCollection[1].SetArray(mem);
                        mem = new byte[Correction.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Correction.Size);
                        sunsetCorrectionCollection[1].SetArray(mem);
                        mem = new byte[Break.Size];
                        Array.Copy(memoryImage, index += Correction.Size, mem, 0, Break.Size);
                        nightBreakCollection[1].SetArray(mem);
                        break;
                }
            // One device change event is raised after all parts are loaded; a device type not
            // matched by the switch still raises it without changing anything.
            OnDeviceChanged(new EventArgs());
            return;
            }
            throw new ArgumentException("Memory image size is wrong");
        }

        /// <summary>
        /// Returns a zero TimeSpan for every date; no location or correction is used.
        /// </summary>
        public override TimeSpan Sunrise(DateTime date)
        {
            return new TimeSpan();
        }

        /// <summary>
        /// Like Sunrise, always returns a zero TimeSpan.
        /// </summary>
        public override TimeSpan Sunset(DateTime date)
        {
            return new TimeSpan();
        }

        /// <summary>
        /// Shared handler for all five part objects: it discards the sender and arguments and
        /// raises a fresh device change event, so listeners cannot tell which part changed.
        /// </summary>
        private void DevicePropertyChanged(object sender, EventArgs e)
        {
            OnDeviceChanged(new EventArgs());
        }
    }
}
