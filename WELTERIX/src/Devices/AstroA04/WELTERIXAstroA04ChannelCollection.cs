/*
 * Narrows the A03 collection's indexer to WELTERIXAstroA04Channel, casting on read, so A04 code
 * gets typed channels without casting them itself.
 */
using System;
using WELTERIX.Interfaces;
using WELTERIX.Devices.AstroA03;

namespace WELTERIX.Devices.AstroA04
{
    public class WELTERIXAstroA04ChannelCollection : WELTERIXAstroA03ChannelCollection
    {
        public new WELTERIXAstroA04Channel this[int Index]
        {
            get { return (WELTERIXAstroA04Channel)(base[Index]); }
            set { base[Index] = value; }
        }
    }
}
