using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices
{
    /// <summary>
    /// Base class contains information about welterix channel
    /// </summary>
    public abstract class WELTERIXChannel : ISupportValueModyfication, IResetValue
    {
        /// <summary>
        /// Must not be null at construction; the setter later accepts any value, and the schedule
        /// code dereferences it without checks.
        /// </summary>
        private WELTERIXDevice device;           // Device, wchich contain this object
        private bool enabled = true;        // Is channel enablec - read only
        public event EventHandler Changed;

        /// <summary>
        /// Create new channel instance
        /// </summary>
        /// <param name="Device">Device, wchich contain this object</param>
        /// <param name="Enabled">Is channel enablec - read only</param>
        public WELTERIXChannel(WELTERIXDevice Device, bool Enabled)
        {
            if (Device != null) device = Device;
            else throw new ArgumentNullException("Device");
            enabled = Enabled;
        }

        #region Properties

        /// <summary>
        /// Is channel enabled
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
        }

        /// <summary>
        /// Gets or sets device, wchich contain this object
        /// </summary>
        public WELTERIXDevice Device
        {
            get { return device; }
            set
            {
                device = value;
            }
        }

        #endregion // Properties - END

        #region Methodunkcje

        /// <summary>
        /// While false, OnChanged is suppressed; EndModyfication restores notifications and may
        /// raise one event.
        /// </summary>
        bool allowNotify = true;

        /// <summary>
        /// Begin multiprary changes without raising changed event
        /// </summary>
        void ISupportValueModyfication.BeginModyfication()
        {
            allowNotify = false;
        }

        /// <summary>
        /// Endsmultiprary changes without raising changed event
        /// </summary>
        /// <param name="NotifyAboutModyfication">If it true, raise Changed event</param>
        void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
        {
            allowNotify = true;
            if (NotifyAboutModyfication) OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Reset class value to default
        /// </summary>
        public virtual void Reset(bool NotifyAfterReset)
        {
            ((ISupportValueModyfication)this).BeginModyfication();
            ((ISupportValueModyfication)this).EndModyfication(NotifyAfterReset);
        }

        /// <summary>
        /// Get Set class with information about on state in range
        /// </summary>
        /// <returns>Set class got time range</returns>
        public abstract MathSet.Set GetSet(DateTime Date);

        /// <summary>
        /// Return Set class containing on state during range
        /// </summary>
        /// <param name="Begin">First day of range</param>
        /// <param name="End">Last day of range</param>
        /// <returns>Set class containing on state during range from Begin to End</returns>
        public MathSet.Set GetSet(DateTime Begin, DateTime End)
        {
            MathSet.Set r = new MathSet.Set();
            End = End.Date;
            // Both ends are inclusive whole days, and each day's ranges are collected before
            // Validate runs on the combined set.
            for (DateTime i = Begin.Date; i <= End; i = i.AddDays(1))
            {
                MathSet.Set s = GetSet(i);
                foreach (MathSet.Range j in s.Ranges) r.Ranges.Add(j);
            }
            // Validate runs once over the combined set, so per-day ranges that meet at midnight
            // are handled together.
            r.Validate();
            return r;
        }

        /// <summary>
        /// Allow raise event when any channel property change
        /// </summary>
        /// <param name="sender">Channel instance parent</param>
        /// <param name="e">Event args</param>
        protected void channel_Changed(object sender, EventArgs e) { OnChanged(EventArgs.Empty); }

        protected void OnChanged(EventArgs e) { if (Changed != null && allowNotify) Changed(this, e); }

        #region Commands

        /// <summary>
        /// Gets array of commands which must be send to welterix to arange time range during day
        /// </summary>
        /// <param name="Date">Date containing information about day during which time range be arrenged</param>
        /// <returns>Array of commands which must be send to welterix to arange time range during day</returns>
        public abstract CommandSet GetCommands(DateTime Date);

        #endregion//Commands

        #endregion // Methodunkcje - END

        /// <summary>
        /// Calculate energy consumption
        /// </summary>
        /// <param name="Tariff">Electricity can be expansive or cheap</param>
        /// <param name="Begin">Begin date</param>
        /// <param name="End">End date</param>
        public abstract TimeSpan CalculateEnergyConsumption(Tariff Tariff, DateTime Begin, DateTime End, out TimeSpan ExpansiveConsumption, out TimeSpan CheapConsumption);
    }
}
