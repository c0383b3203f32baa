using System;

namespace WELTERIX.Devices.AstroA03
{
    /// <summary>
    /// Marks the types introduced with the A03 generation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NewTypeAttribute : Attribute
    {
    }
}
