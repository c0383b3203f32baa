using System;
using MathSet;

namespace WELTERIX.Devices.AstroA01
{
    /// <summary>
    /// Kolekce kanálů.
    /// </summary>
    public class WELTERIXAstroA01ChannelCollection : Devices.Astro.WELTERIXAstroChannelCollection
    {
        /// <summary>
        /// Inicializuje novou instanci třídy WELTERIXAstroA01ChannelCollection.
        /// </summary>
        public WELTERIXAstroA01ChannelCollection()
            : base()
        {
        }

        /// <summary>
        /// Kanál na konkrétním indexu.
        /// </summary>
        /// <param name="Index">Index kanálu.</param>
        public new WELTERIXAstroA01Channel this[int Index]
        {
            get
            {
                // Returns null through "as" instead of throwing when the item at Index is of
                // another channel type.
                return base[Index] as WELTERIXAstroA01Channel;
            }
            set
            {
                base[Index] = value;
            }
        }
    }
}
