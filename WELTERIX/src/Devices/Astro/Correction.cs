using System;

namespace WELTERIX.Devices.Astro
{
    /// <summary>
    /// Shared base for clock corrections: change notification and the byte-block contract used by
    /// each correction kind.
    /// </summary>
    public abstract class CorrectionBase : WELTERIX.Interfaces.ISupportValueModyfication, WELTERIX.Interfaces.IResetValue, WELTERIX.Interfaces.ISupportImageMapCration
    {
        // Pojekty
        WELTERIXAstroChannel channel;
        public event EventHandler Changed;

        /// <summary>
        /// Gets reference to channel
        /// </summary>
        public WELTERIXAstroChannel Channel
        {
            get { return channel; }
        }

        /// <summary>
        /// While false, OnChanged is suppressed, so batched edits raise at most one event in
        /// EndModyfication.
        /// </summary>
        bool allowNotify = true;
        #region Methods

        /// <summary>
        /// Initialize class with default value
        /// </summary>
        public CorrectionBase()
        {
            channel = null;
        }

        /// <summary>
        /// Initialize class with default value
        /// </summary>
        /// <param name="Channel">Channel, with contain this class</param>
        public CorrectionBase(WELTERIXAstroChannel Channel)
        {
            channel = Channel;
        }

        public abstract void Reset(bool NotifyAfterReset);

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

        public abstract int Size { get; }

        public abstract byte[] GetArray();

        public abstract bool SetArray(byte[] Array);

        /// <summary>
        /// Return correction value
        /// </summary>
        /// <param name="Date">Date of correctio</param>
        /// <returns>Correction value</returns>
        public abstract TimeSpan GetCorrection(DateTime Date);

        protected virtual void OnChanged(EventArgs e)
        {
            if (Changed != null && allowNotify) Changed(this, e);
        }

        #endregion // Methods - END
    }
    /// <summary>
    /// Contain information about correction welterix clock true time
    /// </summary>
    public class Correction : CorrectionBase
    {
        #region Project

        static readonly TimeSpan Zero = new TimeSpan();
        /// <summary>
        /// Corrections are whole minutes in −99..+99 so that the magnitude fits the seven low bits
        /// of one byte.
        /// </summary>
        static readonly TimeSpan MinValue = new TimeSpan(0, -99, 0);
        static readonly TimeSpan MaxValue = new TimeSpan(0, 99, 0);

        TimeSpan[] correctionArray;             // Arrray with correction
        CorrectionType correctionType;          // Type of correction

        #endregion // Project - END

        #region Properties

        /// <summary>
        /// Liczba bajtów danych
        /// </summary>
        public override int Size
        {
            // Twelve bytes, one per month, whatever the correction type; unused slots are sent as
            // 0xff.
            get { return 12; }
        }

        /// <summary>
        /// Array with correction valus, where arrau length is 12 items
        /// </summary>
        public TimeSpan[] CorrectionArray
        { get { return correctionArray; } }

