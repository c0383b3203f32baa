namespace WELTERIX.Devices.AstroA04
{
    /// <summary>
    /// A04 device, an A03 with A04 channels, the device its channels cast to.
    /// </summary>
    public abstract class WELTERIXAstroA04Device : AstroA03.WELTERIXAstroA03Device
    {
    }
}
