/*
 * Holds the three parts an astro device shares, each replaceable through a property that rejects
 * null, ignores the same object, moves the device_Changed subscription from the old part to the
 * new one and raises OnDeviceChanged. Derived devices supply the sunrise and sunset calculation
 * for a date. Reset silences notices on the device, resets the night break deactivation and each
 * channel without their own notices, and then hands the caller's notify choice to the base reset.
 */
using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.Astro
{
    /// <summary>
    /// Base of the astronomical switches of the new model (A02, A03, XA2): the position, the night
    /// break deactivation and the channels. An edit inside any of them raises the device's Changed.
    /// </summary>
    public abstract class WELTERIXAstroDevice : WELTERIXDevice, IAstro
    {
        /// <summary>
        /// The three parts are null until their setters run, so Reset checks them; the setters
        /// themselves never store null.
        /// </summary>
        private Localization localization;
        private NightBreakDeactivation nightBreakDeactivation;
        private WELTERIXAstroChannelCollection channelCollection;

        protected WELTERIXAstroDevice()
        {
        }

        #region Properties

        public Localization Localization
        {
            get { return localization; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Localization");
                // Comparing references keeps a repeated assignment from adding a second
                // subscription and from raising a notice with no change.
                if (localization != value)
                {
                    if (localization != null)
                        localization.Changed -= device_Changed;
                    localization = value;
                    localization.Changed += device_Changed;
                    OnDeviceChanged(EventArgs.Empty);
                }
            }
        }

        public NightBreakDeactivation NightBreakDeactivation
        {
            get { return nightBreakDeactivation; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("NightBreakDeactivation");
                if (nightBreakDeactivation != value)
                {
                    if (nightBreakDeactivation != null)
                        nightBreakDeactivation.Changed -= device_Changed;
                    nightBreakDeactivation = value;
                    nightBreakDeactivation.Changed += device_Changed;
                    OnDeviceChanged(EventArgs.Empty);
                }
            }
        }

        public WELTERIXAstroChannelCollection ChannelCollection
        {
            get { return channelCollection; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("ChannelCollection");
                if (channelCollection != value)
                {
                    if (channelCollection != null)
                        channelCollection.Changed -= device_Changed;
                    channelCollection = value;
                    channelCollection.Changed += device_Changed;
                    OnDeviceChanged(EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Methods

        public abstract TimeSpan Sunrise(DateTime Date);

        public abstract TimeSpan Sunset(DateTime Date);

        /// <summary>
        /// Resets the deactivation and every channel without notices, then the time settings and
        /// holidays; the position is left to the derived device.
        /// </summary>
        public override void Reset(bool NotifyAfterReset)
        {
            ((ISupportValueModyfication)this).BeginModyfication();
            if (nightBreakDeactivation != null)
                nightBreakDeactivation.Reset(false);
            // Every channel held at the time is reset in place; the collection itself is not
            // cleared, so the channel count stays the same.
            if (channelCollection != null)
                foreach (WELTERIXAstroChannel channel in channelCollection)
                    channel.Reset(false);
            // The children were reset with false; whether one notice follows is left to the base
            // reset through NotifyAfterReset.
            base.Reset(NotifyAfterReset);
        }

        #endregion
    }
}
