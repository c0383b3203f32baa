/*
 * Models a two-channel astronomical device whose memory image holds only device-wide settings and
 * the second channel's astronomical settings. The constructor builds default localization, two
 * channels and night-break deactivation inside a modification bracket. Read lays these objects out
 * back to back in a FileSize-byte image, and Write parses one in the same order, so the two
 * sequences must stay identical.
 */
using System;
using WELTERIX.Devices.AstroA02;
using WELTERIX.Devices.Astro;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices
{
    public class WELTERIXHybridXA2 : WELTERIXAstroA02Device
    {
        /// <summary>
        /// The device type comes from the caller, so one class serves several type values.
        /// </summary>
        public WELTERIXHybridXA2(DeviceType devType)
            : base()
        {
            ((ISupportValueModyfication)this).BeginModyfication();
            Name = "welterix XA1, welterix XAP";
            Description = "Przełącznik czasowo - astronomiczny część astronomiczna";
            Localization = new Localization(7, 5, 10, 12, new Geography.GPSArea(new Geography.GPSPosition(new Geography.GPSLongitude(14,00,00), new Geography.GPSLatitude(49,00,00)),new Geography.GPSLongitude(10,00,00),new Geography.GPSLatitude(6,00,00)));
            ChannelCollection = new WELTERIXAstroA02ChannelCollection();
            DeviceType = devType;
            NumberOfChannels = 2;
            Description = "Przełącznik czasowo - astronomiczny część astronomiczna";
            FileSize = 222;
            ((ISupportValueModyfication)ChannelCollection).BeginModyfication();
            // Only the channel at index 1, built with true, is stored by Read and Write.
            ChannelCollection.Add(new WELTERIXAstroA02Channel(this, false));
            ChannelCollection.Add(new WELTERIXAstroA02Channel(this, true));
            ((ISupportValueModyfication)ChannelCollection).EndModyfication(false);
            NightBreakDeactivation = new NightBreakDeactivation();
            ((ISupportValueModyfication)this).EndModyfication(true);
        }

        /// <summary>
        /// Odczytuje pamięć EPROM urządzenia i zapamiętuje ją w wektorze bajtów.
        /// </summary>
        /// <returns>Tablica bajtów z obrazem pamięci urządzenia.</returns>
        public override byte[] Read()
        {
            // The image is always FileSize bytes, 222 as set in the constructor, prefilled with
            // EmptyMemorySpace so bytes no field covers keep that value.
            byte[] memoryImage = new byte[this.FileSize];

            for (int i = 0; i < this.FileSize; i++)
                memoryImage[i] = EmptyMemorySpace;

            // s is the write offset and n the size of the field just copied; each step copies n
            // bytes at s, then advances s by n.
            int s = 0;
            int n = 0;

            // If the field sizes summed beyond FileSize, Array.Copy would throw an
            // ArgumentException rather than truncate.
            Array.Copy(NightBreakDeactivation.GetArray(), 0, memoryImage, s, n = NightBreakDeactivation.Size);
            s += n;

            Array.Copy(Localization.GetArray(), 0, memoryImage, s, n = Localization.Size);
            s += n;

            // kanal nr 2
            Array.Copy(ChannelCollection[1].SunriseCorrection.GetArray(), 0, memoryImage, s, n = ChannelCollection[1].SunriseCorrection.Size);
            s += n;
            // For example, a 3-byte sunrise correction starting at offset s puts the sunset
            // correction at s + 3.
            Array.Copy(ChannelCollection[1].SunsetCorrection.GetArray(), 0, memoryImage, s, n = ChannelCollection[1].SunsetCorrection.Size);
            s += n;
            Array.Copy(ChannelCollection[1].NightBreak.GetArray(), 0, memoryImage, s, n = ChannelCollection[1].NightBreak.Size);
            s += n;

            // The padded full-size image is returned, not just the s bytes in use.
            return memoryImage;
        }

        /// <summary>
        /// Zapisuje urządzenie wykorzystując tablicę bajtów z obrazem urządzenia.
        /// </summary>
        /// <param name="memoryImage">Tablica bajtów zawierająca obraz pamięci urządzenia.</param>
        public override void Write(byte[] memoryImage)
        {
            // An image shorter than FileSize is ignored without error and leaves the device
            // unchanged; extra bytes in a longer image are never read.
            if (memoryImage.Length >= FileSize)
            {
                byte[] buffor = null;
                int i = 0;

                ((ISupportValueModyfication)this).BeginModyfication();

                // Each field gets a fresh buffer of exactly its Size, copied from offset i, then i
                // advances by that size, matching the offsets Read produces.
                buffor = new byte[NightBreakDeactivation.Size];
                Array.Copy(memoryImage, i, buffor, 0, buffor.Length);
                NightBreakDeactivation.SetArray(buffor);
                i += buffor.Length;

                buffor = new byte[Localization.Size];
                Array.Copy(memoryImage, i, buffor, 0, buffor.Length);
                Localization.SetArray(buffor);
                i += buffor.Length;

                //kanal nr 2
                buffor = new byte[ChannelCollection[1].SunriseCorrection.Size];
                Array.Copy(memoryImage, i, buffor, 0, buffor.Length);
                ChannelCollection[1].SunriseCorrection.SetArray(buffor);
                i += buffor.Length;

                buffor = new byte[ChannelCollection[1].SunsetCorrection.Size];
                Array.Copy(memoryImage, i, buffor, 0, buffor.Length);
                ChannelCollection[1].SunsetCorrection.SetArray(buffor);
                i += buffor.Length;

                buffor = new byte[ChannelCollection[1].NightBreak.Size];
                Array.Copy(memoryImage, i, buffor, 0, buffor.Length);
                ChannelCollection[1].NightBreak.SetArray(buffor);
                // Bytes after this field, padding in an image from Read, are not examined.
                i += buffor.Length;

                ((ISupportValueModyfication)this).EndModyfication(true);             
            }
        }
    }
}
