/*
 * Typed indexer over the base channel collection: reads cast each element to
 * WELTERIXAstroA02Channel, and writes pass straight to the base.
 */
using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.AstroA02
{
    public class WELTERIXAstroA02ChannelCollection : Astro.WELTERIXAstroChannelCollection
    {
        public new WELTERIXAstroA02Channel this[int Index]
        {
            get { return (WELTERIXAstroA02Channel)(base[Index]); }
            set { base[Index] = value; }
        }
 
    }
}
