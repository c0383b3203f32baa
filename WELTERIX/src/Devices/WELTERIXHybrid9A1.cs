/*
 * A single-channel subclass of WELTERIX901 whose constructor only sets its device type, channel
 * count, description and name.
 */
using WELTERIX.Devices;

namespace WELTERIX.Devices
{
    public class WELTERIXHybrid9A1 : WELTERIX901
    {
        public WELTERIXHybrid9A1()
        {
            DeviceType = DeviceType.WELTERIX9A1TAR;
            NumberOfChannels = 1;
            Description = "Przełącznik czasowo - astronomiczny z taryfami sezonowymi";
            Name = "welterix 9A1, welterix 9AP";
        }
    }
}
