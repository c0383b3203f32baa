/*
 * Sets up a weekly-tariff time switch with one or two channels. The shared constructor sets the
 * name and file size, and the public constructor chooses the device type and the Polish
 * description from the channel count.
 */
using System;

namespace WELTERIX.Devices
{

    public class WELTERIX701:WELTERIXTariff
    {

        protected WELTERIX701()
        {
            Name = "welterix 701, welterix 7P1";
            FileSize = 222;
        }

        public WELTERIX701(int Channels)
            : this()
        {
            switch (Channels)
            {
                case 1:
                    DeviceType = Devices.DeviceType.WELTERIX701CH1;
                    NumberOfChannels = Channels;
                    Description = "Przełącznik czasowy jednokanałowy z taryfami tygodniowymi";
                    break;
                case 2:
                    DeviceType = Devices.DeviceType.WELTERIX701CH2;
                    NumberOfChannels = Channels;
                    Description = "Przełącznik czasowy dwukanałowy z taryfami tygodniowymi";
                    break;
                // Any other channel count throws, so this constructor never yields a device
                // without a DeviceType.
                default:
                    throw new ArgumentException("Number of channels must be equal 1 or 2");
            }
        }

    }
}
