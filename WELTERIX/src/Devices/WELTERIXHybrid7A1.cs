/*
 * A single-channel subclass of WELTERIX701 whose constructor only sets its device type, channel
 * count, description and name.
 */
using WELTERIX.Devices;

namespace WELTERIX.Devices
{
    public class WELTERIXHybrid7A1 : WELTERIX701
    {
        public WELTERIXHybrid7A1()
        {
            DeviceType = DeviceType.WELTERIX7A1TAR;
            NumberOfChannels = 1;
            Description = "Przełącznik czasowo - astronomiczny z taryfami tygodniowymi";
            Name = "welterix 7A1, welterix 7AP";
        }

    }
}
