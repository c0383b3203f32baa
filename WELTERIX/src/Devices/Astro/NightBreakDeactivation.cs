using System;

namespace WELTERIX.Devices.Astro
{
    /// <summary>
    /// Contain information about night break deactivation
    /// </summary>
    public class NightBreakDeactivation : WELTERIX.Interfaces.ISupportValueModyfication, WELTERIX.Interfaces.IResetValue, WELTERIX.Interfaces.ISupportImageMapCration
    {
        #region Project/Properties

        /// <summary>
        /// Byte 0 and bytes 2–3 use different encodings; SetArray treats any byte other than the
        /// "off" value as true.
        /// </summary>
        const byte HolidayOn = 0;           // Information about night break active in night break deactivation
        /// <summary>
        /// Data[0] is 0xff when holiday deactivation is off; SetArray reads anything else as on.
        /// </summary>
        const byte HolidayOff = 0xff;       // Information about night break deactive in night break deactivation
        /// <summary>
        /// Bytes 2 and 3 are HolidayD when the flag is false and HolidayH when it is true.
        /// </summary>
        const byte HolidayD = 13;           // Information about night break off in day before or day after night break deactivation
        const byte HolidayH = 25;           // Information about night break on in day before or day after night break deactivation

        SelectedDays selectedDays;          // Selected days of week
        bool deactivateNightBreakInHolidays;
        bool deactivateNightBreakInDayBeforeHoliday;
        bool deactivateNightBreakInDayAfterHoliday;

        /// <summary>
        /// Occure when value is changed
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Return buffer size
        /// </summary>
        public virtual int Size
        {
            get { return 4; }
        }

