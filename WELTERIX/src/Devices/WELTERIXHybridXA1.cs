/*
 * A two-channel subclass of WELTERIXAstroA01 that passes 2 to its base, sets type and texts, fixes
 * a 222-byte file size and enables once commands.
 */
using WELTERIX.Devices;

namespace WELTERIX.Devices
{
    public class WELTERIXHybridXA1 : WELTERIXAstroA01
    {
        public WELTERIXHybridXA1()
            : base(2)
        {
            DeviceType = DeviceType.TTCXA1AST;
            NumberOfChannels = 2;
            Description = "Przełącznik czasowo - astronomiczny część astronomiczna";
            Name = "welterix XA1, welterix XAP";
            FileSize = 222;
            onceCommandsEnabled = true;
        }
    }
}
