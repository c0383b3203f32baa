/*
 * Models the settings of an astronomical time switch and computes its daily on/off schedule from
 * them. The nested setting classes serialise to fixed-size byte arrays through GetArray and
 * SetArray. Their property setters raise change events, and the Break and Correction collections
 * forward their items' events as collection events. Calculations derives sunrise and sunset from
 * tables indexed by day of year, position and year, then applies per-channel corrections and
 * daylight saving, cuts out night-break gaps and merges once commands into MathSet sets for one
 * day or a span of days. Those sets feed tariff-based energy totals, and
 * DateTimeSwitchIndicatorCollection turns a day's times into ordered switch points and chart
 * events.
 */
namespace WELTERIX.Devices
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;

        using MathSet;
    
    /// <summary>
    /// Abstract base for astronomical devices. Derived classes implement Sunrise and Sunset, and
    /// the protected fields hold the per-channel collections that Calculations reads through the
    /// Device parameter in GetSet and the device-based night-break checks.
    /// </summary>
    public abstract class WELTERIXAstro : WELTERIXDevice
    {
        #region Clasa Localization
        /// <summary>
        /// Stores the device position as two small table indexes rather than as degrees. Longitude
        /// is kept in 0..9 and latitude in 0..11, and both are serialised as one byte each.
        /// </summary>
        public class Localization
        {
            /// <summary>
            /// Static so that a caller can find the byte length of this block without an instance.
            /// It returns the same value as StructureSize.
            /// </summary>
            public static int Size
            {
                get
                {
                    return 2;
                }
            }
            /// <summary>
            /// The exact length SetArray accepts. Any other length is rejected and leaves the
            /// position unchanged.
            /// </summary>
            private const int StructureSize = 2;

                  /// <summary>
                  /// Read directly by GetGeographicLongitude and through Longitude by Calculations,
                  /// where each step is a 128/32-minute shift.
                  /// </summary>
                  int longitude;
            /// <summary>
            /// Example: assigning 12 stores 9 and assigning -3 stores 0. The event is raised on
            /// every assignment, even when the stored value does not change.
            /// </summary>
            public int Longitude
            {
                get
                {
                    return longitude;
                }
                set
                {
                    longitude = value;
                    // Longitude is clamped to the 0..9 index range, and latitude to 0..11 below.
                    // The position is stored as table steps, not as degrees.
                    longitude = longitude <= 9 ? longitude : 9;
                    longitude = longitude >= 0 ? longitude : 0;
                    OnLocalizationChanged(this, new EventArgs());
                }
            }

                  /// <summary>
                  /// Used by Sunrise and Sunset as the number of PositionCorrectionArray rows to
                  /// sum, so the clamp keeps the row index at 10 or below.
                  /// </summary>
                  int latitude;
            /// <summary>
            /// Example: assigning 15 stores 11. Like Longitude, the setter raises
            /// LocalizationChanged on every call.
            /// </summary>
            public int Latitude
            {
                get
                {
                    return latitude;
                }
                set
                {
                    latitude = value;
                    latitude = latitude <= 11 ? latitude : 11;
                    latitude = latitude >= 0 ? latitude : 0;
                    OnLocalizationChanged(this, new EventArgs());
                }
            }

            /// <summary>
            /// Raised by both setters and by a successful SetArray, with the Localization itself as
            /// sender.
            /// </summary>
            public delegate void LocalizationChangedEvent(object sender, EventArgs e);
            public event LocalizationChangedEvent LocalizationChanged;

            /// <summary>
            /// The default index pair 7 and 5 gives 21.5 and 52.25 degrees through the two
            /// conversion methods below.
            /// </summary>
            public Localization()
            {
                // The default constructor sets the fields directly, so no change event is raised.
                longitude = 7;
                latitude = 5;
            }

            /// <summary>
            /// Goes through the property setters, so out-of-range arguments are clamped. No handler
            /// can be attached yet, so the raised events reach nobody.
            /// </summary>
            public Localization(int Longitude, int Latitude)
            {
                this.Longitude = Longitude;
                this.Latitude = Latitude;
            }

            /// <summary>
            /// Produces the 2-byte image: longitude index first, latitude index second. Both 0xFF
            /// starting bytes are overwritten. The default position gives {7, 5}.
            /// </summary>
            public byte[] GetArray()
            {
                byte[] ret = new byte[] { 0xFF, 0xFF };
                ret[0] = (byte)Longitude;
                ret[1] = (byte)Latitude;
                return ret;
            }

            /// <summary>
            /// Returns false on null or on a wrong length, without changing state or raising the
            /// event. Accepted bytes are clamped like the setters. Example: {0x20, 3} gives
            /// longitude 9 and latitude 3.
            /// </summary>
            public bool SetArray(byte[] Array)
            {
                if (Array != null && Array.Length == StructureSize)
                {
                    longitude = Array[0];
                    longitude = longitude <= 9 ? longitude : 9;
                    longitude = longitude >= 0 ? longitude : 0;

                    latitude = Array[1];
                    latitude = latitude <= 11 ? latitude : 11;
                    latitude = latitude >= 0 ? latitude : 0;

                    OnLocalizationChanged(this, new EventArgs());
                    return true;
                }
                else return false;
            }

            /// <summary>
            /// Sender and e are passed to each handler unchanged. The try block sits inside the
            /// loop, so an exception from one handler does not stop the handlers after it.
            /// </summary>
            protected void OnLocalizationChanged(object sender, EventArgs e)
            {
                // The delegate is copied first so that handlers removed during dispatch do not
                // cause a null call. Handlers on objects that need marshalling are posted with
                // BeginInvoke. All others run synchronously.
                LocalizationChangedEvent LocChanged = LocalizationChanged;
                bool invoked = false;
                if (LocChanged != null)
                {
                    object[] objectarray = new object[] { sender, e };
                    // GetInvocationList splits the multicast delegate so that each handler can be
                    // marshalled or called on its own.
                    foreach (LocalizationChangedEvent ev in LocChanged.GetInvocationList())
                    {
                        invoked = false;
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke target = ev.Target as System.ComponentModel.ISynchronizeInvoke;
                            if (target != null && target.InvokeRequired)
                            {
                                invoked = true;
                                target.BeginInvoke(ev, objectarray);
                            }
                            else
                            {
                                invoked = true;
                                ev.DynamicInvoke(objectarray);
                            }

                        }
                        catch
                        {
                            // If an exception happens before invocation starts, the handler is
                            // called directly as a fallback. Once invocation has started,
                            // exceptions are swallowed.
                            if (!invoked) ev.DynamicInvoke(objectarray);
                        }
                    }
                }
            }

            /// <summary>
            /// Calculations does not call this method and works from the index. The result spans
            /// 14.5 to 23.5 degrees for indexes 0 to 9.
            /// </summary>
            public double GetGeographicLongitude()
            {
                // The index is converted to degrees. Example: index 7 gives 14.5 + 7 = 21.5.
                return 14.5 + longitude;
            }

            /// <summary>
            /// The result spans 54.75 degrees at index 0 down to 49.25 at index 11.
            /// </summary>
            public double GetGeographicalLatitude()
            {
                // Each latitude step is half a degree southward. Example: index 5 gives 54.75 -
                // 2.5 = 52.25.
                return 54.75 - 0.5 * latitude;
            }
        }
        #endregion

        #region Clasa Break
        /// <summary>
        /// One night break window for one channel: an active flag plus begin and end times. It
        /// serialises to 4 bytes: begin hour, begin minute, end hour, end minute.
        /// </summary>
        public class Break
        {
            /// <summary>
            /// Static form of StructureSize, so a caller can step through packed break images
            /// without an instance.
            /// </summary>
            public static int Size
            {
                get
                {
                    return 4;
                }
            }
            private const int StructureSize = 4;

            /// <summary>
            /// When false, GetArray writes 0xFF bytes, and both night-break checks in Calculations
            /// return false for the channel.
            /// </summary>
            bool active;
            public bool Active
            {
                get
                {
                    return active;
                }
                set
                {
                    active = value;
                    OnBreakChanged(this, new EventArgs());
                }
            }

            /// <summary>
            /// Only the Hours and Minutes components reach GetArray, so seconds are dropped. A
            /// value of a day or more loses its days: 25:30 is written as 01:30.
            /// </summary>
            TimeSpan begin;
            /// <summary>
            /// Calculations compares Begin with End to tell a same-day break (Begin &lt; End) from
            /// one that runs past midnight (Begin &gt; End). Equal values count as a break of zero
            /// length.
            /// </summary>
            public TimeSpan Begin
            {
                get
                {
                    return begin;
                }
                set
                {
                    begin = value;
                    OnBreakChanged(this, new EventArgs());
                }
            }

            /// <summary>
            /// Written from its Hours and Minutes components in the same way as begin.
            /// </summary>
            TimeSpan end;
            public TimeSpan End
            {
                get
                {
                    return end;
                }
                set
                {
                    end = value;
                    OnBreakChanged(this, new EventArgs());
                }
            }

            /// <summary>
            /// Raised by every setter and by every SetArray call, whether the input was accepted or
            /// not.
            /// </summary>
            public delegate void BreakChangedEvent(object sender, EventArgs e);
            public event BreakChangedEvent BreakChanged;

            /// <summary>
            /// An inactive break running from 00:00 to 00:00. Even if it is activated, Calculations
            /// treats equal times as a zero-length break.
            /// </summary>
            public Break()
            {
                active = false;
                begin = new TimeSpan();
                end = new TimeSpan();
            }

            /// <summary>
            /// The fields are set directly, so no event is raised during construction.
            /// </summary>
            public Break(bool Active, TimeSpan Begin, TimeSpan End)
            {
                active = Active;
                // Only the constructor enforces the 00:00 to 23:59 range. The Begin and End
                // setters accept any TimeSpan.
                if (Begin.TotalHours < 0 || Begin.TotalHours >= 24) throw new ArgumentException("The begin of break must be in range of 00:00 to 23:59");
                if (End.TotalHours < 0 || End.TotalHours >= 24) throw new ArgumentException("The end of break must be in range of 00:00 to 23:59");
                begin = Begin;
                end = End;
            }

            /// <summary>
            /// Example: an active break from 22:30 to 05:15 gives {22, 30, 5, 15}. An inactive
            /// break gives four 0xFF bytes whatever its times are.
            /// </summary>
            public byte[] GetArray()
            {
                byte[] BreakArray = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF };
                // An inactive break is written as all 0xFF bytes, and its stored times are not
                // written.
                if (active)
                {
                    BreakArray[0] = (byte)begin.Hours;
                    BreakArray[1] = (byte)begin.Minutes;
                    BreakArray[2] = (byte)end.Hours;
                    BreakArray[3] = (byte)end.Minutes;
                }
                return BreakArray;
            }

            /// <summary>
            /// Unlike Localization.SetArray, a null or wrong-length array still changes state. The
            /// break is marked inactive and the event is raised, while begin and end keep their
            /// previous values. The return value is the new Active flag, so {24, 0, 5, 0} gives
            /// false.
            /// </summary>
            public bool SetArray(byte[] Array)
            {
                if (Array != null)
                {
                    if (Array.Length == StructureSize)
                    { 
                        // Any byte out of the hour or minute range marks the break as inactive
                        // instead of failing. This matches GetArray, which writes 0xFF bytes for
                        // an inactive break.
                        if (Array[0] < 24 &&
                            Array[1] < 60 &&
                            Array[2] < 24 &&
                            Array[3] < 60)
                        {
                            active = true;
                            begin = new TimeSpan((int)Array[0], (int)Array[1], 0);
                            end = new TimeSpan((int)Array[2], (int)Array[3], 0);
                        }
                        else active = false;
                    }
                    else active = false;
                }
                else active = false;

                OnBreakChanged(this, new EventArgs());
                return active;
            }

            /// <summary>
            /// Uses the same per-handler dispatch as OnLocalizationChanged: marshalled handlers are
            /// posted with BeginInvoke and all others run synchronously.
            /// </summary>
            protected void OnBreakChanged(object sender, EventArgs e)
            {
                BreakChangedEvent BreakChanged = this.BreakChanged;
                bool invoked = false;
                if (BreakChanged != null)
                {
                    object[] objectarray = new object[] { sender, e };
                    foreach (BreakChangedEvent ev in BreakChanged.GetInvocationList())
                    {
                        invoked = false;
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke target = ev.Target as System.ComponentModel.ISynchronizeInvoke;
                            if (target != null && target.InvokeRequired)
                            {
                                invoked = true;
                                target.BeginInvoke(ev, objectarray);
                            }
                            else
                            {
                                invoked = true;
                                ev.DynamicInvoke(objectarray);
                            }

                        }
                        catch
                        {
                            if (!invoked) ev.DynamicInvoke(objectarray);
                        }
                    }
                }
            }
        }
        #endregion

        #region Clasa BreakCollection
        /// <summary>
        /// Holds one Break per channel and re-raises any item change as BreakCollectionChanged.
        /// </summary>
        public class BreakCollection : IEnumerable<Break>
        {
            /// <summary>
            /// Its length is fixed by the constructor and is reported as Channels. The night-break
            /// checks compare their channel argument against that count.
            /// </summary>
            Break[] breakArray;
            public int Channels
            {
                get
                {
                    return breakArray.Length;
                }
            }

            /// <summary>
            /// Both accessors throw for indexes outside 0..Channels-1. The getter can return null
            /// for a slot that has not been assigned yet.
            /// </summary>
            public Break this[int Channel]
            {
                get
                {
                    if (Channel < 0 || Channel >= breakArray.Length) throw new IndexOutOfRangeException("Index out of range.");
                    return breakArray[Channel];
                }
                set
                {
                    if (Channel < 0 || Channel >= breakArray.Length) throw new IndexOutOfRangeException("Index out of range.");
                    else
                    {
                        if (breakArray[Channel] != null)
                            breakArray[Channel].BreakChanged -= new Break.BreakChangedEvent(BreakCollection_BreakChanged);
                        breakArray[Channel] = value;
                        // The collection subscribes to each assigned Break's change event and
                        // leaves the replaced one's, so a Break assigned again is subscribed once.
                        breakArray[Channel].BreakChanged += new Break.BreakChangedEvent(BreakCollection_BreakChanged);
                        OnBreakCollectionChanged(this, new EventArgs());
                    }
                }
            }

            /// <summary>
            /// Raised when a slot is replaced and whenever a subscribed Break raises BreakChanged.
            /// </summary>
            public delegate void BreakCollectionChangedEvent(object sender, EventArgs e);
            public event BreakCollectionChangedEvent BreakCollectionChanged;
            /// <summary>
            /// Example: new BreakCollection(2) gives two empty slots and Channels == 2. Zero or a
            /// negative count throws ArgumentException.
            /// </summary>
            public BreakCollection(int Channels)
            {
                if (Channels > 0)
                {
                    // The slots start as null, so enumerating or indexing before assignment yields
                    // null entries.
                    breakArray = new Break[Channels];
                }
                else throw new ArgumentException("Number of channels must be positive and grater than 0.");
            }

            public IEnumerator<Break> GetEnumerator()
            {
                foreach (Break break_ in breakArray) yield return break_;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// The collection, not the Break that changed, is passed as sender, so subscribers
            /// cannot tell which channel changed from the event alone.
            /// </summary>
            void BreakCollection_BreakChanged(object sender, EventArgs e)
            {
                OnBreakCollectionChanged(this, new EventArgs());
            }

            /// <summary>
            /// Uses the same dispatch pattern as the item classes, applied to the collection event.
            /// </summary>
            protected void OnBreakCollectionChanged(object sender, EventArgs e)
            {
                BreakCollectionChangedEvent BreakCollectionChanged = this.BreakCollectionChanged;
                bool invoked = false;
                if (BreakCollectionChanged != null)
                {
                    object[] objectarray = new object[] { sender, e };
                    foreach (BreakCollectionChangedEvent ev in BreakCollectionChanged.GetInvocationList())
                    {
                        invoked = false;
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke target = ev.Target as System.ComponentModel.ISynchronizeInvoke;
                            if (target != null && target.InvokeRequired)
                            {
                                invoked = true;
                                target.BeginInvoke(ev, objectarray);
                            }
                            else
                            {
                                invoked = true;
                                ev.DynamicInvoke(objectarray);
                            }

                        }
                        catch
                        {
                            if (!invoked) ev.DynamicInvoke(objectarray);
                        }
                    }
                }
            }
        }
        #endregion

        #region Clasa Correction
        /// <summary>
        /// A per-channel shift in minutes added to the calculated sunrise or sunset time. It holds
        /// 1, 4 or 12 active values according to Type, and its image is always 12 bytes.
        /// </summary>
        public class Correction
        {
            /// <summary>
            /// Static form of StructureSize, so a caller can slice correction blocks without an
            /// instance.
            /// </summary>
            public static int Size
            {
                get
                {
                    return StructureSize;
                }
            }
            /// <summary>
            /// The value is both the length of the internal array and the byte length of the image.
            /// </summary>
            private const int StructureSize = 12;
            /// <summary>
            /// The limits are in minutes. The indexer and the array constructor clamp to them,
            /// which keeps the largest encoded byte at 0x80 | 99 = 0xE3.
            /// </summary>
            private const int MaximumAbsoluteValueOfCorrection = 99;
            private const int MinimumAbsoluteValueOfCorrection = -99;

            #region Pole prywatne
            /// <summary>
            /// Always holds 12 entries. Entries at or beyond the active count are kept in memory
            /// but are not serialised.
            /// </summary>
            protected TimeSpan[] correctionArray;
            /// <summary>
            /// The internal array itself is returned. A value written into it skips the ±99 clamp
            /// and raises no event. DateTimeCorrection reads through this property.
            /// </summary>
            public TimeSpan[] CorrectionArray
            {
                get
                {
                    return correctionArray;
                }
            }

            Type correctionType;
            /// <summary>
            /// Changing the type neither clears nor moves values. Switching from monthly to yearly
            /// leaves slot 0 as the only slot that is used and serialised.
            /// </summary>
            public Type CorrectionType
            {
                get
                {
                    return correctionType;
                }
                set
                {
                    correctionType = value;
                    OnCorrectionChanged(this, new EventArgs());
                }
            }


            /// <summary>
            /// Every slot from 0 to 11 can be read and written, whatever the type. Example:
            /// assigning 120 minutes stores 99, and assigning -150 stores -99.
            /// </summary>
            public TimeSpan this[int Index]
            {
                get
                {
                    if (Index < 0 || Index >= correctionArray.Length) throw new IndexOutOfRangeException("Index out of range.");
                    return correctionArray[Index];
                }
                set
                {
                    if (Index < 0 || Index >= correctionArray.Length) throw new IndexOutOfRangeException("Index out of range.");
                    // Values are clamped to ±99 minutes so they fit the 7-bit magnitude of the
                    // byte format.
                    value = value.TotalMinutes <= MaximumAbsoluteValueOfCorrection ? value : new TimeSpan(0, MaximumAbsoluteValueOfCorrection, 0);
                    value = value.TotalMinutes >= MinimumAbsoluteValueOfCorrection ? value : new TimeSpan(0, MinimumAbsoluteValueOfCorrection, 0); 
                    correctionArray[Index] = value;
                    OnCorrectionChanged(this, new EventArgs());
                }
            }
            #endregion

            #region Konstruktory
            /// <summary>
            /// A yearly correction of zero. CorrectionCollection fills every channel with this.
            /// </summary>
            public Correction()
            {
                correctionType = Type.OnePerYear;
                correctionArray = new TimeSpan[StructureSize];
                for(int I = 0; I < correctionArray.Length; I++)
                {
                    correctionArray[I] = new TimeSpan(0);
                }
            }

            /// <summary>
            /// Sets all 12 slots to zero. No event is raised, because handlers cannot be attached
            /// yet.
            /// </summary>
            public Correction(Type CorrectionType)
            {
                correctionType = CorrectionType;
                correctionArray = new TimeSpan[StructureSize];
                for (int I = 0; I < correctionArray.Length; I++)
                {
                    correctionArray[I] = new TimeSpan(0);
                }
            }

            /// <summary>
            /// Example: an input of {+10, -120, 5} minutes becomes {10, -99, 5, 0, …, 0}. The
            /// internal array is a new array, so later changes to the caller's array do not affect
            /// this object.
            /// </summary>
            public Correction(Type CorrectionType, TimeSpan[] CorrectionArray)
            {
                correctionType = CorrectionType;
                correctionArray = new TimeSpan[StructureSize];
                // A shorter input array is zero-padded. A longer input array has only its first 12
                // items used. Both paths apply the same ±99 minute clamp.
                if (CorrectionArray.Length <= StructureSize)
                {
                    for (int I = 0; I < CorrectionArray.Length; I++)
                    {
                        correctionArray[I] = CorrectionArray[I];
                        correctionArray[I] = correctionArray[I].TotalMinutes <= MaximumAbsoluteValueOfCorrection ? correctionArray[I] : new TimeSpan(0, MaximumAbsoluteValueOfCorrection, 0);
                        correctionArray[I] = correctionArray[I].TotalMinutes >= MinimumAbsoluteValueOfCorrection ? correctionArray[I] : new TimeSpan(0, MinimumAbsoluteValueOfCorrection, 0);
                    }
                    for (int I = CorrectionArray.Length; I < StructureSize; I++)
                    {
                        correctionArray[I] = new TimeSpan(0);
                    }
                }
                else
                {
                    for (int I = 0; I < StructureSize; I++)
                    {
                        correctionArray[I] = CorrectionArray[I];
                        correctionArray[I] = correctionArray[I].TotalMinutes <= MaximumAbsoluteValueOfCorrection ? correctionArray[I] : new TimeSpan(0, MaximumAbsoluteValueOfCorrection, 0);
                        correctionArray[I] = correctionArray[I].TotalMinutes >= MinimumAbsoluteValueOfCorrection ? correctionArray[I] : new TimeSpan(0, MinimumAbsoluteValueOfCorrection, 0);
                    }
                }
            }
            #endregion

            #region Getery na dane wymiary w tablicy
            /// <summary>
            /// Example: for a yearly correction every month reads slot 0. For a quarterly one, July
            /// gives 4 * 6 / 12 = 2. For a monthly one, March reads slot 2.
            /// </summary>
            public TimeSpan GetCorrection(int Month)
            {
                Month = Month <= StructureSize ? Month : StructureSize;
                Month = Month >= 1 ? Month : 1;
                Month--;
                // This is the same slot mapping as DateTimeCorrection. Month is first clamped to
                // 1..12, so out-of-range values select the first or last slot and never throw.
                Month = ((int)correctionType * Month) / StructureSize;
                return correctionArray[Month];
            }
            #endregion

            #region Metody konwersji do tablicy wirtualnej
            /// <summary>
            /// Writes one byte per active slot. Example: quarterly {10, -5, 0, 3} becomes {0x0A,
            /// 0x85, 0x00, 0x03} followed by eight 0xFF bytes. Fractional minutes are truncated, so
            /// -5.5 is written as 0x85.
            /// </summary>
            public byte[] GetArray()
            {
                byte[] CorrectionArray = new byte[StructureSize];
                for (int I = 0; I < (int)correctionType; I++)
                {
                    // Negative minutes are stored as their magnitude with bit 7 set. Example: -5
                    // becomes 0x85. The indexer and constructor clamp values to ±99, so the
                    // magnitude fits in 7 bits.
                    if (correctionArray[I].TotalMinutes < 0) CorrectionArray[I] = (byte)(((byte)(-correctionArray[I].TotalMinutes)) | 0x80); 
                    else CorrectionArray[I] = (byte)correctionArray[I].TotalMinutes;
                }
                // Slots beyond the active correction count are filled with the empty-memory
                // marker. SetArray relies on these markers to recover the correction type.
                for (int I = (int)correctionType; I < StructureSize; I++)
                {
                    CorrectionArray[I] = 0xFF;
                }
                return CorrectionArray;

            }

            /// <summary>
            /// Unlike the other SetArray methods, this one throws on a null array or a wrong length
            /// instead of returning false. On success it replaces the internal array with a new
            /// one.
            /// </summary>
            public void SetArray(byte[] Array)
            {
                if (Array != null)
                {
                    if (Array.Length == StructureSize)
                    {
                        int I = 0; ;
                        // The correction type is inferred from the position of the first
                        // empty-memory byte. All 12 filled means monthly, the first gap at 4 means
                        // quarterly, and at 1 means yearly.
                        for (; I < StructureSize; I++)
                        {
                            if (Array[I] == EmptyMemorySpace) break;
                        };

                        if (I == StructureSize) correctionType = Type.OnePerMonth;
                        else if (I == ((int)Type.OnePerQuarter)) correctionType = Type.OnePerQuarter;
                        else if (I == ((int)Type.OnePerYear)) correctionType = Type.OnePerYear;
                        else
                        {
                            // Any other gap position, for example a first empty byte at index 2,
                            // resets the object to a yearly correction of zero and discards the
                            // data.
                            correctionType = Type.OnePerYear;
                            correctionArray = new TimeSpan[StructureSize];
                            correctionArray[0] = new TimeSpan();
                            OnCorrectionChanged(this, new EventArgs());
                            return;
                        }
                        // The array is rebuilt, so slots the image does not cover read as zero,
                        // not as their earlier values.
                        correctionArray = new TimeSpan[StructureSize];
                        for (I = 0; I < ((int)correctionType); I++)
                        {
                            // This decodes the sign-magnitude byte written by GetArray. Example:
                            // 0x85 becomes -5 minutes.
                            if ((Array[I] & 0x80) == 0) correctionArray[I] = new TimeSpan(0, Array[I], 0);
                            else correctionArray[I] = new TimeSpan(0, -(Array[I] & 0x7F), 0);
                        }
                        // Slots beyond the active count are zeroed, so a yearly image leaves slots
                        // 1 to 11 at zero.
                        for (I = ((int)correctionType); I < StructureSize; I++)
                        {
                            correctionArray[I] = new TimeSpan(0);
                        }
                        OnCorrectionChanged(this, new EventArgs());
                    }
                    else throw new ArgumentException("Size must be equal 12 items");
                }
                else throw new ArgumentNullException("Data can not be null");

            }
            #endregion

            #region enum Type
            /// <summary>
            /// Each value equals the number of active slots. Casting it to int gives the count used
            /// by GetArray and SetArray and the multiplier in the month-to-slot mapping.
            /// </summary>
            public enum Type : int
            {
                OnePerYear = 1,
                OnePerQuarter = 4,
                OnePerMonth = 12
            }
            #endregion

            public delegate void CorrectionChangedEvent(object sender, EventArgs e);
            public event CorrectionChangedEvent CorrectionChanged;

            /// <summary>
            /// Uses the same dispatch pattern as the other change events, for CorrectionChanged.
            /// </summary>
            protected void OnCorrectionChanged(object sender, EventArgs e)
            {
                CorrectionChangedEvent CorrectionChanged = this.CorrectionChanged;
                bool invoked = false;
                if (CorrectionChanged != null)
                {
                    object[] objectarray = new object[] { sender, e };
                    foreach (CorrectionChangedEvent ev in CorrectionChanged.GetInvocationList())
                    {
                        invoked = false;
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke target = ev.Target as System.ComponentModel.ISynchronizeInvoke;
                            if (target != null && target.InvokeRequired)
                            {
                                invoked = true;
                                target.BeginInvoke(ev, objectarray);
                            }
                            else
                            {
                                invoked = true;
                                ev.DynamicInvoke(objectarray);
                            }

                        }
                        catch
                        {
                            if (!invoked) ev.DynamicInvoke(objectarray);
                        }
                    }
                }
            }
        }
        #endregion

        #region Clasa CorrectionCollection
        /// <summary>
        /// Holds one Correction per channel. Unlike BreakCollection, every slot is filled at
        /// construction, and item changes are re-raised as CorrectionCollectionChanged.
        /// </summary>
        public class CorrectionCollection : IEnumerable<Correction>
        {
            Correction[] correctionArray;
            public int Channels
            {
                get
                {
                    return correctionArray.Length;
                }
            }

            /// <summary>
            /// Indexes outside 0..Channels-1 throw. Replacing a slot unsubscribes from the old
            /// Correction, subscribes to the new one and raises the collection event.
            /// </summary>
            public Correction this[int Channel]
            {
                get
                {
                    if (Channel < 0 || Channel >= correctionArray.Length) throw new IndexOutOfRangeException("Index out of range.");
                    return correctionArray[Channel];
                }
                set
                {
                    if (Channel < 0 || Channel >= correctionArray.Length) throw new IndexOutOfRangeException("Index out of range.");
                    else
                    {
                        correctionArray[Channel].CorrectionChanged -= new Correction.CorrectionChangedEvent(CorrectionCollection_CorrectionChanged);
                        correctionArray[Channel] = value;
                        correctionArray[Channel].CorrectionChanged += new Correction.CorrectionChangedEvent(CorrectionCollection_CorrectionChanged);
                        OnCorrectionCollectionChanged(this, new EventArgs());
                    }
                }
            }

            public delegate void CorrectionCollectionChangedEvent(object sender, EventArgs e);
            public event CorrectionCollectionChangedEvent CorrectionCollectionChanged;
            /// <summary>
            /// A count of zero or less throws ArgumentException, here without a message.
            /// </summary>
            public CorrectionCollection(int Channels)
            {
                if (Channels > 0)
                {
                    // Unlike BreakCollection, every channel is filled right away with a default
                    // yearly correction of zero, already wired to the collection event.
                    correctionArray = new Correction[Channels];
                    for (int I = 0; I < correctionArray.Length; I++)
                    {
                        correctionArray[I] = new Correction();
                        correctionArray[I].CorrectionChanged += new Correction.CorrectionChangedEvent(CorrectionCollection_CorrectionChanged);
                    }
                }
                else throw new ArgumentException();
            }

            public IEnumerator<Correction> GetEnumerator()
            {
                foreach (Correction correction_ in correctionArray) yield return correction_;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Passes the collection as sender, so handlers see which collection changed but not
            /// which channel.
            /// </summary>
            void CorrectionCollection_CorrectionChanged(object sender, EventArgs e)
            {
                OnCorrectionCollectionChanged(this, new EventArgs());
            }

            /// <summary>
            /// Uses the same dispatch pattern, for the collection event.
            /// </summary>
            protected void OnCorrectionCollectionChanged(object sender, EventArgs e)
            {
                CorrectionCollectionChangedEvent CorrectionCollectionChanged = this.CorrectionCollectionChanged;
                bool invoked = false;
                if (CorrectionCollectionChanged != null)
                {
                    object[] objectarray = new object[] { sender, e };
                    foreach (CorrectionCollectionChangedEvent ev in CorrectionCollectionChanged.GetInvocationList())
                    {
                        invoked = false;
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke target = ev.Target as System.ComponentModel.ISynchronizeInvoke;
                            if (target != null && target.InvokeRequired)
                            {
                                invoked = true;
                                target.BeginInvoke(ev, objectarray);
                            }
                            else
                            {
                                invoked = true;
                                ev.DynamicInvoke(objectarray);
                            }

                        }
                        catch
                        {
                            if (!invoked) ev.DynamicInvoke(objectarray);
                        }
                    }
                }
            }
        }
        #endregion

        #region Pole prywatne
        /// <summary>
        /// Backing fields for the public properties below. Calculations.GetSet reads them through
        /// those properties.
        /// </summary>
        protected Localization localization;
        /// <summary>
        /// The sunrise and sunset corrections are separate collections. GetSet indexes both with
        /// the same channel number.
        /// </summary>
        protected CorrectionCollection sunriseCorrectionCollection;
        protected CorrectionCollection sunsetCorrectionCollection;
        /// <summary>
        /// GetSet and the device-based night-break checks read the Break for a channel from this
        /// collection.
        /// </summary>
        protected BreakCollection nightBreakCollection;
        /// <summary>
        /// A single deactivation setting that applies to every channel's night break.
        /// </summary>
        protected NightBreakDeactivation nightBreakDeactivation;
        public List<DateTime> undoneActionsCollection;

        /// <summary>
        /// Indexed by channel in GetSet, which calls GetSet and reads Enabled and ChannelState on
        /// the entry for the channel it is given.
        /// </summary>
        protected AstroA02.OnceCommand[] onceCommands;

        /// <summary>
        /// Calculations.GetSet does not use these members. It calls the static Calculations.Sunrise
        /// and Calculations.Sunset with Position instead.
        /// </summary>
        public abstract TimeSpan Sunrise(DateTime date);
        public abstract TimeSpan Sunset(DateTime date);

        /// <summary>
        /// The setter only replaces the reference and raises the device event. It does not
        /// subscribe to LocalizationChanged on the new object.
        /// </summary>
        public Localization Position
        {
            get
            {
                return localization;
            }
            set
            {
                localization = value;
                OnDeviceChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Replacing the whole collection raises the device event. The setter does not subscribe to
        /// CorrectionCollectionChanged.
        /// </summary>
        public CorrectionCollection SunriseCorrection
        {
            get
            {
                return sunriseCorrectionCollection;
            }
            set
            {
                sunriseCorrectionCollection = value;
                OnDeviceChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Behaves like SunriseCorrection, for the sunset shifts.
        /// </summary>
        public CorrectionCollection SunsetCorrection
        {
            get
            {
                return sunsetCorrectionCollection;
            }
            set
            {
                sunsetCorrectionCollection = value;
                OnDeviceChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Replacing the collection raises the device event. The setter does not subscribe to
        /// BreakCollectionChanged.
        /// </summary>
        public BreakCollection NightBreak
        {
            get
            {
                return nightBreakCollection;
            }
            set
            {
                nightBreakCollection = value;
                OnDeviceChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Replacing the object raises the device event. The setter does not subscribe to
        /// NightBreakDeactivationChanged.
        /// </summary>
        public NightBreakDeactivation Deactivation
        {
            get
            {
                return nightBreakDeactivation;
            }
            set
            {
                nightBreakDeactivation = value;
                OnDeviceChanged(new EventArgs());
            }
        }

        /// <summary>
        /// A null array and null entries are allowed here: both loops skip them before subscribing
        /// or unsubscribing.
        /// </summary>
        public AstroA02.OnceCommand[] OnceCommands
        {
            get
            {
                return onceCommands;
            }
            set
            {
                // Handlers are detached from the old commands before the array is replaced, so
                // replaced commands no longer raise device change events.
                if(onceCommands != null)
                    foreach (AstroA02.OnceCommand command in onceCommands)
                    {
                        if(command != null)
                            command.Changed -= new EventHandler(onceCommand_Changed);
                    }

                onceCommands = value;

                if (onceCommands != null)
                    foreach (AstroA02.OnceCommand command in onceCommands)
                    {
                        if (command != null)
                            command.Changed += new EventHandler(onceCommand_Changed);
                    }

                OnDeviceChanged(new EventArgs());
            }
        }

        protected bool onceCommandsEnabled = false;
        /// <summary>
        /// Master switch that GetSet checks before each command's own Enabled flag. When it is
        /// false, once commands leave the day's set unchanged.
        /// </summary>
        public bool OnceCommandsEnabled
        {
            get
            {
                return onceCommandsEnabled;
            }
            set
            {
                onceCommandsEnabled = value;
                OnDeviceChanged(new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// Turns a Changed event from any subscribed once command into a device change event.
        /// </summary>
        private void onceCommand_Changed(object sender, EventArgs e)
        {
            OnDeviceChanged(new EventArgs());
        }

        #region Rozkazy do wykresu
        /// <summary>
        /// Event kinds for RozkazDoWykresu entries. DateTimeSwitchIndicatorCollection.Add creates
        /// entries only of the kinds Sunrise, Sunset, BreakBegin and BreakEnd.
        /// </summary>
        public enum Zdarzenia 
        {
            Sunrise = 0,
            Sunset = 1,
            BreakBegin = 2,
            BreakEnd = 3,
            poczatekDoby = 4,
            koniecDoby = 5,
            onceBegin = 6,
            onceEnd = 7,
            ERR = 8,
        }

        /// <summary>
        /// One chart entry: time, kind, state and whether it actually switched. Add creates one for
        /// every sun event and for each break event whose incoming flag was set.
        /// </summary>
        public class RozkazDoWykresu : IComparable<RozkazDoWykresu>
        {
            /// <summary>
            /// Add sets this to true when the event switches the output, and to false when the
            /// event is listed but suppressed.
            /// </summary>
            bool done;
            /// <summary>
            /// In Add, sunrise and break begin entries get false, while sunset and break end
            /// entries get true.
            /// </summary>
            bool state;
            Zdarzenia typRozkazu;
            DateTime czasRozkazu;

            public bool State
            {
                get
                {
                    return state;         
                }
            }

            public DateTime CzasRozkazu
            {
                get
                {
                    return czasRozkazu;
                }
            }

            public bool Wykonany
            {
                get
                {
                    return done;
                }
                set
                {
                    done = value;
                }
            }

            public Zdarzenia TypRozkazu
            {
                get
                {
                    return typRozkazu;
                }
                set
                {
                    typRozkazu = value;
                }
            }

            /// <summary>
            /// Stores the four values as given, with no checks.
            /// </summary>
            public RozkazDoWykresu(DateTime czas, Zdarzenia typ, bool stan, bool wykonany)
            {
                czasRozkazu = czas;
                typRozkazu = typ;
                state = stan;
                done = wykonany;
            }

            /// <summary>
            /// Ordering uses only the event time. Events at the same moment have no defined
            /// relative order after sorting.
            /// </summary>
            public int CompareTo(RozkazDoWykresu x)
            {
                return (CzasRozkazu.CompareTo(x.CzasRozkazu));
            }
        }
        #endregion

        #region Clasa NightBreakDeactivation
        /// <summary>
        /// Decides on which days the night break is suppressed: selected weekdays, holidays, and
        /// the days before and after a holiday. It serialises to 4 bytes.
        /// </summary>
        public class NightBreakDeactivation
        {
            public static int Size
            {
                get
                {
                    return 4;
                }
            }
            private const int StructureSize = 4;

            /// <summary>
            /// Byte 0 uses HolidayOn for set and HolidayOff for clear. Bytes 2 and 3 use HolidayH
            /// for set and HolidayD for clear.
            /// </summary>
            private const byte HolidayOn = 0x00; 
            private const byte HolidayOff = 0xFF;
            private const byte HolidayD = 0x0D;
            private const byte HolidayH = 0x19;

            #region Pole prywatne
            
                  /// <summary>
                  /// A flag set of weekdays. CheckDateIfIsSelectedDayOfWeek tests a date against
                  /// it, and GetArray writes it as one byte.
                  /// </summary>
                  SelectedDays deactivateNightBreakInSelectedDaysOfWeek;
            public SelectedDays DeactivateNightBreakInSelectedDaysOfWeek
            {
                get
                {
                    return deactivateNightBreakInSelectedDaysOfWeek;
                }
                set
                {
                    deactivateNightBreakInSelectedDaysOfWeek = value;
                    OnNightBreakDeactivationChanged(this, new EventArgs());
                }
            }

                  /// <summary>
                  /// In the device-based checks, a holiday suppresses the break only when this is
                  /// set. The older overload and NightBreakEndActive(…, Holidays) read it
                  /// differently.
                  /// </summary>
                  bool deactivateNightBreakInHolidays;
            public bool DeactivateNightBreakInHolidays
            {
                get
                {
                    return deactivateNightBreakInHolidays;
                }
                set
                {
                    deactivateNightBreakInHolidays = value;
                    OnNightBreakDeactivationChanged(this, new EventArgs());
                }
            }

                  /// <summary>
                  /// In the device-based checks, this only decides whether a break running past
                  /// midnight also looks at the following day.
                  /// </summary>
                  bool deactivateNightBreakInDayBeforeHoliday;
            public bool DeactivateNightBreakInDayBeforeHoliday
            {
                get
                {
                    return deactivateNightBreakInDayBeforeHoliday;
                }
                set
                {
                    deactivateNightBreakInDayBeforeHoliday = value;
                    OnNightBreakDeactivationChanged(this, new EventArgs());
                }
            }

                  bool deactivateNightBreakInDayAfterHoliday;
            public bool DeactivateNightBreakInDayAfterHoliday
            {
                get
                {
                    return deactivateNightBreakInDayAfterHoliday;
                }
                set
                {
                    deactivateNightBreakInDayAfterHoliday = value;
                    OnNightBreakDeactivationChanged(this, new EventArgs());
                }
            }
            #endregion

            #region Konstruktory
            /// <summary>
            /// By default, Saturday, Sunday and holidays are selected, and the flags for the days
            /// around a holiday are clear.
            /// </summary>
            public NightBreakDeactivation()
            {
                deactivateNightBreakInSelectedDaysOfWeek = SelectedDays.Saturday | SelectedDays.Sunday;
                deactivateNightBreakInHolidays = true;
                deactivateNightBreakInDayBeforeHoliday = false;
                deactivateNightBreakInDayAfterHoliday = false;
            }

            /// <summary>
            /// The third argument sets the day-after flag and the fourth sets the day-before flag,
            /// the reverse of the field order.
            /// </summary>
            public NightBreakDeactivation(SelectedDays DeactivateSelectedDaysOWeek, bool DeactivateHolidays, bool DeactivateAfter, bool DeactivateBefore)
            {
                deactivateNightBreakInSelectedDaysOfWeek = DeactivateSelectedDaysOWeek;
                deactivateNightBreakInHolidays = DeactivateHolidays;
                deactivateNightBreakInDayBeforeHoliday = DeactivateBefore;
                deactivateNightBreakInDayAfterHoliday = DeactivateAfter;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Maps DayOfWeek to the matching SelectedDays bit. Example: with the default
            /// selection, a Saturday gives true and a Monday gives false.
            /// </summary>
            public bool CheckDateIfIsSelectedDayOfWeek(DateTime Date)
            {
                switch (Date.DayOfWeek)
                {
                    case DayOfWeek.Monday:      return (deactivateNightBreakInSelectedDaysOfWeek & SelectedDays.Monday) != 0;
                    case DayOfWeek.Tuesday:     return (deactivateNightBreakInSelectedDaysOfWeek & SelectedDays.Tuesday) != 0;
                    case DayOfWeek.Wednesday:   return (deactivateNightBreakInSelectedDaysOfWeek & SelectedDays.Wednesday) != 0;
                    case DayOfWeek.Thursday:    return (deactivateNightBreakInSelectedDaysOfWeek & SelectedDays.Thursday) != 0;
                    case DayOfWeek.Friday:      return (deactivateNightBreakInSelectedDaysOfWeek & SelectedDays.Friday) != 0;
                    case DayOfWeek.Saturday:    return (deactivateNightBreakInSelectedDaysOfWeek & SelectedDays.Saturday) != 0;
                    case DayOfWeek.Sunday:      return (deactivateNightBreakInSelectedDaysOfWeek & SelectedDays.Sunday) != 0;
                    default: return false;
                }
            }

            /// <summary>
            /// Example: the default settings give {0x00, (byte)(Saturday | Sunday), 0x0D, 0x0D}.
            /// </summary>
            public byte[] GetArray()
            {
                // Each flag is written as a fixed byte constant. When reading back, any byte other
                // than the "off" constant counts as set.
                return (new byte[] {    deactivateNightBreakInHolidays ? HolidayOn : HolidayOff,
                                        (byte)deactivateNightBreakInSelectedDaysOfWeek,
                                        deactivateNightBreakInDayBeforeHoliday ? HolidayH : HolidayD,
                                        deactivateNightBreakInDayAfterHoliday ? HolidayH : HolidayD
                                    });
            }

            /// <summary>
            /// Returns false on null or on a wrong length, and then no field changes and no event
            /// is raised.
            /// </summary>
            public bool SetArray(byte[] Array)
            {
                if (Array != null && Array.Length == StructureSize)
                {
                    // Only the exact off value turns the flag off. Any other byte, including
                    // unexpected values, turns it on.
                    deactivateNightBreakInHolidays = Array[0] == HolidayOff ? false : true;
                    // The weekday byte is cast straight to SelectedDays with no validation.
                    // Unknown bits are kept as they are.
                    deactivateNightBreakInSelectedDaysOfWeek = (SelectedDays)Array[1];
                    deactivateNightBreakInDayBeforeHoliday = Array[2] == HolidayD ? false : true;
                    deactivateNightBreakInDayAfterHoliday = Array[3] == HolidayD ? false : true;

                    OnNightBreakDeactivationChanged(this, new EventArgs());
                    return true;
                }
                else return false;
            }
            #endregion

            public delegate void NightBreakDeactivationChangedEvent(object sender, EventArgs e);
            public event NightBreakDeactivationChangedEvent NightBreakDeactivationChanged;

            /// <summary>
            /// Uses the same per-handler dispatch as the other setting classes.
            /// </summary>
            protected void OnNightBreakDeactivationChanged(object sender, EventArgs e)
            {
                NightBreakDeactivationChangedEvent NightBreakDeactivationChanged = this.NightBreakDeactivationChanged;
                bool invoked = false;
                if (NightBreakDeactivationChanged != null)
                {
                    object[] objectarray = new object[] { sender, e };
                    foreach (NightBreakDeactivationChangedEvent ev in NightBreakDeactivationChanged.GetInvocationList())
                    {
                        invoked = false;
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke target = ev.Target as System.ComponentModel.ISynchronizeInvoke;
                            if (target != null && target.InvokeRequired)
                            {
                                invoked = true;
                                target.BeginInvoke(ev, objectarray);
                            }
                            else
                            {
                                invoked = true;
                                ev.DynamicInvoke(objectarray);
                            }

                        }
                        catch
                        {
                            if (!invoked) ev.DynamicInvoke(objectarray);
                        }
                    }
                }
            }
        }
        #endregion

        #region Klasa statyczna Calculations: pozwalajaca na wykonanie obliczen godzin wschodu i zachodu lub sprawdzenie stanu przerwy
        /// <summary>
        /// Static schedule maths. All table terms are in 1/32-minute units and are rounded to whole
        /// minutes at the end. GetSet combines sun times, corrections, breaks and once commands
        /// into a set of on-time ranges.
        /// </summary>
        public static class Calculations
        {
            /// <summary>
            /// Builds the time from the day's reference value plus long-term, annual, latitude and
            /// longitude terms, then rounds and adds the fixed offset. The result is a time of day
            /// in minutes.
            /// </summary>
            public static TimeSpan Sunrise(DateTime Date, WELTERIXAstro.Localization Position)
            {
                // DayOfYear is zero-based, from 0 to 364, or 365 in a leap year. The reference and
                // annual tables are indexed directly with this value.
                int DayOfYear = Date.DayOfYear - 1;
                // Accumulates the terms in 1/32-minute units until the rounding step.
                int ret = 0;

                ret = SunriseReferenceArray[DayOfYear];

                // The long-term table has one entry per 16 days. DayOfYear / 16 runs from 0 to 22,
                // matching its 23 entries. The term is added once for years 2034 to 2066 and twice
                // after 2066.
                if (Date.Year > 2033 && Date.Year <= 2066) ret += SunriseLongTermCorrectionArray[DayOfYear / 16];
                else if (Date.Year > 2066) ret += 2 * SunriseLongTermCorrectionArray[DayOfYear / 16];

                // The annual correction is scaled by (Year + 3) % 4, which gives 0 to 3. For
                // example, 2021 gives 0 and 2024 gives 3, so the term changes within each
                // four-year cycle and resets after it.
                ret += ((Date.Year + 3) % 4) * AnnualCorrectionArray[DayOfYear];


                // Each step of the latitude index adds one more table row, so the row effects
                // accumulate. Index 0 adds nothing and index 11 adds all eleven rows. The columns
                // are two-day steps, so DayOfYear / 2 selects them. The sunrise version subtracts
                // the rows and the sunset version adds them.
                for (int I = 0; I < Position.Latitude; I++)
                {
                    ret -= PositionCorrectionArray[I, DayOfYear / 2];
                }

                // Each longitude step shifts the result by 128/32 = 4 minutes, earlier for both
                // sunrise and sunset.
                ret -= 128 * Position.Longitude;

                // Every term is in 1/32-minute units, so adding 16 before dividing by 32 rounds to
                // the nearest minute. Example: 14253 + 16 = 14269, and 14269 / 32 = 445 minutes.
                // This relies on the sum being non-negative, because integer division truncates
                // toward zero.
                ret = (ret + 16) / 32;

                // A fixed 60 minutes is added to the rounded value, so a total of 445 becomes 505
                // minutes, or 08:25.
                ret += 60;

                // Full trace for 1 January 2021 at the default position (7, 5): 14253 - (95 + 92 +
                // 89 + 86 + 84) - 896 = 12911. (12911 + 16) / 32 = 403, and 403 + 60 = 463
                // minutes, which is 07:43.
                return new TimeSpan(0, ret, 0);
            }

            /// <summary>
            /// Uses the same steps as Sunrise, with these differences: its own reference and
            /// long-term tables, a reversed index into the annual table, and latitude rows added
            /// instead of subtracted.
            /// </summary>
            public static TimeSpan Sunset(DateTime Date, WELTERIXAstro.Localization Position)
            {
                // The same zero-based day index as in Sunrise, so the same table columns are used
                // for one date.
                int DayOfYear = Date.DayOfYear - 1;
                int ret = 0;

                // Sunset reference values are larger than sunrise values, because they measure a
                // later time of day.
                ret = SunsetReferenceArray[DayOfYear];

                if (Date.Year > 2033 && Date.Year <= 2066) ret += SunsetLongTermCorrectionArray[DayOfYear / 16];
                else if (Date.Year > 2066) ret += 2 * SunsetLongTermCorrectionArray[DayOfYear / 16];

                // The annual table is read backwards for sunset, from index 345 - DayOfYear. When
                // that index goes negative it wraps by 365. Example: DayOfYear 360 gives -15 + 365
                // = 350.
                if (345 - DayOfYear >= 0) ret += ((Date.Year + 3) % 4) * AnnualCorrectionArray[345 - DayOfYear];
                else ret += ((Date.Year + 3) % 4) * AnnualCorrectionArray[345 - DayOfYear + 365];

                // Example: at latitude index 2 and DayOfYear 10, column 5 adds 87 + 84 = 171,
                // about 5.3 minutes later. Sunrise subtracts the same 171.
                for (int I = 0; I < Position.Latitude; I++)
                {
                    ret += PositionCorrectionArray[I, DayOfYear / 2];
                }

                // The longitude term has the same sign as in Sunrise, so both times move earlier
                // by 4 minutes per step.
                ret -= 128 * Position.Longitude;

                ret = (ret + 16) / 32;

                ret += 60;

                // Full trace for 1 January 2021 at the default position: 28335 + 446 - 896 =
                // 27885. (27885 + 16) / 32 = 871, and 871 + 60 = 931 minutes, which is 16:31 minus
                // one hour, that is 15:31.
                return new TimeSpan(0, ret, 0);
            }

            /// <summary>
            /// Reads the slot directly from CorrectionArray with no clamping of the month.
            /// Date.Month is always 1 to 12, so the slot stays within 0..Type-1.
            /// </summary>
            public static TimeSpan DateTimeCorrection(DateTime Date, Correction Correction)
            {
                // The month maps to a slot as CorrectionType * (Month - 1) / 12. Example:
                // quarterly (4) in November gives 4 * 10 / 12 = 3, and yearly always gives 0.
                return Correction.CorrectionArray[((int)Correction.CorrectionType * (Date.Month - 1)) / 12];
            }

            /// <summary>
            /// This overload refuses a break that starts on a deactivated day or a holiday. For a
            /// break that runs past midnight, it also refuses when the next day is deactivated,
            /// because the break would end on that day.
            /// </summary>
            public static bool NightBreakBeginActive(DateTime Date, Break NightBreak, NightBreakDeactivation Deactivation, HolidayCollection Holidays)
            {
                // This overload ignores the DeactivateNightBreak flags. A selected weekday or any
                // holiday suppresses the break.
                if (NightBreak != null)
                {
                    if (NightBreak.Active)
                    {
                        // Deactivation and Holidays are used here without a null check, so both
                        // must be non-null when NightBreak is active.
                        if (Deactivation.CheckDateIfIsSelectedDayOfWeek(Date)) return false;
                        if (Holidays.IsHoliday(Date)) return false;
                        if (NightBreak.Begin < NightBreak.End) return true;
                        else if (NightBreak.Begin == NightBreak.End) return false; //break has duration 0 minutes -> it is disabled
                        else
                        {
                            // NightBreak.Begin > NightBreak.End
                            if (Deactivation.CheckDateIfIsSelectedDayOfWeek(Date.AddDays(1))) return false;
                            if (Holidays.IsHoliday(Date.AddDays(1))) return false;
                        }
                        return true; // here the break must be started due it will be finished next day
                    }
                }
                return false; 
            }

            /// <summary>
            /// Returns true when Deactivation is null, or when Holidays is null and the date is not
            /// a selected weekday. A selected weekday gives false.
            /// </summary>
            public static bool NightBreakEndActive(DateTime Date, Break NightBreak, NightBreakDeactivation Deactivation, HolidayCollection Holidays)
            {
                if (NightBreak != null)
                    if (NightBreak.Active)
                    {
                        if (Deactivation != null)
                        {
                            if (!Deactivation.CheckDateIfIsSelectedDayOfWeek(Date))
                                if (Holidays != null)
                                {
                                    // On a holiday, the result is the holiday-deactivation flag,
                                    // whatever the break times are.
                                    if (Holidays.IsHoliday(Date)) return Deactivation.DeactivateNightBreakInHolidays;
                                    else if (NightBreak.Begin < NightBreak.End) return true;
                                    else if (NightBreak.Begin > NightBreak.End)
                                    {
                                        // A break running past midnight started on the previous
                                        // day. It counts only when the day-after flag is clear and
                                        // the previous day is neither a selected weekday nor a
                                        // holiday.
                                        if (!Deactivation.DeactivateNightBreakInDayAfterHoliday && !Deactivation.CheckDateIfIsSelectedDayOfWeek(Date.AddDays(-1)))
                                            if (!Holidays.IsHoliday(Date.AddDays(-1)))
                                                return true;
                                    }
                                }
                                else return true;
                        }
                        else
                            return true;
                    }
                return false;
            }

            /// <summary>
            /// This is the device-based overload. A zero-length break (Begin == End) is always off.
            /// A holiday suppresses the break only when DeactivateNightBreakInHolidays is set. A
            /// break that runs past midnight checks the following day only when
            /// DeactivateNightBreakInDayBeforeHoliday is set.
            /// </summary>
            public static bool NightBreakBeginActive(DateTime Date, WELTERIXAstro Device, int Channel)
            {
                // Device must be non-null, and so must its Deactivation and the Break in the
                // channel's slot, because both are read without a check.
                if (Device != null)
                {
                    // Only the upper bound is checked here. A negative channel reaches the
                    // NightBreak indexer, which throws IndexOutOfRangeException.
                    if (Channel < Device.NightBreak.Channels)
                    {
                        if (Device.NightBreak[Channel].Active)
                        {
                            // Example: a break from 22:00 to 22:00 is active but has zero length,
                            // so the method returns false.
                            if (Device.NightBreak[Channel].Begin != Device.NightBreak[Channel].End)
                            {
                                if (Device.Deactivation.CheckDateIfIsSelectedDayOfWeek(Date)) return false;
                                if (Device.HolidayCollection != null && Device.HolidayCollection.IsHoliday(Date) && Device.Deactivation.DeactivateNightBreakInHolidays) return false;
                                if (Device.NightBreak[Channel].Begin < Device.NightBreak[Channel].End) return true;
                                else
                                {
                                    // Example: a break from 22:00 to 06:00 with this flag set
                                    // gives false on a Friday when Saturday is selected, because
                                    // the break would end on a deactivated day.
                                    if (Device.Deactivation.DeactivateNightBreakInDayBeforeHoliday)
                                    {
                                        if (Device.Deactivation.CheckDateIfIsSelectedDayOfWeek(Date.AddDays(1))) return false;
                                        if (Device.HolidayCollection != null && Device.HolidayCollection.IsHoliday(Date.AddDays(1)) && Device.Deactivation.DeactivateNightBreakInHolidays) return false;
                                        return true;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                return false; //break has duration 0 minutes -> it is disabled
                            }
                        }
                        else return false;
                    }
                    else throw new ArgumentException();
                }
                else
                    throw new ArgumentNullException();
            }

            /// <summary>
            /// This mirrors NightBreakBeginActive. For a break that runs past midnight, it looks at
            /// the previous day, which the break started on, and only when
            /// DeactivateNightBreakInDayAfterHoliday is set.
            /// </summary>
            public static bool NightBreakEndActive(DateTime Date, WELTERIXAstro Device, int Channel)
            {
                // The preconditions on Device, Deactivation and the channel's Break match
                // NightBreakBeginActive.
                if (Device != null)
                {
                    if (Channel < Device.NightBreak.Channels)
                    {
                        if (Device.NightBreak[Channel].Active)
                        {
                            if (Device.NightBreak[Channel].Begin != Device.NightBreak[Channel].End)
                            {
                                if (Device.Deactivation.CheckDateIfIsSelectedDayOfWeek(Date)) return false;
                                if (Device.HolidayCollection != null && Device.HolidayCollection.IsHoliday(Date) && Device.Deactivation.DeactivateNightBreakInHolidays) return false;
                                if (Device.NightBreak[Channel].Begin < Device.NightBreak[Channel].End) return true;
                                else
                                {
                                    // Example: a break from 22:00 to 06:00 with this flag set
                                    // gives false on a Monday when Sunday is selected, because the
                                    // break began on a deactivated day.
                                    if (Device.Deactivation.DeactivateNightBreakInDayAfterHoliday)
                                    {
                                        if (Device.Deactivation.CheckDateIfIsSelectedDayOfWeek(Date.AddDays(-1))) return false;
                                        if (Device.HolidayCollection != null && Device.HolidayCollection.IsHoliday(Date.AddDays(-1)) && Device.Deactivation.DeactivateNightBreakInHolidays) return false;
                                        return true;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                return false; //break has duration 0 minutes -> it is disabled
                            }
                        }
                        else return false;
                    }
                    else throw new ArgumentException();
                }
                else
                    throw new ArgumentNullException();
            }

            /// <summary>
            /// The daylight offset is applied when the resulting local moment, the date plus the
            /// time, falls inside the saving period. Times near the switch-over hour can therefore
            /// land on either side.
            /// </summary>
            public static TimeSpan DaylightSavingCorrection(DateTime Date, TimeSpan Time, DaylightTime Daylight)
            {
                // Example: if the daylight period covers the date and Delta is one hour, a sunrise
                // of 07:43 becomes 08:43. Outside the period, the time is returned unchanged.
                if (TimeZone.IsDaylightSavingTime(Date.Date.Add(Time), Daylight)) Time = Time.Add(Daylight.Delta);
                return Time;
            }

            /// <summary>
            /// A single switch point: a moment and the level flag that Add assigns to it. Validate
            /// uses the flag to check that levels alternate.
            /// </summary>
            public class DateTimeSwitchIndicator
            {
                DateTime datetime = new DateTime();
                bool indicator = false;
                public DateTimeSwitchIndicator(DateTime DateTime, bool Indicator)
                {
                    datetime = DateTime;
                    indicator = Indicator;
                }

                public DateTime DateTime
                {
                    get
                    {
                        return datetime;
                    }
                    set
                    {
                        datetime = value;
                    }
                }

                public bool Indicator
                {
                    get
                    {
                        return indicator;
                    }
                    set
                    {
                        indicator = value;
                    }
                }
            }

            /// <summary>
            /// Orders switch points by moment only, for the Sort call in Validate.
            /// </summary>
            public class DateTimeSwitchIndicatorComparer : IComparer<DateTimeSwitchIndicator>
            {

                public int Compare(DateTimeSwitchIndicator x, DateTimeSwitchIndicator y)
                {
                    return (x.DateTime.CompareTo(y.DateTime));
                }
            }

            /// <summary>
            /// Collects switch points and chart entries across the days passed to Add. Both lists
            /// stay sorted by time after each Add.
            /// </summary>
            public class DateTimeSwitchIndicatorCollection
            {
                /// <summary>
                /// Holds every sun and break event with its done flag, in the sorted order that
                /// Validate leaves it.
                /// </summary>
                List<RozkazDoWykresu> rozkazyAll;
                /// <summary>
                /// Holds only the events that switch. Validate keeps it alternating between true
                /// and false.
                /// </summary>
                List<DateTimeSwitchIndicator> collection;

                public List<RozkazDoWykresu> WszystkieRozkazy
                {
                    get
                    {
                        return rozkazyAll;
                    }
                    set
                    {
                        rozkazyAll = value;
                    }
                }

                public DateTimeSwitchIndicatorCollection()
                {
                    collection = new List<DateTimeSwitchIndicator>();
                    rozkazyAll = new List<RozkazDoWykresu>();
                }

                /// <summary>
                /// The times are offsets from Date, which is expected to be a midnight. The active
                /// flags say whether each break bound applies on this day. Example: break
                /// 01:00–05:00, sunrise 07:00 and sunset 16:00 take the first branch, so all four
                /// events switch.
                /// </summary>
                public void Add(DateTime Date, TimeSpan Sunrise, TimeSpan Sunset, TimeSpan BreakBegin, bool BreakBeginActive, TimeSpan BreakEnd, bool BreakEndActive)
                {
                    bool ss = true;
                    bool sc = true;
                    // The two copies keep the incoming flags, because the branches below overwrite
                    // BreakBeginActive and BreakEndActive. They are still needed so that
                    // suppressed break events appear in the chart list as not done.
                    bool breakBeginWasActive = BreakBeginActive; //potrzebne do robienia wykresow sterowania. Zamienilo by to sterowywanie i breakbegin i breakend na niepotrzebne wartosci, w zwiazku z tym robie takie cos
                    bool breakEndWasActive = BreakEndActive;
                    
                    // Each branch below decides which of the four events still produce a real
                    // switch point. This depends on how the break window overlaps the dark period
                    // between sunset and sunrise. ss and sc mark whether sunrise and sunset
                    // actually switch.
                    if (BreakBeginActive && BreakEndActive != false)
                    {
                        // Same-day break. The branches below compare its bounds with sunrise and
                        // sunset.
                        if (BreakBegin < BreakEnd)
                        {
                            if (BreakEnd < Sunrise || Sunset < BreakBegin)
                            {
                                ss = true;
                                sc = true;
                                BreakBeginActive = true;
                                BreakEndActive = true;
                            }
                            else if (BreakBegin <= Sunrise && BreakEnd <= Sunset) // Rozwiazanie 1: Event: BreakBegin, start
                            {
                                // Here the break starts at or before sunrise and ends between
                                // sunrise and sunset. Break begin turns the output off early, so
                                // neither sunrise nor break end switches.
                                ss = false;
                                sc = true;
                                BreakBeginActive = true;
                                BreakEndActive = false;
                            }
                            else if (Sunrise <= BreakBegin && Sunset <= BreakEnd) // Rozwiazanie 2 Event: BreakEnd, end
                            {
                                // Here the break starts at or after sunrise and ends at or after
                                // sunset. The sunset switch is swallowed, and the output returns
                                // at break end.
                                ss = true;
                                sc = false;
                                BreakBeginActive = false;
                                BreakEndActive = true;
                            }
                            else if (BreakBegin <= Sunrise && Sunset <= BreakEnd) // Rozwiazanie 3 Przerwa ignorowana
                            {
                                // The break covers the whole span from sunrise to sunset, so only
                                // its two bounds switch.
                                ss = false;
                                sc = false;
                                BreakBeginActive = true;
                                BreakEndActive = true;
                            }
                            else
                            {
                                // Only a break lying inside the span from sunrise to sunset
                                // reaches this branch. It is ignored, and only sunrise and sunset
                                // switch.
                                ss = true;
                                sc = true;
                                BreakBeginActive = false;
                                BreakEndActive = false;
                            }
                        }
                        else
                        {
                            // A break that runs past midnight (Begin > End) always covers
                            // midnight. This branch handles it separately from the same-day case.
                            if (BreakBegin <= Sunrise || Sunset <= BreakEnd)
                            {
                                // Only the two break bounds switch in this branch. Sunrise and
                                // sunset are listed as not done.
                                BreakBeginActive = true; // Event: BreakBegin, start
                                BreakEndActive = true;   // Event: BreakEnd, end
                                ss = false;
                                sc = false;
                            }
                            else if (BreakEnd < Sunrise && BreakBegin <= Sunset)
                            {
                                // Only the break end and sunrise switch here. The break begin
                                // falls at or before sunset.
                                BreakBeginActive = false;
                                BreakEndActive = true; // Event: BreakEnd, end
                                ss = true;
                                sc = false;
                            }
                            else if (Sunrise <= BreakEnd && Sunset < BreakBegin)
                            {
                                // Only the break begin and sunset switch here. The break end falls
                                // at or after sunrise.
                                BreakBeginActive = true; // Event: BreakBegin, start
                                BreakEndActive = false;
                                ss = false;
                                sc = true;
                            }
                            else if (BreakEnd < Sunrise && Sunset < BreakBegin) //Praktycznie moze sie to nie wydarzyc
                            {
                                BreakBeginActive = true; // Event: BreakBegin, start
                                BreakEndActive = true;   // Event: BreakEnd, end
                                ss = true;
                                sc = true;
                            }
                            else
                            {
                                BreakBeginActive = false;
                                BreakEndActive = false;
                                ss = false;
                                sc = false;
                            }
                        }
                    }
                    else if (BreakBeginActive) // break end inactive
                    {
                        // Only the begin of the break applies today. At or before sunrise it is
                        // the sole switch point.
                        if (BreakBegin <= Sunrise)
                        {
                            BreakBeginActive = true; // Event: BreakBegin, start
                            BreakEndActive = false;
                            ss = false;
                            sc = false;
                        }
                        else if (BreakBegin <= Sunset)
                        {
                            // A begin between sunrise and sunset does not switch, and only sunrise
                            // switches.
                            BreakBeginActive = false;
                            BreakEndActive = false;
                            ss = true;
                            sc = false;
                        }
                        else
                        {
                            // A begin after sunset adds a switch after the evening switch.
                            // Sunrise, sunset and break begin all switch.
                            BreakBeginActive = true; // Event: BreakBegin, start
                            BreakEndActive = false;
                            ss = true;
                            sc = true;
                        }
                    }
                    else if (BreakEndActive) // break begin inactive
                    {
                        // Only the end of the break applies today. An end before sunrise switches,
                        // and sunrise and sunset both switch.
                        if (BreakEnd < Sunrise)
                        {
                            BreakBeginActive = false;
                            BreakEndActive = true; // Event: BreakEnd, end
                            ss = true;
                            sc = true;
                        }
                        else if (BreakEnd < Sunset)
                        {
                            // An end between sunrise and sunset does not switch, and only sunset
                            // switches.
                            BreakBeginActive = false;
                            BreakEndActive = false;
                            ss = false;
                            sc = true;
                        }
                        else
                        {
                            // An end at or after sunset switches in place of sunset, so neither
                            // sun event switches.
                            BreakBeginActive = false;
                            BreakEndActive = true; // Event: BreakEnd, end
                            ss = false;
                            sc = false;
                        }
                    }
                    else
                    {
                        // With no break bound active, the day has only its sunrise and sunset
                        // switches.
                        BreakBeginActive = false;
                        BreakEndActive = false;
                        ss = true;
                        sc = true;
                    }

                    // Every event is added to rozkazyAll whether or not it switches. Only events
                    // that switch go into collection. The last flag records which of the two cases
                    // applies.
                    if (ss)
                    {
                        // Sunrise is stored with Indicator true. Its chart entry has state false.
                        collection.Add(new DateTimeSwitchIndicator(Date.Add(Sunrise), true));   
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(Sunrise), Zdarzenia.Sunrise, false, true));
                    }
                    else
                    {
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(Sunrise), Zdarzenia.Sunrise, false, false));
                    }
                    if (sc)
                    {
                        // Sunset is stored with Indicator false and sunrise with true, so the list
                        // holds switch points and not output levels.
                        collection.Add(new DateTimeSwitchIndicator(Date.Add(Sunset), false));
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(Sunset), Zdarzenia.Sunset, true, true));
                    }
                    else
                    {
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(Sunset), Zdarzenia.Sunset, true, false));
                    }
                    // A break begin that switches is stored with Indicator true, like sunrise.
                    if (BreakBeginActive)
                    {
                        collection.Add(new DateTimeSwitchIndicator(Date.Add(BreakBegin), true));
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(BreakBegin), Zdarzenia.BreakBegin, false, true));
                    }
                    else if (breakBeginWasActive)
                    {
                        // A break begin that was passed in as active but is suppressed stays in
                        // the chart list with done false.
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(BreakBegin), Zdarzenia.BreakBegin, false, false));
                    }
                    if (BreakEndActive)
                    {
                        collection.Add(new DateTimeSwitchIndicator(Date.Add(BreakEnd), false));
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(BreakEnd), Zdarzenia.BreakEnd, true, true));
                    }
                    else if (breakEndWasActive)
                    {
                        rozkazyAll.Add(new RozkazDoWykresu(Date.Add(BreakEnd), Zdarzenia.BreakEnd, true, false));
                    }

                    // Called after each Add, so switch points from earlier days and this day form
                    // one sorted, alternating list.
                    Validate();
                }

                /// <summary>
                /// After sorting by time, two neighbouring entries with the same indicator mean a
                /// transition is missing. A synthetic opposite transition is inserted at midnight
                /// of the later entry's date, so true and false alternate through the list.
                /// </summary>
                void Validate()
                {
                    // Both lists are re-sorted by time. Validate only inserts into collection and
                    // leaves rozkazyAll as sorted.
                    collection.Sort(new DateTimeSwitchIndicatorComparer());
                    rozkazyAll.Sort();
                    for (int I = 0; I < collection.Count - 1; I++)
                    {
                        if (collection[I].Indicator == collection[I + 1].Indicator)
                        {
                            // After the insert, the loop looks at the new item against the old I+1
                            // entry. Count grows as items are added, so every new pair is still
                            // checked.
                            collection.Insert(I + 1, new DateTimeSwitchIndicator(collection[I + 1].DateTime.Date, !collection[I + 1].Indicator));
                        }
                    }
                }

                /// <summary>
                /// The getter returns the live list. The setter sorts and fills the assigned list
                /// in place through Validate and then raises ValuesChanged. Add does not raise
                /// ValuesChanged.
                /// </summary>
                public List<DateTimeSwitchIndicator> Values
                {
                    get
                    {
                        return collection;
                    }
                    set
                    {
                        collection = value;
                        Validate();

                        if (ValuesChanged != null)
                        {
                            ValuesChanged(this, new EventArgs());
                        }
                    }
                }

                //Events
                public event EventHandler ValuesChanged;
            }

            #region Liczenie energii
            /// <summary>
            /// The out parameters split the device's on-time in the period into expensive time,
            /// inside the tariff set, and cheap time, outside it. Example: 10 hours on, 4 of them
            /// inside the tariff, gives 4 hours expensive, 6 hours cheap, and returns 10 hours.
            /// </summary>
            public static TimeSpan CalculateEnergyConsumption(Tariff Tariff, DateTime Begin, DateTime End, WELTERIXAstro Device, int Channel, out TimeSpan ExpansiveConsumption, out TimeSpan CheapConsumption)
            {
                // Without a tariff, all on-time counts as cheap.
                if (Tariff == WELTERIX.Tariff.Empty)
                {
                    CheapConsumption = WELTERIXAstro.Calculations.GetSet(Begin, End, Device, Channel).TotalTime;
                    ExpansiveConsumption = new TimeSpan(0);
                    return CheapConsumption;
                }

                // Both sets cover the same Begin to End span, so the intersections below compare
                // like with like.
                MathSet.Set TariffActiveSet = Tariff.GetSet(Begin, End);
                MathSet.Set DeviceActiveSet = WELTERIXAstro.Calculations.GetSet(Begin, End, Device, Channel);
                
                // The overlap of the tariff set with the device set is the expensive share.
                ExpansiveConsumption = (TariffActiveSet & DeviceActiveSet).TotalTime;
                // The complement of the tariff set splits on-time with no overlap, so expensive
                // plus cheap equals the device's total on-time.
                CheapConsumption = ((!TariffActiveSet) & DeviceActiveSet).TotalTime;

                return ExpansiveConsumption + CheapConsumption;
            }
            #endregion

            #region Tablica z korekcj¹ geograficzn¹
            /// <summary>
            /// Eleven latitude rows, each with one column per two-day step, so DayOfYear / 2 runs
            /// from 0 to 182. Values are in 1/32 minute. Row r is used when Latitude &gt; r.
            /// </summary>
            static int[,] PositionCorrectionArray = new int [,]{
                {95, 93, 93, 91, 89, 87, 85, 83, 80, 78, 76, 73, 71, 68, 65, 63, 60, 58, 55, 51, 49, 46, 44, 41, 38, 35, 32, 30, 28, 25, 22, 20, 17, 14, 11, 9, 6, 4, 1, -1, -5, -6, -9, -12, -15, -17, -20, -23, -26, -28, -31, -33, -36, -39, -42, -44, -47, -50, -53, -55, -58, -61, -64, -67, -69, -72, -75, -78, -80, -83, -85, -88, -91, -94, -95, -97, -99, -102, -103, -105, -106, -107, -108, -109, -109, -110, -110, -110, -109, -109, -108, -106, -105, -104, -102, -100, -98, -96, -93, -91, -89, -87, -84, -82, -78, -76, -73, -71, -68, -65, -62, -59, -57, -54, -51, -48, -46, -43, -40, -37, -34, -32, -30, -27, -24, -21, -19, -17, -14, -11, -9, -6, -4, -1, 2, 5, 7, 10, 12, 15, 18, 20, 22, 25, 28, 31, 33, 36, 39, 42, 44, 46, 49, 52, 55, 57, 60, 63, 65, 68, 70, 73, 76, 78, 81, 83, 84, 87, 88, 90, 92, 94, 95, 95, 97, 97, 98, 98, 98, 98, 98, 97, 96}, 
            {92, 91, 89, 88, 86, 84, 82, 80, 78, 76, 73, 71, 69, 66, 64, 61, 58, 55, 53, 51, 48, 45, 42, 40, 37, 35, 32, 29, 27, 24, 21, 19, 16, 14, 11, 8, 6, 3, 1, -2, -4, -7, -10, -12, -14, -17, -19, -22, -24, -28, -30, -33, -35, -38, -40, -43, -46, -48, -51, -54, -57, -59, -62, -64, -68, -70, -73, -75, -78, -80, -83, -85, -88, -90, -93, -95, -97, -98, -100, -101, -102, -103, -104, -105, -106, -106, -106, -105, -106, -104, -103, -103, -102, -100, -98, -97, -95, -92, -91, -89, -86, -83, -81, -78, -77, -74, -71, -68, -65, -63, -60, -58, -55, -52, -50, -47, -44, -42, -39, -37, -34, -31, -29, -26, -24, -21, -18, -15, -13, -11, -8, -6, -3, 0, 1, 4, 7, 9, 12, 14, 16, 20, 22, 24, 27, 30, 32, 35, 37, 40, 43, 45, 48, 50, 53, 56, 58, 61, 64, 66, 69, 71, 73, 76, 78, 80, 83, 84, 86, 88, 90, 90, 92, 93, 94, 95, 94, 95, 95, 95, 94, 93, 92},
            {89, 88, 87, 85, 84, 82, 80, 78, 76, 73, 72, 69, 66, 64, 62, 60, 57, 55, 52, 49, 47, 44, 42, 39, 37, 34, 32, 29, 26, 24, 21, 18, 16, 13, 11, 9, 6, 4, 1, -1, -4, -7, -9, -12, -14, -17, -19, -22, -25, -26, -29, -32, -34, -37, -40, -42, -44, -48, -50, -53, -55, -58, -61, -63, -65, -68, -71, -73, -76, -79, -81, -83, -85, -87, -89, -91, -93, -94, -96, -98, -99, -100, -101, -101, -102, -102, -102, -102, -101, -101, -100, -99, -98, -96, -95, -94, -92, -90, -88, -86, -84, -82, -79, -77, -74, -71, -69, -67, -64, -62, -59, -56, -54, -51, -48, -46, -44, -40, -38, -36, -33, -31, -28, -25, -23, -21, -18, -16, -13, -10, -8, -5, -3, -1, 2, 4, 6, 9, 12, 14, 17, 19, 22, 24, 27, 29, 32, 34, 37, 39, 41, 45, 47, 50, 52, 54, 57, 59, 62, 64, 67, 69, 71, 73, 75, 78, 79, 82, 84, 85, 86, 88, 89, 90, 90, 91, 92, 92, 92, 91, 91, 91, 90}, 
            {86, 85, 84, 83, 81, 79, 78, 76, 74, 72, 69, 68, 65, 63, 60, 57, 56, 53, 50, 48, 45, 43, 40, 38, 35, 33, 30, 28, 25, 23, 21, 18, 16, 13, 11, 8, 6, 3, 1, -2, -4, -6, -8, -11, -14, -16, -19, -21, -23, -26, -28, -31, -34, -36, -38, -42, -44, -46, -49, -51, -54, -56, -59, -62, -64, -67, -69, -72, -73, -76, -78, -81, -82, -84, -86, -88, -90, -92, -93, -94, -96, -97, -97, -98, -98, -98, -99, -99, -98, -98, -97, -96, -95, -94, -92, -90, -89, -87, -85, -83, -81, -79, -76, -74, -72, -70, -67, -64, -63, -59, -57, -55, -52, -50, -48, -45, -42, -40, -37, -34, -33, -30, -27, -25, -23, -20, -18, -15, -13, -11, -8, -6, -3, -1, 2, 4, 7, 9, 11, 14, 16, 18, 21, 24, 26, 28, 30, 33, 36, 38, 41, 43, 46, 48, 51, 53, 55, 58, 60, 63, 64, 67, 70, 72, 74, 75, 78, 79, 81, 82, 84, 85, 86, 87, 88, 88, 89, 89, 89, 89, 88, 88, 87}, 
            {84, 83, 81, 80, 78, 78, 75, 74, 72, 70, 68, 65, 64, 61, 59, 57, 54, 51, 50, 47, 45, 42, 40, 37, 35, 32, 30, 27, 25, 22, 20, 18, 15, 13, 11, 8, 6, 3, 1, -1, -3, -6, -9, -11, -13, -16, -18, -20, -23, -26, -28, -30, -32, -35, -38, -40, -42, -45, -47, -50, -52, -55, -57, -59, -62, -64, -67, -69, -72, -73, -76, -78, -80, -83, -84, -86, -87, -89, -91, -92, -92, -93, -95, -95, -95, -96, -95, -95, -95, -94, -94, -93, -91, -91, -90, -88, -86, -85, -83, -80, -79, -76, -75, -72, -70, -67, -65, -63, -60, -58, -56, -53, -51, -48, -46, -43, -41, -39, -37, -34, -31, -29, -27, -25, -21, -19, -17, -15, -13, -10, -8, -5, -3, -1, 1, 4, 6, 9, 11, 13, 16, 18, 20, 23, 25, 28, 30, 32, 35, 37, 40, 42, 44, 47, 49, 52, 54, 56, 59, 61, 64, 66, 67, 69, 71, 74, 75, 77, 78, 80, 81, 83, 83, 85, 86, 86, 86, 86, 86, 86, 86, 85, 84}, 
            {81, 80, 79, 78, 77, 75, 73, 71, 69, 68, 66, 64, 61, 59, 57, 55, 52, 51, 48, 46, 43, 41, 38, 36, 34, 32, 29, 27, 25, 22, 20, 17, 15, 13, 10, 8, 5, 4, 1, -2, -4, -6, -8, -11, -13, -15, -18, -21, -22, -24, -27, -29, -32, -34, -36, -39, -42, -43, -46, -49, -51, -54, -56, -59, -61, -63, -65, -67, -69, -72, -74, -76, -78, -79, -82, -83, -85, -86, -87, -88, -90, -91, -91, -92, -93, -92, -93, -93, -92, -92, -91, -90, -89, -87, -86, -85, -83, -82, -80, -79, -76, -75, -72, -71, -68, -66, -64, -62, -59, -57, -54, -52, -49, -48, -44, -43, -40, -38, -35, -33, -31, -28, -26, -23, -22, -19, -17, -14, -12, -9, -7, -5, -3, 0, 2, 4, 6, 8, 11, 14, 15, 18, 20, 22, 25, 27, 30, 32, 34, 37, 38, 41, 44, 45, 48, 50, 53, 55, 57, 59, 61, 63, 66, 68, 70, 71, 73, 75, 77, 78, 79, 80, 82, 82, 82, 83, 83, 84, 84, 83, 83, 82, 82}, 
            {79, 79, 77, 75, 74, 73, 72, 70, 68, 66, 64, 62, 60, 58, 56, 53, 52, 49, 46, 44, 42, 40, 38, 35, 33, 30, 29, 26, 23, 22, 19, 17, 15, 12, 10, 8, 6, 3, 1, -1, -4, -6, -8, -10, -13, -15, -17, -19, -22, -25, -27, -29, -31, -34, -36, -38, -40, -43, -45, -47, -50, -52, -54, -56, -58, -61, -63, -66, -68, -70, -72, -73, -76, -78, -79, -81, -82, -84, -85, -86, -87, -88, -89, -89, -89, -90, -89, -89, -89, -88, -88, -87, -87, -86, -84, -83, -82, -79, -78, -76, -74, -72, -70, -68, -66, -64, -62, -59, -58, -55, -53, -51, -49, -46, -44, -41, -39, -37, -35, -33, -30, -28, -25, -23, -21, -19, -16, -15, -12, -10, -8, -6, -3, -1, 2, 4, 6, 9, 11, 12, 15, 18, 20, 22, 24, 26, 29, 31, 33, 35, 38, 40, 42, 45, 47, 49, 51, 54, 55, 58, 60, 62, 64, 66, 68, 70, 72, 73, 74, 76, 77, 78, 79, 80, 81, 81, 82, 81, 81, 82, 81, 81, 79}, 
            {77, 76, 75, 74, 73, 71, 69, 68, 66, 64, 62, 61, 59, 57, 54, 53, 50, 48, 46, 44, 42, 39, 37, 35, 32, 30, 27, 26, 24, 21, 19, 17, 14, 12, 10, 8, 5, 3, 1, -1, -3, -6, -8, -10, -12, -15, -17, -19, -22, -23, -26, -28, -31, -32, -35, -37, -40, -42, -44, -46, -49, -50, -53, -55, -58, -60, -62, -63, -66, -67, -69, -72, -73, -75, -77, -78, -80, -81, -83, -84, -84, -85, -86, -87, -87, -87, -87, -87, -87, -86, -85, -85, -83, -82, -82, -80, -78, -78, -75, -74, -72, -70, -69, -66, -64, -63, -60, -58, -56, -54, -52, -49, -47, -45, -43, -41, -39, -36, -33, -31, -29, -27, -25, -23, -20, -18, -16, -13, -11, -10, -7, -5, -3, -1, 1, 4, 6, 8, 10, 13, 15, 17, 19, 22, 23, 26, 28, 30, 32, 35, 37, 39, 41, 44, 46, 48, 50, 52, 55, 56, 58, 61, 62, 64, 66, 67, 69, 71, 72, 73, 75, 76, 77, 77, 78, 79, 79, 80, 79, 79, 78, 78, 78}, 
            {75, 74, 73, 72, 70, 69, 68, 66, 65, 63, 61, 59, 57, 55, 53, 51, 49, 47, 45, 42, 40, 39, 36, 34, 32, 30, 28, 25, 23, 21, 18, 16, 15, 12, 10, 7, 5, 3, 1, -1, -4, -5, -8, -10, -13, -14, -16, -19, -21, -23, -25, -28, -30, -32, -34, -36, -38, -41, -43, -45, -47, -50, -52, -54, -56, -58, -60, -62, -64, -67, -68, -70, -72, -73, -75, -77, -78, -79, -80, -81, -83, -83, -83, -84, -84, -84, -85, -84, -84, -84, -83, -82, -82, -81, -79, -78, -77, -75, -74, -72, -71, -69, -67, -65, -63, -61, -59, -57, -54, -53, -50, -48, -46, -44, -42, -39, -37, -35, -33, -31, -29, -26, -24, -22, -20, -18, -16, -14, -12, -9, -7, -4, -3, 0, 2, 3, 6, 8, 10, 12, 15, 16, 19, 21, 24, 25, 27, 30, 32, 34, 36, 39, 41, 42, 44, 47, 49, 51, 53, 55, 57, 59, 61, 63, 64, 66, 68, 69, 71, 72, 73, 74, 74, 76, 76, 76, 77, 77, 77, 76, 77, 76, 75}, 
            {73, 72, 71, 70, 69, 67, 66, 64, 63, 61, 60, 57, 56, 54, 52, 50, 48, 46, 44, 42, 40, 37, 35, 33, 31, 29, 26, 24, 22, 20, 18, 16, 13, 12, 9, 8, 6, 3, 1, -2, -3, -6, -8, -10, -11, -14, -17, -18, -20, -23, -25, -27, -29, -32, -34, -36, -38, -40, -42, -45, -46, -48, -50, -53, -54, -56, -58, -61, -62, -64, -67, -68, -69, -71, -72, -74, -75, -77, -78, -79, -79, -81, -81, -81, -82, -82, -82, -82, -82, -81, -81, -80, -79, -78, -77, -76, -75, -73, -72, -70, -68, -66, -65, -63, -61, -59, -57, -56, -53, -51, -50, -47, -45, -43, -41, -39, -37, -34, -33, -30, -28, -26, -24, -22, -20, -18, -15, -13, -11, -9, -7, -5, -3, -1, 1, 4, 6, 8, 10, 12, 14, 17, 19, 20, 22, 25, 27, 29, 31, 33, 36, 37, 39, 42, 44, 46, 48, 50, 52, 54, 56, 57, 59, 61, 63, 65, 65, 67, 68, 70, 71, 72, 73, 73, 74, 75, 74, 74, 75, 75, 74, 74, 74}, 
            {71, 70, 70, 68, 67, 66, 65, 63, 61, 60, 58, 57, 54, 52, 51, 48, 47, 44, 42, 41, 38, 37, 35, 33, 30, 28, 27, 25, 22, 20, 18, 16, 14, 11, 9, 7, 5, 3, 1, -1, -3, -5, -7, -10, -12, -14, -15, -18, -20, -22, -24, -26, -28, -30, -32, -35, -37, -39, -41, -43, -45, -48, -49, -51, -54, -56, -58, -59, -61, -63, -64, -66, -68, -70, -71, -72, -74, -75, -76, -77, -78, -78, -79, -80, -80, -80, -80, -80, -79, -79, -79, -78, -77, -76, -75, -74, -72, -71, -70, -68, -67, -66, -63, -62, -60, -58, -56, -54, -53, -50, -48, -46, -44, -41, -39, -38, -35, -34, -31, -30, -27, -26, -23, -21, -19, -17, -15, -13, -11, -8, -7, -5, -2, 0, 2, 3, 6, 7, 10, 12, 14, 16, 18, 20, 22, 24, 26, 29, 31, 33, 34, 37, 39, 41, 43, 45, 47, 49, 50, 53, 55, 56, 58, 59, 61, 62, 65, 66, 67, 68, 69, 70, 71, 72, 72, 73, 73, 74, 73, 73, 73, 72, 71}
            };
            #endregion

            #region Tablica z rocznymi korekcjami
            /// <summary>
            /// Scaled by 0 to 3 from the year. Sunrise reads it at DayOfYear, and Sunset reads it
            /// at the reversed index 345 - DayOfYear.
            /// </summary>
            static int[] AnnualCorrectionArray = new int []{1, 1, 3, 3, 3, 3, 5, 5, 5, 6, 6, 7, 7, 7, 8, 8, 9, 9, 10, 10, 10, 11, 10, 11, 12, 12, 12, 13, 13, 13, 13, 14, 14, 14, 15, 15, 15, 15, 16, 16, 15, 16, 17, 16, 17, 17, 17, 18, 17, 18, 17, 18, 18, 18, 18, 18, 18, 18, 18, 19, 18, 19, 19, 19, 19, 19, 19, 20, 19, 19, 20, 19, 19, 20, 19, 19, 20, 20, 20, 20, 20, 19, 19, 19, 20, 20, 20, 20, 20, 19, 19, 20, 19, 19, 20, 19, 19, 20, 19, 19, 19, 19, 19, 19, 18, 18, 19, 18, 18, 18, 18, 18, 18, 18, 18, 17, 18, 17, 17, 17, 17, 17, 16, 16, 16, 16, 15, 15, 15, 15, 15, 14, 14, 14, 14, 13, 13, 12, 13, 12, 12, 11, 11, 11, 10, 10, 10, 9, 9, 8, 8, 8, 7, 7, 6, 6, 6, 5, 5, 5, 3, 3, 3, 3, 2, 1, 1, 1, 0, -1, -1, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -10, -10, -10, -11, -10, -11, -11, -11, -12, -11, -12, -12, -13, -12, -12, -13, -13, -13, -13, -13, -14, -13, -14, -13, -13, -13, -14, -14, -13, -14, -14, -14, -14, -15, -14, -14, -14, -14, -14, -14, -14, -15, -15, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -14, -15, -14, -14, -14, -14, -15, -15, -14, -14, -14, -14, -14, -14, -14, -15, -14, -14, -15, -14, -15, -15, -14, -14, -14, -15, -15, -14, -15, -15, -15, -15, -15, -15, -15, -15, -15, -15, -15, -16, -15, -15, -15, -15, -15, -16, -15, -15, -16, -16, -16, -15, -16, -16, -15, -16, -15, -16, -15, -16, -15, -16, -16, -16, -15, -16, -15, -16, -16, -15, -16, -15, -15, -15, -14, -15, -14, -15, -14, -13, -13, -14, -13, -13, -13, -13, -12, -11, -12, -11, -11, -10, -10, -9, -9, -9, -8, -8, -8, -7, -7, -7, -6, -5, -5, -4, -4, -3, -3, -2, -2, -2, 0, 0, 0, 1, 1};
            #endregion

            /// <summary>
            /// One value per 16 days, added once or twice depending on the year range checked in
            /// Sunrise.
            /// </summary>
            static int[] SunriseLongTermCorrectionArray = new int[]{-6, -13, -18, -20, -21, -21, -21, -18, -14, -8, 0, 9, 16, 19, 19, 18, 17, 16, 16, 15, 13, 8, 1};
            static int[] SunsetLongTermCorrectionArray = new int[]{8, 13, 15, 15, 15, 15, 16, 17, 17, 14, 9, 0, -8, -14, -18, -20, -21, -21, -20, -17, -13, -7, 1};

            #region Tablice odniesienia dla liczenia wschodu i zachodu

            /// <summary>
            /// The day's base value in 1/32 minute, before any correction. The first entry gives
            /// (14253 + 16) / 32 = 445 minutes.
            /// </summary>
            static int[] SunriseReferenceArray = new int[]{14253, 14246, 14236, 14225, 14212, 14197, 14179, 14160, 14139, 14116, 14091, 14064, 14035, 14005, 13973, 13939, 13903, 13866, 13827, 13787, 13745, 13701, 13657, 13610, 13562, 13513, 13463, 13411, 13358, 13304, 13249, 13192, 13135, 13076, 13016, 12955, 12894, 12831, 12767, 12703, 12638, 12571, 12504, 12437, 12368, 12299, 12229, 12158, 12087, 12015, 11943, 11870, 11796, 11722, 11648, 11573, 11497, 11421, 11345, 11268, 11191, 11113, 11035, 10957, 10879, 10800, 10721, 10641, 10562, 10482, 10402, 10322, 10242, 10161, 10081, 10000, 9919, 9838, 9757, 9676, 9595, 9514, 9433, 9352, 9270, 9189, 9108, 9027, 8946, 8866, 8785, 8704, 8624, 8544, 8463, 8384, 8304, 8224, 8145, 8066, 7987, 7909, 7831, 7753, 7676, 7599, 7522, 7446, 7370, 7295, 7220, 7145, 7071, 6998, 6925, 6853, 6781, 6710, 6640, 6570, 6501, 6433, 6366, 6299, 6233, 6168, 6104, 6041, 5978, 5917, 5856, 5797, 5739, 5681, 5625, 5570, 5516, 5464, 5412, 5362, 5313, 5266, 5220, 5175, 5132, 5090, 5050, 5012, 4974, 4939, 4905, 4873, 4843, 4814, 4787, 4762, 4738, 4717, 4697, 4679, 4664, 4650, 4637, 4627, 4619, 4613, 4609, 4606, 4606, 4608, 4611, 4617, 4624, 4634, 4645, 4658, 4673, 4690, 4708, 4729, 4751, 4775, 4800, 4828, 4857, 4887, 4919, 4952, 4987, 5023, 5061, 5100, 5140, 5181, 5224, 5267, 5312, 5358, 5404, 5452, 5500, 5550, 5600, 5651, 5702, 5754, 5807, 5861, 5915, 5969, 6024, 6080, 6135, 6192, 6248, 6305, 6362, 6420, 6478, 6535, 6594, 6652, 6710, 6769, 6828, 6886, 6945, 7004, 7063, 7122, 7181, 7240, 7300, 7359, 7418, 7477, 7536, 7595, 7654, 7713, 7772, 7831, 7890, 7949, 8008, 8067, 8126, 8185, 8244, 8303, 8362, 8420, 8479, 8538, 8597, 8656, 8715, 8773, 8832, 8891, 8950, 9009, 9068, 9127, 9187, 9246, 9305, 9365, 9424, 9484, 9544, 9603, 9663, 9723, 9784, 9844, 9904, 9965, 10026, 10087, 10148, 10209, 10271, 10332, 10394, 10456, 10518, 10580, 10643, 10705, 10768, 10831, 10894, 10957, 11021, 11084, 11148, 11212, 11276, 11340, 11404, 11469, 11533, 11597, 11662, 11726, 11791, 11855, 11920, 11984, 12049, 12113, 12177, 12241, 12305, 12368, 12432, 12495, 12557, 12620, 12681, 12743, 12804, 12864, 12924, 12983, 13042, 13099, 13156, 13212, 13268, 13322, 13375, 13428, 13479, 13529, 13577, 13625, 13671, 13716, 13759, 13801, 13841, 13880, 13917, 13952, 13986, 14018, 14048, 14076, 14103, 14127, 14149, 14170, 14188, 14205, 14219, 14231, 14241, 14250, 14256, 14259, 14261, 14261, 14258, 14258}; 
            
            /// <summary>
            /// Example: the first entry gives (28335 + 16) / 32 = 885 minutes, and 945 after the
            /// fixed 60, before the location terms.
            /// </summary>
            static int[] SunsetReferenceArray = new int[]{28335, 28372, 28411, 28451, 28493, 28537, 28582, 28629, 28677, 28726, 28777, 28829, 28882, 28936, 28991, 29047, 29105, 29163, 29222, 29281, 29342, 29403, 29465, 29527, 29590, 29654, 29718, 29782, 29847, 29912, 29977, 30043, 30109, 30175, 30241, 30308, 30374, 30441, 30508, 30574, 30641, 30708, 30775, 30841, 30908, 30974, 31041, 31107, 31174, 31240, 31306, 31372, 31438, 31503, 31569, 31634, 31699, 31764, 31829, 31894, 31959, 32023, 32087, 32151, 32215, 32279, 32343, 32406, 32470, 32533, 32596, 32659, 32722, 32784, 32847, 32909, 32972, 33034, 33096, 33158, 33221, 33283, 33344, 33406, 33468, 33530, 33592, 33653, 33715, 33777, 33838, 33900, 33961, 34023, 34085, 34146, 34208, 34269, 34331, 34392, 34454, 34516, 34577, 34639, 34700, 34762, 34824, 34885, 34947, 35009, 35070, 35132, 35193, 35255, 35316, 35378, 35439, 35500, 35561, 35622, 35683, 35744, 35804, 35865, 35925, 35984, 36044, 36103, 36162, 36221, 36279, 36337, 36395, 36452, 36508, 36564, 36619, 36674, 36728, 36782, 36834, 36886, 36937, 36988, 37037, 37085, 37133, 37179, 37224, 37268, 37311, 37353, 37393, 37432, 37470, 37506, 37541, 37574, 37606, 37636, 37664, 37691, 37716, 37740, 37761, 37781, 37799, 37815, 37829, 37841, 37852, 37860, 37867, 37871, 37874, 37874, 37873, 37869, 37864, 37856, 37847, 37836, 37822, 37807, 37790, 37771, 37750, 37727, 37702, 37676, 37648, 37618, 37586, 37553, 37517, 37481, 37442, 37403, 37361, 37318, 37274, 37228, 37181, 37132, 37082, 37031, 36979, 36925, 36870, 36814, 36757, 36699, 36639, 36579, 36518, 36455, 36392, 36328, 36263, 36197, 36130, 36063, 35994, 35925, 35856, 35785, 35714, 35642, 35570, 35497, 35423, 35349, 35275, 35200, 35124, 35048, 34971, 34894, 34817, 34739, 34661, 34583, 34504, 34425, 34346, 34266, 34186, 34106, 34026, 33945, 33864, 33783, 33702, 33621, 33540, 33458, 33377, 33295, 33213, 33132, 33050, 32968, 32886, 32804, 32723, 32641, 32559, 32478, 32396, 32315, 32233, 32152, 32071, 31990, 31909, 31829, 31748, 31668, 31588, 31509, 31429, 31350, 31271, 31193, 31115, 31037, 30960, 30883, 30806, 30730, 30654, 30579, 30505, 30430, 30357, 30284, 30211, 30140, 30068, 29998, 29928, 29859, 29791, 29723, 29656, 29590, 29525, 29461, 29397, 29335, 29274, 29213, 29154, 29095, 29038, 28982, 28927, 28873, 28821, 28770, 28720, 28671, 28624, 28578, 28534, 28491, 28450, 28410, 28372, 28336, 28301, 28268, 28237, 28207, 28179, 28154, 28130, 28108, 28088, 28069, 28053, 28039, 28027, 28017, 28009, 28003, 28000, 27998, 27998, 28001, 28006, 28013, 28022, 28033, 28046, 28062, 28079, 28099, 28120, 28144, 28169, 28197, 28226, 28258, 28291, 28322}; 
            #endregion

            /// <summary>
            /// Builds one channel's on-time for a single day. Example with zero corrections and no
            /// daylight offset: sun times 07:43 and 15:31, with a break from 23:00 to 05:00 active
            /// on both sides, give 05:00–07:43 and 15:31–23:00.
            /// </summary>
            public static MathSet.Set GetSet(DateTime Date, WELTERIXAstro Device, int Channel)
            {
                // The time of day is dropped, so every range below is anchored at midnight of the
                // given date.
                Date = Date.Date;
                // Uses the static table calculation with the device's position rather than the
                // device's own Sunrise override.
                TimeSpan Sunrise = WELTERIXAstro.Calculations.Sunrise(Date, Device.Position);
                TimeSpan Sunset = WELTERIXAstro.Calculations.Sunset(Date, Device.Position);

                // The per-channel month correction is added before daylight saving, so the
                // daylight saving decision uses the corrected time.
                Sunrise += DateTimeCorrection(Date, Device.SunriseCorrection[Channel]);
                // GetDaylightTime is requested per year, so each date is checked against the
                // daylight period of its own year.
                Sunrise = DaylightSavingCorrection(Date, Sunrise, Device.TimeSettings.GetDaylightTime(Date.Year));

                Sunset += DateTimeCorrection(Date, Device.SunsetCorrection[Channel]);
                Sunset = DaylightSavingCorrection(Date, Sunset, Device.TimeSettings.GetDaylightTime(Date.Year));

                MathSet.Set Sunshine = new MathSet.Set();
                // The on-set is midnight to sunrise plus sunset to the next midnight. Break gaps
                // are then removed from it.
                Sunshine.Ranges.Add(new Range(Date, Date.Add(Sunrise)));
                Sunshine.Ranges.Add(new Range(Date.Add(Sunset), Date.AddDays(1)));

                // The times are read from the channel's Break. The two checks below decide which
                // of its bounds apply on this date.
                TimeSpan currentBreakBegin = Device.NightBreak[Channel].Begin;
                TimeSpan currentBreakEnd = Device.NightBreak[Channel].End;
                bool nightBreakBeginActive = Calculations.NightBreakBeginActive(Date, Device, Channel);
                bool nightBreakEndActive = Calculations.NightBreakEndActive(Date, Device, Channel);
                MathSet.Set BreakGaps = new MathSet.Set();
                // obsluga zdarzen dla danego dnia
                if (currentBreakBegin < currentBreakEnd)
                {
                    // Same-day break: both bounds active give the gap from begin to end. Only the
                    // begin active gives begin to midnight. Only the end active gives midnight to
                    // end.
                    if (nightBreakBeginActive && nightBreakEndActive)
                    {
                        //Rozwiazanie 1
                        BreakGaps.Ranges.Add(new Range(Date + currentBreakBegin, Date + currentBreakEnd));
                    }
                    else if (nightBreakBeginActive)
                    {
                        //Rozwiazanie 3
                        BreakGaps.Ranges.Add(new Range(Date + currentBreakBegin, Date.AddDays(1)));
                    }
                    else if (nightBreakEndActive)
                    {
                        //Rozwiazanie 4
                        BreakGaps.Ranges.Add(new Range(Date, Date + currentBreakEnd));
                    }

                }
                else if (currentBreakEnd < currentBreakBegin)
                {
                    // A break that runs past midnight splits into an early-morning part, which
                    // ends today, and an evening part, which begins today.
                    if (nightBreakBeginActive && nightBreakEndActive)
                    {
                        //Rozwiazanie 1
                        BreakGaps.Ranges.Add(new Range(Date, Date + currentBreakEnd));
                        // The evening part of a break that runs past midnight extends to the next
                        // midnight and is followed by the next day's morning part.
                        BreakGaps.Ranges.Add(new Range(Date + currentBreakBegin, Date.AddDays(1)));
                    }
                    else if (nightBreakBeginActive)
                    {
                        // Only the begin applies today, so only the evening part is cut. This
                        // day's morning part stays on.
                        BreakGaps.Ranges.Add(new Range(Date + currentBreakBegin, Date.AddDays(1)));
                    }
                    else if (nightBreakEndActive)
                    {
                        //Rozwiazanie 4
                        BreakGaps.Ranges.Add(new Range(Date, Date + currentBreakEnd));
                    }
                }
                // Once commands are fetched without checking the enable flags; the device fills
                // every channel's entry.
                MathSet.Set OnceCommands = Device.OnceCommands[Channel].GetSet();

                // Wyznaczanie ca³ego dnia
                MathSet.Set WholeDay = new MathSet.Set();
                // Clips the result to this date. This matters only for once-command ranges,
                // because the sun and break ranges already lie within the day.
                WholeDay.Ranges.Add(new Range(Date, Date.AddDays(1)));

                // When either enable flag is off, the result is the sun ranges minus the break
                // gaps, and the command's set is ignored.
                if (Device.OnceCommandsEnabled) // EnableOnceCommands
                    if (Device.OnceCommands[Channel].Enabled)
                    {
                        if (Device.OnceCommands[Channel].ChannelState == RelayState.On)
                        {
                            // An On command adds its window as forced on. Any other state
                            // narrows the output to the command's set, all but its window. Both results are clipped
                            // to the day.
                            return (Sunshine & (!BreakGaps) | OnceCommands) & WholeDay;
                        }
                        else return (Sunshine & (!BreakGaps) & OnceCommands) & WholeDay;
                    }
                    else 
                        return Sunshine & (!BreakGaps);
                else 
                    return Sunshine & (!BreakGaps);

            }

            /// <summary>
            /// Unions the daily sets for every date from Begin's date to End's date inclusive.
            /// Example: 30 December 2023 10:00 to 1 January 2024 08:00 covers three days. If Begin
            /// is after End, the set is empty.
            /// </summary>
            public static MathSet.Set GetSet(DateTime Begin, DateTime End, WELTERIXAstro Device, int Channel)
            {
                MathSet.Set set = new MathSet.Set();
                // The range is split by year, but each day is computed separately, so the year
                // split does not change the result.
                for (int i = Begin.Year; i <= End.Year; i++)
                {
                    // The first year starts at Begin's midnight, and every later year starts on 1
                    // January.
                    DateTime beginDate = Begin.Year == i ? Begin.Date : new DateTime(i, 1, 1);
                    // Years before the last one end on 31 December at midnight, which the
                    // inclusive loop still covers.
                    DateTime finishDate = End.Year == i ? End : new DateTime(i, 12, 31);

                    // End is inclusive. Days are stepped from midnight, so the last date counts
                    // whatever time of day Begin and End carry.
                    for (DateTime I = beginDate; I <= finishDate; I = I.AddDays(1))
                    {
                        // Each day is computed independently from that day's corrections, daylight
                        // saving, break flags and once commands.
                        MathSet.Set currentSet = Calculations.GetSet(I, Device, Channel);
                        foreach (Range range in currentSet.Ranges)
                        {
                            set.Ranges.Add(range);
                        }
                    }
                }
                // Daily ranges are gathered unmerged and then normalised once at the end.
                set.Validate();
                return set;
            }
        }
        #endregion

        #region Zachowanie danych o lokalizacji miast
        /// <summary>
        /// Holds a city name with its coordinates in degrees, stored as given. Nothing in this code
        /// converts them to Localization indexes.
        /// </summary>
        public class CityGeographicalLocalization
        {
            string city;
            double longitude;
            double latitude;

            public CityGeographicalLocalization(string City, double Longitude, double Latitude)
            {
                city = City;
                longitude = Longitude;
                latitude = Latitude;
            }

            public string City
            {
                get
                {
                    return city;
                }
                set
                {
                    city = value;
                }
            }

            public double Longitude
            {
                get
                {
                    return longitude;
                }
                set
                {
                    longitude = value;
                }
            }

            public double Latitude
            {
                get
                {
                    return latitude;
                }
                set
                {
                    latitude = value;
                }
            }
        }
        #endregion
    }
}