        /// <summary>
        /// Seected days of week, in which are active night break
        /// </summary>
        public SelectedDays SelectedDays
        {
            get { return selectedDays; }
            set
            {
                if (selectedDays != value)
                {
                    selectedDays = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Deactivate night brak in holidays
        /// </summary>
        public bool DeactivateNightBreakInHolidays
        {
            get { return deactivateNightBreakInHolidays; }
            set
            {
                if (deactivateNightBreakInHolidays != value)
                {
                    deactivateNightBreakInHolidays = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Deactivate night bream in day before selected holiday
        /// </summary>
        public bool DeactivateNightBreakInDayBeforeHoliday
        {
            get { return deactivateNightBreakInDayBeforeHoliday; }
            set
            {
                if (deactivateNightBreakInDayBeforeHoliday != value)
                {
                    deactivateNightBreakInDayBeforeHoliday = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Deactivate nghit break in day after selected holiday
        /// </summary>
        public bool DeactivateNightBreakInDayAfterHoliday
        {
            get { return deactivateNightBreakInDayAfterHoliday; }
            set
            {
                if (deactivateNightBreakInDayAfterHoliday != value)
                {
                    deactivateNightBreakInDayAfterHoliday = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        #endregion // Project/Properties - END

        #region Initialisation

        /// <summary>
        /// Create new instance of class
        /// </summary>
        public NightBreakDeactivation()
        {
            // No days selected means no day of the week suppresses the break.
            selectedDays = 0;
            deactivateNightBreakInHolidays = false;
            deactivateNightBreakInDayBeforeHoliday = false;
            deactivateNightBreakInDayAfterHoliday = false;
        }

        /// <summary>
        /// Create new instance of class
        /// </summary>
        /// <param name="DeactivateSelectedDaysOWeek">Selected days of week</param>
        /// <param name="DeactivateHolidays">Deactivate night brak in holidays</param>
        /// <param name="DeactivateAfter">Deactivate night bream in day after selected holiday</param>
        /// <param name="DeactivateBefore">Deactivate night bream in day before selected holiday</param>
        public NightBreakDeactivation(
            SelectedDays DeactivateSelectedDaysOWeek,
            bool DeactivateHolidays,
            bool DeactivateAfter,
            bool DeactivateBefore)
        {
            selectedDays = DeactivateSelectedDaysOWeek;
            deactivateNightBreakInHolidays = DeactivateHolidays;
            deactivateNightBreakInDayBeforeHoliday = DeactivateBefore;
            deactivateNightBreakInDayAfterHoliday = DeactivateAfter;
        }

        #endregion // Initialisation - END

        #region Methods

        /// <summary>
        /// Reset class value to default
        /// </summary>
        public void Reset(bool NotifyAfterReset)
        {
            selectedDays = 0;
            deactivateNightBreakInHolidays = false;
            deactivateNightBreakInDayBeforeHoliday = false;
            deactivateNightBreakInDayAfterHoliday = false;
            if (NotifyAfterReset) OnChanged(EventArgs.Empty);
        }

        bool allowNotify = true;

        /// <summary>
        /// Begin multiprary changes without raising changed event
        /// </summary>
        void WELTERIX.Interfaces.ISupportValueModyfication.BeginModyfication()
        {
            allowNotify = false;
        }

        /// <summary>
        /// Endsmultiprary changes without raising changed event
        /// </summary>
        /// <param name="NotifyAboutModyfication">If it true, raise Changed event</param>
        void WELTERIX.Interfaces.ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
        {
            allowNotify = true;
            if (NotifyAboutModyfication) OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Checks date if is selected day of week
        /// </summary>
        public bool CheckDateIfIsSelectedDayOfWeek(DateTime Date)
        {
            // Returns true when the date's weekday is selected, which callers treat as "skip the
            // night break that day".
            switch (Date.DayOfWeek)
            {
                case DayOfWeek.Monday: return (selectedDays & SelectedDays.Monday) != 0;
                case DayOfWeek.Tuesday: return (selectedDays & SelectedDays.Tuesday) != 0;
                case DayOfWeek.Wednesday: return (selectedDays & SelectedDays.Wednesday) != 0;
                case DayOfWeek.Thursday: return (selectedDays & SelectedDays.Thursday) != 0;
                case DayOfWeek.Friday: return (selectedDays & SelectedDays.Friday) != 0;
                case DayOfWeek.Saturday: return (selectedDays & SelectedDays.Saturday) != 0;
                case DayOfWeek.Sunday: return (selectedDays & SelectedDays.Sunday) != 0;
            }
            return false;
        }

        /// <summary>
        /// Get byte array containing information about night break deactivation
        /// </summary>
        /// <returns>Byte array containing information about night break deactivation</returns>
        public byte[] GetArray()
        {
            byte[] Data = new byte[Size];
            Data[0] = deactivateNightBreakInHolidays ? HolidayOn : HolidayOff;
            Data[1] = (byte)selectedDays;
            // The before and after flags are written to bytes 2 and 3 in that order, and the
            // constructor takes them in the opposite order.
            Data[2] = deactivateNightBreakInDayBeforeHoliday ? HolidayH : HolidayD;
            Data[3] = deactivateNightBreakInDayAfterHoliday ? HolidayH : HolidayD;
            return Data;
        }

        /// <summary>
        /// Setup class information from the array
        /// </summary>
        /// <param name="Array">Array</param>
        public bool SetArray(byte[] Array)
        {
            bool ReturnType = false;
            if (Array != null)
            {
                if (Array.Length == Size)
                {
                    deactivateNightBreakInHolidays = Array[0] != HolidayOff;
                    // The byte is cast to the flag enum without masking, so unknown bits are kept.
                    selectedDays = (SelectedDays)Array[1];
                    deactivateNightBreakInDayBeforeHoliday = Array[2] != HolidayD;
                    deactivateNightBreakInDayAfterHoliday = Array[3] != HolidayD;
                    OnChanged(EventArgs.Empty);
                    ReturnType = true;
                }
            }
            return ReturnType;
        }

        protected void OnChanged(EventArgs e) { if (Changed != null && allowNotify) Changed(this, e); }

        #endregion // Methods - END
    }
}