        /// <summary>
        /// Type of correction
        /// </summary>
        public CorrectionType CorrectionType
        {
            get { return correctionType; }
            set
            {
                if (correctionType != value)
                {
                    correctionType = value;
                    // Changing the type clears all values, because index meaning changes, e.g.
                    // slot 1 is February per month but the second quarter per quarter.
                    for (int i = 0; i < correctionArray.Length; i++) correctionArray[i] = Zero;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Get/set value under selected index
        /// </summary>
        /// <param name="Index">Correction index (0=January,...)</param>
        /// <returns>Over collection item</returns>
        public TimeSpan this[int Index]
        {
            get { return correctionArray[Index]; }
            set
            {
                // Out-of-range values are clamped, not rejected, e.g. 150 minutes is stored as 99.
                value = value < MaxValue ? value : MaxValue;
                value = value > MinValue ? value : MinValue;
                if (correctionArray[Index] != value)
                {
                    correctionArray[Index] = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        #endregion // Properties - END

        #region Initialization

        /// <summary>
        /// Initialize class with default value
        /// </summary>
        public Correction() : base()
        {
            correctionType = CorrectionType.OnePerYear;
            correctionArray = new TimeSpan[12];
            for (int i = 0; i < correctionArray.Length; i++) correctionArray[i] = Zero;
        }

        /// <summary>
        /// Initialize class with default value
        /// </summary>
        /// <param name="Channel">Channel, with contain this class</param>
        public Correction(WELTERIXAstroChannel Channel)
            : base(Channel)
        {
            correctionType = CorrectionType.OnePerYear;
            correctionArray = new TimeSpan[12];
            for (int i = 0; i < correctionArray.Length; i++) correctionArray[i] = Zero;
        }

        #endregion // Initialisation - END

        #region Methods

        /// <summary>
        /// Przywraca klase do jej wartości domysłnych
        /// </summary>
        public override void Reset(bool NotifyAfterReset)
        {
            correctionType = CorrectionType.OnePerYear;
            for (int i = 0; i < correctionArray.Length; i++) correctionArray[i] = Zero;
            if (NotifyAfterReset) OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Return correction value
        /// </summary>
        /// <param name="Date">Date of correctio</param>
        /// <returns>Correction value</returns>
        public override TimeSpan GetCorrection(DateTime Date)
        {
            // The enum value is taken as the slot count: with 4 slots, June gives 4*5/12 = 1, the
            // second quarter; with 1 slot, every month gives 0.
            return correctionArray[(int)correctionType * (Date.Month - 1) / 12];
        }

        /// <summary>
        /// Przekształca instancje klasysdo tablicy bajtów
        /// </summary>
        /// <returns>Tablica bajtów zawierająca informacje instancji klasy</returns>
        public override byte[] GetArray()
        {
            byte[] Data = new byte[Size];
            // Only the first slot-count bytes carry values; the sign goes in bit 7 and the minutes
            // in bits 0–6, e.g. −5 min becomes 0x85.
            for (int i = 0; i < (int)correctionType; i++)
            {
                if (correctionArray[i].TotalMinutes < 0)
                    Data[i] = (byte)(((byte)(-correctionArray[i].TotalMinutes)) | 128);
                else Data[i] = (byte)correctionArray[i].TotalMinutes;
            }
            for (int i = (int)correctionType; i < Size; i++) Data[i] = 0xff;
            return Data;
        }

        /// <summary>
        /// Wypełnia instancję klasy informacjami zawartymi w tablicy
        /// </summary>
        /// <param name="Array">Tablica zaiwerająca informacje o ilości wpisów w tablicy <see cref="CorrectionArray"/>, oraz ich wartościach</param>
        /// <returns>Trau w przypadku poprawnnego wypełnienia klasy, inaczej fałsz</returns>
        public override bool SetArray(byte[] Array)
        {
            bool ReturnValue = false;
            if (Array != null)
            {
                if (Array.Length == Size)
                {
                    int i;
                    // The type is inferred from how many leading bytes come before the first 0xff.
                    for (i = 0; i < (byte)CorrectionType.OnePerMonth; i++) if (Array[i] == 255) break;
                    if (i == (byte)CorrectionType.OnePerMonth) correctionType = CorrectionType.OnePerMonth;
                    else if (i == (byte)CorrectionType.OnePerQuarter) correctionType = CorrectionType.OnePerQuarter;
                    else if (i == (byte)CorrectionType.OnePerYear) correctionType = CorrectionType.OnePerYear;
                    else
                    {
                        // A count matching no type falls back to one per year; the stored type
                        // changes but the method returns false.
                        correctionType = CorrectionType.OnePerYear;
                        correctionArray[0] = Zero;
                        OnChanged(EventArgs.Empty);
                        return false;
                    }
                    for (i = 0; i < (byte)correctionType; i++)
                    {
                        if ((Array[i] & 128) == 0)
                            correctionArray[i] =
                                new TimeSpan(0, (int)Array[i], 0);
                        else
                            correctionArray[i] =
                                new TimeSpan(0, -(Array[i] & 127), 0);
                    }
                    // Slots past the count are zeroed so that stale values from an earlier type do
                    // not survive.
                    for (i = (byte)correctionType; i < (byte)CorrectionType.OnePerMonth; i++)
                        correctionArray[i] = Zero;
                    OnChanged(EventArgs.Empty);
                    ReturnValue = true;
                }
                else throw new ArgumentException("Size must be equal 12 items");
            }
            else throw new ArgumentNullException("Data can not be null");
            return ReturnValue;
        }

        #endregion // Methods - END
    }
}
