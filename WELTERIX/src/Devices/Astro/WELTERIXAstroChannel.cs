using System;

namespace WELTERIX.Devices.Astro
{
    /// <summary>
    /// Base of the channels of an astronomical switch of the new model.
    /// </summary>
    public abstract class WELTERIXAstroChannel : WELTERIXChannel
    {
        public WELTERIXAstroChannel(WELTERIXDevice Parent, bool Enabled)
            : base(Parent, Enabled)
        {
        }

        /// <summary>
        /// Gets or sets the astronomical device which contains this channel
        /// </summary>
        public new WELTERIXAstroDevice Device
        {
            get { return (WELTERIXAstroDevice)base.Device; }
            set { base.Device = value; }
        }

        /// <summary>
        /// Commands the channel executes during the day
        /// </summary>
        public abstract WELTERIXAstroCommandCollection NewGetCommand(DateTime Date);

        /// <summary>
        /// Commands the channel executes from Begin to End
        /// </summary>
        public abstract WELTERIXAstroCommandCollection NewGetCommand(DateTime Begin, DateTime End);

        /// <summary>
        /// True when the night break begins on the day
        /// </summary>
        public abstract bool NightBreakBeginActive(DateTime Date);

        /// <summary>
        /// True when the night break ends on the day
        /// </summary>
        public abstract bool NightBreakEndActive(DateTime Date);
    }
}
