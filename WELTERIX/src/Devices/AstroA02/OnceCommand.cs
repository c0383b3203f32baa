using System;
using MathSet;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.AstroA02
{
    /// <summary>
    /// One-time command of a channel: when enabled, ChannelState On forces the channel on from Date
    /// for Period, Off forces it off.
    /// </summary>
    public class OnceCommand : ISupportValueModyfication, IResetValue
    {
        bool enabled;
        DateTime date;
        TimeSpan period;
        RelayState channelState;

        /// <summary>
        /// Occure when value is changed
        /// </summary>
        public event EventHandler Changed;

        public OnceCommand()
        {
            Reset(false);
        }

        #region Properties

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Date and time the command begins
        /// </summary>
        public DateTime Date
        {
            get { return date; }
            set
            {
                if (date != value)
                {
                    date = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// How long the command lasts
        /// </summary>
        public TimeSpan Period
        {
            get { return period; }
            set
            {
                if (period != value)
                {
                    period = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        public RelayState ChannelState
        {
            get { return channelState; }
            set
            {
                if (channelState != value)
                {
                    channelState = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reset class value to default
        /// </summary>
        public void Reset(bool NotifyAfterReset)
        {
            enabled = false;
            date = DateTime.Today;
            period = TimeSpan.Zero;
            channelState = RelayState.On;
            if (NotifyAfterReset) OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// The time the command leaves the channel on: its window when the state is On, all but its
        /// window when the state is Off.
        /// </summary>
        public Set GetSet()
        {
            Set window = new Set();
            window.Ranges.Add(new Range(date, date.Add(period)));
            return channelState == RelayState.On ? window : !window;
        }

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

        protected void OnChanged(EventArgs e) { if (Changed != null && allowNotify) Changed(this, e); }

        #endregion
    }
}
