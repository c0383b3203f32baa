namespace WELTERIX.Devices.AstroA01
{
    /// <summary>
    /// A01 device of the new model, the device its channels cast to; A01 switches are built by
    /// WELTERIXAstroA02Device (types TTCA01CH1/CH2) or by the old WELTERIXAstroA01.
    /// </summary>
    public abstract class WELTERIXAstroA01Device : Astro.WELTERIXAstroDevice
    {
    }
}
