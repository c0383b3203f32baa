/*
 * Keeps WELTERIXProgTariff items in insertion order on top of CollectionBase and adds lookups by
 * tariff name or internal name alongside the usual object-based ones.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace WELTERIX.RemoteControl
{
    public class WELTERIXTariffCollection : CollectionBase
    {
        public void Add(WELTERIXProgTariff item)
        {
            List.Add(item);
        }
        public int IndexOf(WELTERIXProgTariff item)
        {
            return List.IndexOf(item);
        }
        /// <summary>
        /// Linear scan returning the first tariff whose TariffName equals name under ordinal,
        /// case-sensitive string comparison, or -1 when none matches; e.g. with names A, B, B the
        /// name B gives 1.
        /// </summary>
        public int IndexOf(string name)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                if (((WELTERIXProgTariff)this.List[i]).TariffName == name)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Same first-match scan by InternalName, using the == operator of SNAscii; -1 when nothing
        /// matches.
        /// </summary>
        public int IndexOf(SNAscii internalName)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                if (((WELTERIXProgTariff)this.List[i]).InternalName == internalName)
                    return i;
            }
            return -1;
        }
        public void Remove(WELTERIXProgTariff item)
        {
            List.Remove(item);
        }
        public bool Contains(WELTERIXProgTariff item)
        {
            return List.Contains(item);
        }
        /// <summary>
        /// Compares names the same way as IndexOf(string) and stops at the first hit.
        /// </summary>
        public bool Contains(string name)
        {
            foreach(WELTERIXProgTariff t in this.List)
                if (t.TariffName == name)
                    return true;
            return false;
        }
        public bool Contains(SNAscii internalName)
        {
            foreach (WELTERIXProgTariff t in this.List)
                if (t.InternalName == internalName)
                    return true;
            return false;
        }
        /// <summary>
        /// The underlying list checks the index and throws ArgumentOutOfRangeException outside 0 to
        /// Count-1.
        /// </summary>
        public WELTERIXProgTariff this[int index]
        {
            get { return (WELTERIXProgTariff)List[index]; }
            set { List[index] = value; }
        }
    }
}
