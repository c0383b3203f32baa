using System;

namespace WELTERIX.Devices
{

    /// <summary>
    /// Seasonal tariff time switch model: several command sets, each with its own date span. The
    /// public constructor fixes channel count, device type and description together.
    /// </summary>
    public class WELTERIX901:WELTERIXTariff
    {

        /// <summary>
        /// Sets the name and file size shared by both channel variants. The file holds the largest
        /// image: 35 sets of a 4-byte header and one 3-byte command.
        /// </summary>
        protected WELTERIX901()
        {
            Name = "welterix 901, welterix 9P1";
            FileSize = 312;
        }

        public WELTERIX901(int Channels)
            : this()
        {
            switch (Channels)
            {
                case 1:
                    DeviceType = Devices.DeviceType.WELTERIX901CH1;
                    NumberOfChannels = Channels;
                    Description = "Przełącznik czasowy jednokanałowy z taryfami sezonowymi";
                    break;
                case 2:
                    DeviceType = Devices.DeviceType.WELTERIX901CH2;
                    NumberOfChannels = Channels;
                    Description = "Przełącznik czasowy dwukanałowy z taryfami sezonowymi";
                    break;
                default:
                    throw new ArgumentException("Number of channels must be equal 1 or 2");
            }
        }

    }
}
