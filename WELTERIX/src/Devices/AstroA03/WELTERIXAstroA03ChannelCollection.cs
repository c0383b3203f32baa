/*
 * Narrows the A02 collection's indexer to WELTERIXAstroA03Channel: a read casts the base element,
 * and a write stores it unchanged.
 */
using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.AstroA03
{
    public class WELTERIXAstroA03ChannelCollection : AstroA02.WELTERIXAstroA02ChannelCollection
    {
        public new WELTERIXAstroA03Channel this[int Index]
        {
            get { return (WELTERIXAstroA03Channel)(base[Index]); }
            set { base[Index] = value; }
        }
    }
}
