/*
 * Models a two-channel switching program as holiday command sets and date-ranged common command
 * sets, converts it to and from a fixed-size byte memory image, and derives the on and off steps
 * of one channel for a day or a range of days. Commands sit in collections, collections in sets,
 * and sets in set collections. Each level forwards Changed upward until the tariff recounts its
 * stored commands and raises MemoryUsageChanged, then OnDeviceChanged. Read puts holiday bytes
 * before common bytes, and Write parses that layout back by the top three bits of each leading
 * byte. The static GetSteps picks holiday or common commands per day and moves clashing steps into
 * UndoneSteps.
 */
using System;
using System.Collections.Generic;




using System.Windows.Forms;

using WELTERIX.Interfaces;

using MathSet;

using System.Globalization;
using System.ComponentModel;


namespace WELTERIX.Devices
{
    /// <summary>
    /// Owns one holiday set collection and one common set collection, keeps numberOfCommands in
    /// step with them, and encodes or decodes the memory image. Write and the static GetSteps both
    /// read holidayCommands[0], so the holiday collection is expected to hold at least one set. The
    /// constructor adds that set.
    /// </summary>
    public abstract class WELTERIXTariff : WELTERIXDevice
    {
        #region MemoryUsageChanged

        public delegate void MemoryUsageChangedEvent(object sender, MemoryUsageChangedEventArgs e);
        /// <summary>
        /// Carries the command count and its ratio to the limit. For 14 commands out of 70,
        /// PercentageUsage is 0.2, a fraction rather than a value out of 100.
        /// </summary>
        public class MemoryUsageChangedEventArgs : EventArgs
        {
            private readonly int numberOfCommands;
            private readonly double percentageUsage;

            public MemoryUsageChangedEventArgs(int NumberOfCommands, int MaximumNumberOfCommands)
            {
                numberOfCommands = NumberOfCommands;

                // Both operands are cast to double, so the division never truncates. A limit of
                // zero gives Infinity, or NaN when the count is also zero, instead of throwing.
                percentageUsage = (double)NumberOfCommands / (double)MaximumNumberOfCommands;
            }

            public int NumberOfCommands
            {
                get { return numberOfCommands; }
            }

            public double PercentageUsage
            {
                get { return percentageUsage; }
            }
        }

        /// <summary>
        /// Raised every time the tariff recounts its commands, even when the count did not change,
        /// and always before OnDeviceChanged.
        /// </summary>
        public event MemoryUsageChangedEvent MemoryUsageChanged;

        /// <summary>
        /// Calls each subscriber in turn. A handler whose target is an ISynchronizeInvoke that
        /// reports InvokeRequired, such as a control created on another thread, is queued with
        /// BeginInvoke and runs later on that thread. Any other handler runs here through
        /// DynamicInvoke; this includes a static handler, whose Target is null.
        /// </summary>
        private void OnMemoryUsageChanged(object sender, MemoryUsageChangedEventArgs e)
        {
            // Copying the event to a local first means that a subscriber removed during the loop
            // cannot turn the field null underneath it.
            MemoryUsageChangedEvent memoryUsageChanged = MemoryUsageChanged;

            bool syncInvokeflag = false;

            if (memoryUsageChanged != null)
            {
                object[] args = new object[] { sender, e };

                foreach (Delegate del in memoryUsageChanged.GetInvocationList())
                {
                    // Reset for each subscriber, so one handler's outcome does not decide whether
                    // the next one is retried.
                    syncInvokeflag = false;

                    try
                    {
                        ISynchronizeInvoke syncInvoke = del.Target as ISynchronizeInvoke;

                        if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        {
                            // The flag is raised before the call, so an exception thrown by the
                            // call itself is swallowed without a retry.
                            syncInvokeflag = true;
                            // BeginInvoke does not wait. The handler may therefore run after this
                            // method and the caller's following steps have returned.
                            syncInvoke.BeginInvoke(del, args);
                        }
                        else
                        {
                            syncInvokeflag = true;
                            del.DynamicInvoke(args);
                        }
                    }
                    catch
                    {
                        // Only an exception raised before the flag was set, which can only come
                        // from reading InvokeRequired, leads to a direct retry here. An exception
                        // from this retry is not caught and reaches the caller.
                        if (syncInvokeflag == false)
                        {
                            del.DynamicInvoke(args);
                        }
                    }
                }
            }
        }

        #endregion

        #region CommonCommandSetCollectionChanged

        /// <summary>
        /// Raised only when CommonCommands is replaced by a different collection object. Edits
        /// inside the current collection are not reported here; they reach listeners through
        /// commonCommands_CollectionChanged, which raises MemoryUsageChanged and the device change.
        /// </summary>
        public event EventHandler CommonCommandSetCollectionChanged;
        protected void OnCommonCommandSetCollectionChanged(EventArgs e)
        {
            if (CommonCommandSetCollectionChanged != null)
            {
                CommonCommandSetCollectionChanged(this, e);
            }
        }

        #endregion

        #region Holiday and Common Commandsets
        /// <summary>
        /// Assigning this protected field directly, rather than through HolidayCommands, neither
        /// moves the Changed subscription nor recounts numberOfCommands.
        /// </summary>
        protected HolidayCommandSetCollection holidayCommands;

        /// <summary>
        /// The same applies to this field and CommonCommands. The field starts as an empty
        /// collection.
        /// </summary>
        protected CommonCommandSetCollection commonCommands;

        /// <summary>
        /// maximumNumberOfCommands
        /// </summary>
        protected int maximumNumberOfCommands;

        /// <summary>
        /// Counts memory records, not bytes: one per holiday command, and for each common set one
        /// for its date range plus one per command. For example, one holiday set of 3 commands plus
        /// common sets of 2 and 4 commands gives 3 + (1 + 2) + (1 + 4) = 11.
        /// </summary>
        protected int numberOfCommands;
        
        /// <summary>
        /// HolidayCommands
        /// </summary>
        public HolidayCommandSetCollection HolidayCommands
        {
            get { return holidayCommands; }
            // Rejects null with ArgumentNullException and ignores assigning the same object,
            // compared by reference. For any other collection it moves the Changed subscription to
            // the new one, recounts both collections from scratch, and raises MemoryUsageChanged,
            // then OnDeviceChanged.
            set
            {
                if (value != null)
                {

                    if (holidayCommands != value)
                    {
                        // remove event handler
                        holidayCommands.Changed -= holidayCommands_CollectionChanged;

                        holidayCommands = value;

                        // add event handler
                        holidayCommands.Changed += holidayCommands_CollectionChanged;

                        // Reset first because the total is rebuilt from both collections, not
                        // adjusted by the difference.
                        numberOfCommands = 0;

                        foreach (HolidayCommandSet holidayCommandSet in holidayCommands)
                        {
                            numberOfCommands += holidayCommandSet.HolidayCommandCollection.Count;
                        }

                        foreach (CommonCommandSet commonCommandSet in commonCommands)
                        {
                            // A common set adds 1 even when it has no commands, so an empty set
                            // still counts toward the total.
                            numberOfCommands += 1 + commonCommandSet.CommonCommandCollection.Count;
                        }

                        // Listeners receive the memory usage before the general device change.
                        OnMemoryUsageChanged(this, new MemoryUsageChangedEventArgs(numberOfCommands, maximumNumberOfCommands));
                        OnDeviceChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    throw new ArgumentNullException("HolidayCommands");
                }
            }
        }

        /// <summary>
        /// CommonCommands
        /// </summary>
        public CommonCommandSetCollection CommonCommands
        {
            get { return commonCommands; }
            // Works like the HolidayCommands setter, and also raises
            // CommonCommandSetCollectionChanged. That event comes after the recount and before
            // MemoryUsageChanged, so its listeners already see the new NumberOfCommands.
            set
            {
                if (value != null)
                {
                    if (commonCommands != value)
                    {
                        // remove event handler
                        commonCommands.Changed -= commonCommands_CollectionChanged;

                        commonCommands = value;

                        // add event handler
                        commonCommands.Changed += commonCommands_CollectionChanged;

                        numberOfCommands = 0;

                        foreach (HolidayCommandSet holidayCommandSet in holidayCommands)
                        {
                            numberOfCommands += holidayCommandSet.HolidayCommandCollection.Count;
                        }

                        foreach (CommonCommandSet commonCommandSet in commonCommands)
                        {
                            numberOfCommands += 1 + commonCommandSet.CommonCommandCollection.Count;
                        }

                        // commonCommandSetCollectionChanged
                        OnCommonCommandSetCollectionChanged(EventArgs.Empty);

                        
                        OnMemoryUsageChanged(this, new MemoryUsageChangedEventArgs(numberOfCommands, maximumNumberOfCommands));
                        OnDeviceChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    throw new ArgumentNullException("CommonCommands");
                }
            }
        }

        /// <summary>
        /// Returns the cached total. Within this class it is refreshed only by the two collection
        /// setters and the two collection handlers below, so it is current once those have run.
        /// </summary>
        public int NumberOfCommands
        {
            get { return numberOfCommands; }
        }

        /// <summary>
        /// The limit set in the constructor; derived classes can change the protected field. In
        /// this class it is used only as the divisor of PercentageUsage, and nothing here refuses
        /// commands beyond it.
        /// </summary>
        public int MaximumNumberOfCommands
        {
            get { return maximumNumberOfCommands; }
        }

        /// <summary>
        /// Reached when any holiday command, command collection or set changes.
        /// HolidayCommand.Changed goes to its HolidayCommandCollection, then to its
        /// HolidayCommandSet, then to the HolidayCommandSetCollection, whose Changed is wired here.
        /// It recounts everything, the same way the setters do.
        /// </summary>
        private void holidayCommands_CollectionChanged(object sender, EventArgs e)
        {
            numberOfCommands = 0;
            foreach (HolidayCommandSet holidayCommandSet in holidayCommands)
            {
                numberOfCommands += holidayCommandSet.HolidayCommandCollection.Count;
            }
            foreach (CommonCommandSet commonCommandSet in commonCommands)
            {
                numberOfCommands += 1 + commonCommandSet.CommonCommandCollection.Count;
            }

            OnMemoryUsageChanged(this, new MemoryUsageChangedEventArgs(numberOfCommands, maximumNumberOfCommands));
            OnDeviceChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Reached through the same chain on the common side: CommonCommand,
        /// CommonCommandCollection, CommonCommandSet, then CommonCommandSetCollection. A change to
        /// a set's Duration also arrives here, through CommonCommandSet.duration_Changed.
        /// </summary>
        private void commonCommands_CollectionChanged(object sender, EventArgs e)
        {
            numberOfCommands = 0;
            foreach (HolidayCommandSet holidayCommandSet in holidayCommands)
            {
                numberOfCommands += holidayCommandSet.HolidayCommandCollection.Count;
            }
            foreach (CommonCommandSet commonCommandSet in commonCommands)
            {
                numberOfCommands += 1 + commonCommandSet.CommonCommandCollection.Count;
            }

            OnMemoryUsageChanged(this, new MemoryUsageChangedEventArgs(numberOfCommands, maximumNumberOfCommands));
            OnDeviceChanged(EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Starts with a limit of 70 commands, one empty holiday set and no common sets, so
        /// numberOfCommands begins at 0.
        /// </summary>
        public WELTERIXTariff()
        {
            NumberOfChannels = 0;

            maximumNumberOfCommands = 70;

            // holiday commands

            holidayCommands = new HolidayCommandSetCollection();
            // The set is added before the handler is attached, so construction raises no
            // MemoryUsageChanged.
            holidayCommands.Add(new HolidayCommandSet());
            // From here on, any edit inside the holiday sets recounts and notifies through
            // holidayCommands_CollectionChanged.
            holidayCommands.Changed += new EventHandler(holidayCommands_CollectionChanged);

            // common commands

            commonCommands = new CommonCommandSetCollection();
            commonCommands.Changed += new EventHandler(commonCommands_CollectionChanged);
        }

        /// <summary>
        /// Flags in a command's first byte, whose low five bits hold the hour: 0x40 means channel 1
        /// has an instruction, 0x80 means channel 2 has one. Hours 0 to 23 fit below 0x20, so bit
        /// 0x20 stays clear and the top three bits of an hour byte are never all set.
        /// </summary>
        protected const byte InstructionForChannel1 = 0x40;
        protected const byte InstructionForChannel2 = 0x80;
        protected const byte InstructionForBothChannels = 0xC0;

        /// <summary>
        /// Flags in a command's second byte, whose low six bits hold the minute; 0 to 59 stay below
        /// 0x40. Here 0x40 switches channel 1 on and 0x80 switches channel 2 on. With the
        /// instruction bit set and the switch bit clear, the action is Off.
        /// </summary>
        protected const byte SwitchOnChannel1 = 0x40;
        protected const byte SwitchOnChannel2 = 0x80;
        protected const byte SwitchOnBothChannels = 0xC0;

        /// <summary>
        /// Builds a FileSize buffer filled with EmptyMemorySpace, lays the holiday commands from
        /// offset 0, and puts the common sets straight after them. With 2 holiday commands (4
        /// bytes), the first common set's date range starts at offset 4.
        /// </summary>
        public override byte[] Read()
        {
            byte[] memoryImage = new byte[FileSize];

            // Every byte not covered by commands keeps the fill value, so the tail of the image is
            // left as empty memory.
            for (int i = 0; i < FileSize; i++)
                memoryImage[i] = EmptyMemorySpace;

            byte[] holidayCommandsMemoryImage = holidayCommands.Read();

            byte[] commonCommandsMemoryImage = commonCommands.Read();

            int index = 0;


            if (holidayCommandsMemoryImage != null)
            {
                // The common image starts where the holiday image ends. With no holiday commands
                // the collection returns null, and the offset stays 0.
                index = holidayCommandsMemoryImage.Length;

                Array.Copy(holidayCommandsMemoryImage, 0, memoryImage, 0, holidayCommandsMemoryImage.Length);
            }

            if (commonCommandsMemoryImage != null)
            {
                // Array.Copy throws if the two images together are longer than FileSize. A null
                // common image, which means no set has commands, copies nothing.
                Array.Copy(commonCommandsMemoryImage, 0, memoryImage, index, commonCommandsMemoryImage.Length);
            }

            return memoryImage;
        }

        /// <summary>
        /// Decodes an image laid out as Read writes it. It expects two-byte holiday commands, then,
        /// for each common set, four date bytes followed by three-byte commands, ending at a byte
        /// whose top three bits are all set. The loops check no length, so an image without such a
        /// byte makes the indexing throw IndexOutOfRangeException.
        /// </summary>
        public override void Write(byte[] MemoryImage)
        {
            ((ISupportValueModyfication)this).BeginModyfication();

            // Read writes the commands of every holiday set, so all of them are emptied here and
            // the image's holiday commands go to the first set.
            foreach (HolidayCommandSet holidayCommandSet in holidayCommands)
                holidayCommandSet.HolidayCommandCollection.Clear();
            // The collections' own notifications are not suspended here. This clear, the holiday
            // clears above, and each Add below still recount and notify through the tariff's
            // handlers.
            commonCommands.Clear();

            // A null image leaves both collections empty.
            if (MemoryImage != null)
            {
                int index = 0;

                #region holiday commands

                // The top three bits identify the record. All three set ends the data. None set
                // marks the day byte of a common set's date range, since days 1 to 31 fit in five
                // bits. Anything else is an hour byte with at least one channel flag.
                while ((MemoryImage[index] & 0xE0) != 0xE0)
                {
                    // An hour byte with neither channel flag has the same zero top bits as a day
                    // byte, so decoding moves on to the common sets at that point.
                    if ((MemoryImage[index] & 0xE0) == 0)
                    {
                        break;
                    }

                    HolidayCommand item = new HolidayCommand();

                    // Masks off the flag bits. For example, 0x47, 0x5E decodes to hour 7 and
                    // minute 30. Channel 1 is On because 0x40 is set in both bytes, and channel 2
                    // is NoAction because 0x80 is clear in the first byte.
                    int hour = MemoryImage[index] & 0x1F;
                    int minute = MemoryImage[index + 1] & ~(SwitchOnChannel1 | SwitchOnChannel2 | SwitchOnBothChannels);

                    RelayAction secondAction = RelayAction.NoAction;
                    if ((MemoryImage[index] & InstructionForChannel2) != 0)
                    {
                        secondAction = (((MemoryImage[index + 1] & SwitchOnChannel2) != 0) ? RelayAction.On : RelayAction.Off);
                    }

                    RelayAction firstAction = RelayAction.NoAction;
                    if ((MemoryImage[index] & InstructionForChannel1) != 0)
                    {
                        firstAction = (((MemoryImage[index + 1] & SwitchOnChannel1) != 0) ? RelayAction.On : RelayAction.Off);
                    }

                    item.Time = new TimeSpan(hour, minute, 0);

                    // States are listed by channel index, channel 1 at 0 and channel 2 at 1,
                    // matching how Read and GetSteps index them.
                    item.States = new ChannelStateCollection();
                    item.States.Add(firstAction);
                    item.States.Add(secondAction);

                    // holidayCommands[0] must exist. The constructor provides it, but replacing
                    // HolidayCommands with an empty collection would remove it.
                    holidayCommands[0].HolidayCommandCollection.Add(item);

                    // Each holiday command takes two bytes.
                    index += 2;
                }

                #endregion

                #region common commands

                // Each pass decodes one common set. The loop ends when the byte after a set's
                // commands has its top three bits set.
                while ((MemoryImage[index] & 0xE0) == 0)
                {
                    CommonCommandSet commandSet = new CommonCommandSet();

                    // Bytes come as day then month, the order Duration.Read writes them. The fixed
                    // year is a leap year, so 29 February is accepted. A day or month out of range
                    // makes DateTime throw ArgumentOutOfRangeException.
                    DateTime begin = new DateTime(2000, MemoryImage[index + 1], MemoryImage[index]);
                    index += 2;

                    DateTime end = new DateTime(2000, MemoryImage[index + 1], MemoryImage[index]);
                    index += 2;

                    // The Duration setter detaches the set from its default range and attaches it
                    // to this one.
                    Duration duration = new Duration(begin, end);
                    commandSet.Duration = duration;

                    // Commands run until a byte has all or none of the top three bits set, that
                    // is, until the data ends or the next set's date range begins.
                    while ((((MemoryImage[index] & 0xE0) != 0xE0) && ((MemoryImage[index] & 0xE0) != 0)))
                    {
                        CommonCommand command = new CommonCommand();

                        int hour = MemoryImage[index] & 0x1F;
                        int minute = MemoryImage[index + 1] & ~(SwitchOnChannel1 | SwitchOnChannel2 | SwitchOnBothChannels);

                        SelectedDays days = 0;

                        RelayAction secondAction = RelayAction.NoAction;
                        if ((MemoryImage[index] & InstructionForChannel2) != 0)
                        {
                            secondAction = (((MemoryImage[index + 1] & SwitchOnChannel2) != 0) ? RelayAction.On : RelayAction.Off);
                        }

                        RelayAction firstAction = RelayAction.NoAction;
                        if ((MemoryImage[index] & InstructionForChannel1) != 0)
                        {
                            firstAction = (((MemoryImage[index + 1] & SwitchOnChannel1) != 0) ? RelayAction.On : RelayAction.Off);
                        }

                        // The third byte is the weekday mask, taken as it is.
                        days = (SelectedDays)MemoryImage[index + 2];

                        command.Time = new TimeSpan(hour, minute, 0);
                        command.Days = days;

                        command.States = new ChannelStateCollection();
                        command.States.Add(firstAction);
                        command.States.Add(secondAction);



                        commandSet.CommonCommandCollection.Add(command);

                        // Each common command takes three bytes.
                        index += 3;
                    }
                    // A date range followed straight away by another range or by the end marker
                    // yields no set. This matches CommonCommandSet.Read, which writes nothing for
                    // an empty set.
                    if (commandSet.CommonCommandCollection.Count != 0)
                    {
                        commonCommands.Add(commandSet);
                    }
                }

                #endregion
            }

            ((ISupportValueModyfication)this).EndModyfication(true);

        }

        /// <summary>
        /// A yearly range of days with the year ignored. Both ends live in one fixed leap year, and
        /// a begin after the end wraps over the new year. Setting either end raises Changed, which
        /// an owning CommonCommandSet forwards.
        /// </summary>
        public class Duration : ICloneable, IComparable<Duration>
        {
            private DateTime begin;
            private DateTime end;

            /// <summary>
            /// The default range covers the whole year, 1 January to 31 December.
            /// </summary>
            public Duration()
            {
                begin = new DateTime(2000, 1, 1);
                end = new DateTime(2000, 12, 31);
            }

            public Duration(DateTime begin, DateTime end)
            {
                this.begin = begin;
                this.end = end;
            }

            /// <summary>
            /// Copies only the two dates. Handlers attached to the source are not carried over, so
            /// a Clone starts with no subscribers.
            /// </summary>
            public Duration(Duration duration)
            {
                this.begin = duration.begin;
                this.end = duration.end;
            }

            public DateTime Begin
            {
                get { return begin; }
                set
                {
                    // DateTime compares by value, so re-assigning the same date raises nothing.
                    if (begin != value)
                    {
                        begin = value;

                        OnChanged(EventArgs.Empty);
                    }
                }
            }

            public DateTime End
            {
                get { return end; }
                set
                {
                    if (end != value)
                    {
                        end = value;

                        OnChanged(EventArgs.Empty);
                    }
                }
            }

            /// <summary>
            /// Compares both ends by value. The == and != operators are not overloaded, though, so
            /// the setters elsewhere that use != compare Duration references, not dates.
            /// </summary>
            public override bool Equals(object obj)
            {
                Duration otherDuration = obj as Duration;
                if (otherDuration != null)
                {
                    return (begin == otherDuration.begin && end == otherDuration.end);
                }
                return false;
            }

            /// <summary>
            /// Equal ranges give equal hashes, since equal DateTimes hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return begin.GetHashCode() ^ end.GetHashCode();
            }

            public override string ToString()
            {
                // Formats the day and full month name in the current culture, without the year.
                return begin.ToString("d MMMM") + " - " + end.ToString("d MMMM");
            }

            /// <summary>
            /// Returns four bytes: begin day, begin month, end day, end month. Write reads them
            /// back in that order.
            /// </summary>
            public byte[] Read()
            {
                return new byte[] { (byte)begin.Day, (byte)begin.Month, (byte)end.Day, (byte)end.Month };
            }

            ///<Summary>
            ///Метод определяет попадает ли выбранная дата DateTime в текущий диапазон Duration.
            ///Принадлежность года значения DateTime игнорируется.
            ///</Summary>
            public bool IsInDuration(DateTime Date)
            {
                // Moves the date into the fixed year so that only month and day count. A 29
                // February from any year is valid there, because that year is a leap year.
                DateTime time = new DateTime(2000, Date.Month, Date.Day);

                // Ordinary range, with both ends inclusive. For example, 1 March to 31 May
                // contains 31 May but not 1 June.
                if (begin < end)
                {
                    if (begin <= time && time <= end)
                    {
                        return true;
                    }

                    return false;
                }
                else if (begin > end)
                {
                    if (time <= end || time >= begin)
                    {
                        return true;
                    }

                    return false;
                }
                else if (end == time && time == begin)
                {
                    return true;
                }

                return false;
            }

            #region ICloneable Members

            public object Clone()
            {
                return new Duration(this);
            }

            #endregion



            #region IComparable<Duration> Members

            /// <summary>
            /// Orders by begin date, then by end date. For example, 1 March to 31 May sorts before
            /// 1 March to 30 June.
            /// </summary>
            public int CompareTo(Duration other)
            {
                int result = begin.CompareTo(other.begin);

                if (result == 0)
                {
                    result = end.CompareTo(other.end);
                }

                return result;
            }

            #endregion

            #region Changed

            private event EventHandler changed;
            public event EventHandler Changed
            {
                add
                {
                    changed += value;
                }

                remove
                {
                    changed -= value;
                }
            }

            /// <summary>
            /// Raises Changed only while notification is allowed. Nothing in this class sets
            /// allowNotify to false, so every change is reported.
            /// </summary>
            protected void OnChanged(EventArgs e)
            {
                if ((changed != null) && (allowNotify))
                    changed(this, e);
            }

            private bool allowNotify = true;
            #endregion
        }

        /// <summary>
        /// A plain list of RelayAction values, one per channel by index. It raises no events, so
        /// changing an entry in place does not reach the owning command's Changed; only replacing
        /// Command.States does.
        /// </summary>
        public class ChannelStateCollection : IList<RelayAction>
        {
            private List<RelayAction> collection;

            public ChannelStateCollection()
            {
                collection = new List<RelayAction>();
            }

            /// <summary>
            /// Copies the given sequence into a new list, so later changes to the source do not
            /// show here.
            /// </summary>
            public ChannelStateCollection(IEnumerable<RelayAction> Collection)
            {
                collection = new List<RelayAction>(Collection);

            }
            public ChannelStateCollection(int Capacity)
            {
                collection = new List<RelayAction>(Capacity);
            }

            #region IList<RelayAction> Members

            public int IndexOf(RelayAction Item)
            {
                return collection.IndexOf(Item);
            }

            public void Insert(int Index, RelayAction Item)
            {
                collection.Insert(Index, Item);
            }

            public void RemoveAt(int Index)
            {
                collection.RemoveAt(Index);
            }

            public RelayAction this[int Index]
            {
                get
                {
                    return collection[Index];
                }
                set
                {
                    collection[Index] = value;
                }
            }

            #endregion

            #region ICollection<RelayAction> Members

            public void Add(RelayAction Item)
            {
                collection.Add(Item);
            }

            public void Clear()
            {
                collection.Clear();
            }

            public bool Contains(RelayAction Item)
            {
                return collection.Contains(Item);
            }

            public void CopyTo(RelayAction[] Array, int ArrayIndex)
            {
                collection.CopyTo(Array, ArrayIndex);
            }

            public int Count
            {
                get { return collection.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public bool Remove(RelayAction Item)
            {
                return collection.Remove(Item);
            }

            #endregion

            #region IEnumerable<RelayAction> Members

            public IEnumerator<RelayAction> GetEnumerator()
            {
                return collection.GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return collection.GetEnumerator();
            }

            #endregion
        }

        #region Command Classes


        /// <summary>
        /// The time and per-channel actions shared by holiday and common commands. Both properties
        /// raise Changed on a change, which the owning command collection forwards.
        /// </summary>
        public abstract class Command : IComparable<Command>
        {
            private TimeSpan time;
            private ChannelStateCollection states;

            public Command()
            {
                // A new command is at 00:00 with no channel entries. Read indexes two entries, so
                // callers must add them or use a constructor that takes a channel count.
                time = new TimeSpan();
                states = new ChannelStateCollection();
            }

            public Command(TimeSpan time, ChannelStateCollection states)
            {
                this.time = time;
                // Keeps the given collection object itself, not a copy.
                this.states = states;
            }

            public TimeSpan Time
            {
                get { return time; }
                set
                {
                    // TimeSpan compares by value, so setting the same time raises nothing.
                    if (time != value)
                    {
                        time = value;

                        OnChanged(EventArgs.Empty);
                    }
                }
            }
            public ChannelStateCollection States
            {
                get { return states; }
                set
                {
                    // Compares references. Assigning a different collection with the same actions
                    // still raises Changed, while editing the current collection raises nothing.
                    if (states != value)
                    {
                        states = value;

                        OnChanged(EventArgs.Empty);
                    }
                }
            }

            #region IComparable<Command> Members

            public int CompareTo(Command other)
            {
                // Orders by time of day only.
                return time.CompareTo(other.time);   
            }

            #endregion

            #region Changed

            private event EventHandler changed;
            public event EventHandler Changed
            {
                add
                {
                    changed += value;
                }

                remove
                {
                    changed -= value;
                }
            }

            /// <summary>
            /// Raised only while allowNotify is true, and this class never clears it.
            /// </summary>
            protected void OnChanged(EventArgs e)
            {
                if ((changed != null) && (allowNotify))
                    changed(this, e);
            }

            private bool allowNotify = true;
            #endregion
        }

        /// <summary>
        /// A two-byte command that applies on holidays regardless of weekday.
        /// HolidayCommandCollection is a back reference that the collection sets on insert and
        /// clears on removal.
        /// </summary>
        public class HolidayCommand : Command, IComparable<HolidayCommand>, ICloneable
        {
            #region HolidayCommandComparer

            /// <summary>
            /// A non-generic comparer used for ArrayList sorting. Each argument must be a
            /// HolidayCommand, or the cast throws InvalidCastException.
            /// </summary>
            public class HolidayCommandComparer : System.Collections.IComparer
            {
                public static readonly HolidayCommandComparer Comparer = new HolidayCommandComparer();

                #region IComparer Members

                public int Compare(object x, object y)
                {
                    HolidayCommand a = (HolidayCommand)x;
                    HolidayCommand b = (HolidayCommand)y;

                    return a.CompareTo(b);
                }

                #endregion
            }

            #endregion

            private HolidayCommandCollection holidayCommandCollection;
            public HolidayCommandCollection HolidayCommandCollection
            {
                get { return holidayCommandCollection; }
                set { holidayCommandCollection = value; }
            }

            public HolidayCommand()
            {
            }

            /// <summary>
            /// Copies the time and deep-copies the actions into a new collection. The back
            /// reference and the Changed subscribers are not copied.
            /// </summary>
            public HolidayCommand(HolidayCommand holidayCommand)
            {
                Time = holidayCommand.Time;

                States = new ChannelStateCollection();
                foreach (RelayAction action in holidayCommand.States)
                {
                    States.Add(action);
                }
            }

            /// <summary>
            /// Fills one NoAction per channel. A count of zero or less throws ArgumentException.
            /// </summary>
            public HolidayCommand(int Channels)
            {
                Time = new TimeSpan();

                States = new ChannelStateCollection();

                if (Channels > 0)
                {
                    for(int i = 0; i < Channels; i++)
                    {
                        States.Add(RelayAction.NoAction);
                    }
                }
                else
                {
                    throw new ArgumentException("Number of chnnels must be equal or greater 1");
                }
            }

            public HolidayCommand(TimeSpan time, ChannelStateCollection states)
                : base(time, states)
            {
            }

            #region IComparable<HolidayCommand> Members

            /// <summary>
            /// Uses the same ordering as the base CompareTo, by time only.
            /// </summary>
            public int CompareTo(HolidayCommand other)
            {
                return Time.CompareTo(other.Time);
            }

            #endregion

            /// <summary>
            /// Encodes the command as two bytes. For example, 07:30 with channel 1 On and channel 2
            /// Off gives 0x47 | 0x80 = 0xC7, then 30 | 0x40 = 0x5E. Fewer than two entries in
            /// States makes the indexing throw ArgumentOutOfRangeException. Only the hour and
            /// minute components of Time are kept.
            /// </summary>
            public byte[] Read()
            {
                byte[] command = new byte[2];

                // hour
                command[0] = (byte)Time.Hours;
                command[0] |= (States[0] != RelayAction.NoAction) ? (byte)WELTERIXTariff.InstructionForChannel1 : (byte)0;
                command[0] |= (States[1] != RelayAction.NoAction) ? (byte)WELTERIXTariff.InstructionForChannel2 : (byte)0;

                // minute
                command[1] = (byte)Time.Minutes;
                command[1] |= (States[0] == RelayAction.On) ? (byte)WELTERIXTariff.SwitchOnChannel1 : (byte)0;
                command[1] |= (States[1] == RelayAction.On) ? (byte)WELTERIXTariff.SwitchOnChannel2 : (byte)0;

                return command;
            }

            #region ICloneable Members

            /// <summary>
            /// Returns a deep copy through the copy constructor.
            /// </summary>
            public object Clone()
            {
                return new HolidayCommand(this);
            }

            #endregion
        }

        /// <summary>
        /// A three-byte command with a weekday mask, applying on the selected days inside its set's
        /// date range. Like HolidayCommand, it keeps a back reference to its command collection.
        /// </summary>
        public class CommonCommand : Command, IComparable<CommonCommand>, ICloneable
        {
            #region CommonCommandComparer

            public class CommonCommandComparer : System.Collections.IComparer
            {
                public static readonly CommonCommandComparer Comparer = new CommonCommandComparer();

                #region IComparer Members

                public int Compare(object x, object y)
                {
                    CommonCommand a = (CommonCommand)x;
                    CommonCommand b = (CommonCommand)y;

                    return a.CompareTo(b);
                }

                #endregion
            }

            #endregion

            private CommonCommandCollection commonCommandCollection;

            private SelectedDays days;

            public CommonCommand()
            {
                days = 0;
            }

            /// <summary>
            /// Copies the time and weekday mask, and copies the channel actions into a new
            /// collection. The back reference and subscribers are not copied.
            /// </summary>
            public CommonCommand(CommonCommand Command)
            {
                Time = Command.Time;

                days = Command.days;

                States = new ChannelStateCollection();
                foreach (RelayAction action in Command.States)
                {
                    States.Add(action);
                }
            }

            /// <summary>
            /// Fills one NoAction per channel with no days selected. A count of zero or less throws
            /// ArgumentException.
            /// </summary>
            public CommonCommand(int Channels)
            {
                Time = new TimeSpan();

                days = 0;

                States = new ChannelStateCollection();

                if (Channels > 0)
                {
                    for (int i = 0; i < Channels; i++)
                    {
                        States.Add(RelayAction.NoAction);
                    }
                }
                else
                {
                    throw new ArgumentException("Number of chnnels must be equal or greater 1");
                }
            }

            /// <summary>
            /// Keeps the given states collection itself rather than copying it.
            /// </summary>
            public CommonCommand(TimeSpan time, SelectedDays days, ChannelStateCollection states)
            {
                Time = time;

                this.days = days;

                States = states;
            }

            public CommonCommandCollection CommonCommandCollection
            {
                get { return commonCommandCollection; }
                set { commonCommandCollection = value; }
            }

            /// <summary>
            /// Raises Changed only when the mask actually changes.
            /// </summary>
            public SelectedDays Days
            {
                get { return days; }
                set
                {
                    if (days != value)
                    {
                        days = value;

                        OnChanged(EventArgs.Empty);
                    }
                }
            }

            #region IComparable<CommonCommand> Members

            /// <summary>
            /// Orders by time, and for equal times puts the larger day mask first, because this
            /// returns 1 when its own mask is the smaller. For example, at 08:00 a mask of 0x1F
            /// sorts before 0x03. Equal time and mask give 0.
            /// </summary>
            public int CompareTo(CommonCommand other)
            {
                int result = Time.CompareTo(other.Time);

                if (result == 0)
                {
                    if (days != other.days)
                    {
                        result = (byte)days < (byte)other.days ? 1 : -1;
                    }
                }

                return result;
            }

            #endregion

            /// <summary>
            /// Writes the same first two bytes as HolidayCommand.Read, plus the weekday mask as the
            /// third byte.
            /// </summary>
            public byte[] Read()
            {
                byte[] command = new byte[3];

                // hour
                command[0] = (byte)Time.Hours;
                command[0] |= (States[0] != RelayAction.NoAction) ? (byte)WELTERIXTariff.InstructionForChannel1 : (byte)0;
                command[0] |= (States[1] != RelayAction.NoAction) ? (byte)WELTERIXTariff.InstructionForChannel2 : (byte)0;

                // minute
                command[1] = (byte)Time.Minutes;
                command[1] |= (States[0] == RelayAction.On) ? (byte)WELTERIXTariff.SwitchOnChannel1 : (byte)0;
                command[1] |= (States[1] == RelayAction.On) ? (byte)WELTERIXTariff.SwitchOnChannel2 : (byte)0;

                // days of week
                command[2] = (byte)days;

                return command;
            }

            /// <summary>
            /// Tests the flag for the given weekday. A DayOfWeek value outside the seven named days
            /// falls to the default and returns false.
            /// </summary>
            public bool IsSlectedDay(DayOfWeek dayOfWeek)
            {
                switch (dayOfWeek)
                {
                    case DayOfWeek.Monday:
                        return ((days & SelectedDays.Monday) != 0);

                    case DayOfWeek.Tuesday:
                        return ((days & SelectedDays.Tuesday) != 0);

                    case DayOfWeek.Wednesday:
                        return ((days & SelectedDays.Wednesday) != 0);

                    case DayOfWeek.Thursday:
                        return ((days & SelectedDays.Thursday) != 0);

                    case DayOfWeek.Friday:
                        return ((days & SelectedDays.Friday) != 0);

                    case DayOfWeek.Saturday:
                        return ((days & SelectedDays.Saturday) != 0);

                    case DayOfWeek.Sunday:
                        return ((days & SelectedDays.Sunday) != 0);

                    default:
                        return false;
                }
            }

            #region ICloneable Members

            public object Clone()
            {
                return new CommonCommand(this);
            }

            #endregion
        }

        #endregion

        #region HolidayCommandCollection

        /// <summary>
        /// Holds HolidayCommand items. CollectionBase calls the overrides below around every
        /// insert, set, remove and clear. They keep each item's back reference and Changed
        /// subscription in step with membership, and raise this collection's Changed.
        /// </summary>
        public class HolidayCommandCollection :
            System.Collections.CollectionBase,
            WELTERIX.Interfaces.ISupportValueModyfication
            {
            public HolidayCommandCollection()
            {
            }

            public HolidayCommandCollection(int capacity)
                : base(capacity)
            {
            }

            /// <summary>
            /// Fills the new collection with clones, so the copy shares no command objects with the
            /// source.
            /// </summary>
            public HolidayCommandCollection(HolidayCommandCollection holidayCommandCollection)
            {
                foreach (HolidayCommand command in holidayCommandCollection.List)
                {
                    List.Add(command.Clone());
                }
            }

            /// <summary>
            /// Assigning through the indexer goes through List, so OnSet and OnSetComplete rewire
            /// the entry and raise Changed.
            /// </summary>
            public HolidayCommand this[int Index]
            {
                get
                {
                    return (HolidayCommand)List[Index];
                }
                set
                {
                    List[Index] = value;
                }
            }

            #region Changed

            private event EventHandler changed;
            public event EventHandler Changed
            {
                add
                {
                    changed += value;
                }

                remove
                {
                    changed -= value;
                }
            }

            /// <summary>
            /// Suppressed while allowNotify is false, that is, between BeginModyfication and
            /// EndModyfication.
            /// </summary>
            protected void OnChanged(EventArgs e)
            {
                if ((changed != null) && (allowNotify))
                    changed(this, e);
            }

            private bool allowNotify = true;
            #endregion

            #region CollectionBase

            /// <summary>
            /// Runs before the item enters the list. The back reference and subscription let edits
            /// to the item reach this collection's Changed.
            /// </summary>
            protected override void OnInsert(int Index, object Value)
            {
                base.OnInsert(Index, Value);

                ((HolidayCommand)Value).HolidayCommandCollection = this;
                ((HolidayCommand)Value).Changed += new EventHandler(Item_HolidayCommandChanged);
            }

            /// <summary>
            /// Raised after the item is in the list, so listeners see the new count.
            /// </summary>
            protected override void OnInsertComplete(int Index, object Value)
            {
                base.OnInsertComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            /// <summary>
            /// The handler is removed with a fresh delegate. This works because delegates for the
            /// same method on the same target compare equal.
            /// </summary>
            protected override void OnRemove(int Index, object Value)
            {
                base.OnRemove(Index, Value);

                ((HolidayCommand)Value).HolidayCommandCollection = null;
                ((HolidayCommand)Value).Changed -= new EventHandler(Item_HolidayCommandChanged);
            }

            protected override void OnRemoveComplete(int Index, object Value)
            {
                base.OnRemoveComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            /// <summary>
            /// Replacing an entry detaches the old command before attaching the new one.
            /// </summary>
            protected override void OnSet(int Index, object OldValue, object NewValue)
            {
                base.OnSet(Index, OldValue, NewValue);

                ((HolidayCommand)OldValue).Changed -= new EventHandler(Item_HolidayCommandChanged);
                ((HolidayCommand)OldValue).HolidayCommandCollection = null;

                ((HolidayCommand)NewValue).Changed += new EventHandler(Item_HolidayCommandChanged);
                ((HolidayCommand)NewValue).HolidayCommandCollection = this;
            }

            protected override void OnSetComplete(int Index, object OldValue, object NewValue)
            {
                base.OnSetComplete(Index, OldValue, NewValue);

                OnChanged(EventArgs.Empty);
            }

            /// <summary>
            /// CollectionBase.Clear does not call OnRemove for each item, so every command is
            /// detached here while the list still holds them.
            /// </summary>
            protected override void OnClear()
            {
                base.OnClear();

                foreach (HolidayCommand holidayCommand in List)
                {
                    holidayCommand.HolidayCommandCollection = null;
                    holidayCommand.Changed -= new EventHandler(Item_HolidayCommandChanged);
                }
            }

            protected override void OnClearComplete()
            {
                base.OnClearComplete();

                OnChanged(EventArgs.Empty);
            }
            #endregion

            /// <summary>
            /// Sorting the inner list bypasses the insert and set hooks, so memberships and
            /// subscriptions are untouched. One Changed is raised afterwards.
            /// </summary>
            public void Sort()
            {
                InnerList.Sort(HolidayCommand.HolidayCommandComparer.Comparer);

                OnChanged(EventArgs.Empty);
            }

            #region Hide construct methods

            public int IndexOf(HolidayCommand Item)
            {
                return List.IndexOf(Item);
            }

            public void Insert(int Index, HolidayCommand Item)
            {
                List.Insert(Index, Item);
            }

            public void Add(HolidayCommand Item)
            {
                List.Add(Item);
            }

            public bool Contains(HolidayCommand Item)
            {
                return List.Contains(Item);
            }

            public void Remove(HolidayCommand Item)
            {
                List.Remove(Item);
            }

            #endregion

            private void Item_HolidayCommandChanged(object sender, EventArgs e)
            {
                OnChanged(e);
            }

            #region ISupportValueModyfication Members

            /// <summary>
            /// The flag is a plain bool, not a counter, so after nested Begin calls the first End
            /// turns notification back on.
            /// </summary>
            void ISupportValueModyfication.BeginModyfication()
            {
                allowNotify = false;
            }

            /// <summary>
            /// When NotifyAboutModyfication is true, one Changed stands in for all the suppressed
            /// edits.
            /// </summary>
            void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
            {
                allowNotify = true;

                if (NotifyAboutModyfication)
                {
                    OnChanged(EventArgs.Empty);
                }
            }

            #endregion

            #region ICloneable Members

            public object Clone()
            {
                return new HolidayCommandCollection(this);
            }

            #endregion

            /// <summary>
            /// Writes two bytes per command in list order, or returns null when the collection is
            /// empty. For example, 3 commands give 6 bytes.
            /// </summary>
            public byte[] Read()
            {
                byte[] holidayCommandsMemoryImage = null;


                if (List.Count > 0)
                {
                    holidayCommandsMemoryImage = new byte[2 * List.Count];


                    for (int i = 0; i < List.Count; i++)
                    {
                        byte[] memoryImage = ((HolidayCommand)List[i]).Read();

                        holidayCommandsMemoryImage[2 * i] = memoryImage[0];
                        holidayCommandsMemoryImage[2 * i + 1] = memoryImage[1];
                    }
                }

                return holidayCommandsMemoryImage;
            }
        }

        #endregion

        #region CommonCommandCollection

        /// <summary>
        /// Does the same membership bookkeeping as HolidayCommandCollection, for CommonCommand
        /// items.
        /// </summary>
        public class CommonCommandCollection :
            System.Collections.CollectionBase,
            WELTERIX.Interfaces.ISupportValueModyfication
        {
            public CommonCommandCollection()
            {
            }

            public CommonCommandCollection(int capacity)
                : base(capacity)
            {
            }

            public CommonCommandCollection(CommonCommandCollection commonCommandCollection)
            {
                foreach (CommonCommand command in commonCommandCollection.List)
                {
                    List.Add(command.Clone());
                }
            }

            public CommonCommand this[int Index]
            {
                get
                {
                    return (CommonCommand)List[Index];
                }
                set
                {
                    List[Index] = value;
                }
            }

            #region Changed

            private event EventHandler changed;
            public event EventHandler Changed
            {
                add
                {
                    changed += value;
                }

                remove
                {
                    changed -= value;
                }
            }

            protected void OnChanged(EventArgs e)
            {
                if ((changed != null) && (allowNotify))
                    changed(this, e);
            }

            private bool allowNotify = true;
            #endregion

            #region CollectionBase

            protected override void OnInsert(int Index, object Value)
            {
                base.OnInsert(Index, Value);

                ((CommonCommand)Value).CommonCommandCollection = this;
                ((CommonCommand)Value).Changed += new EventHandler(Item_CommonCommandChanged);
            }

            protected override void OnInsertComplete(int Index, object Value)
            {
                base.OnInsertComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnRemove(int Index, object Value)
            {
                base.OnRemove(Index, Value);

                ((CommonCommand)Value).CommonCommandCollection = null;
                ((CommonCommand)Value).Changed -= new EventHandler(Item_CommonCommandChanged);
            }

            protected override void OnRemoveComplete(int Index, object Value)
            {
                base.OnRemoveComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnSet(int Index, object OldValue, object NewValue)
            {
                base.OnSet(Index, OldValue, NewValue);

                ((CommonCommand)OldValue).Changed -= new EventHandler(Item_CommonCommandChanged);
                ((CommonCommand)OldValue).CommonCommandCollection = null;

                ((CommonCommand)NewValue).Changed += new EventHandler(Item_CommonCommandChanged);
                ((CommonCommand)NewValue).CommonCommandCollection = this;
            }

            protected override void OnSetComplete(int Index, object OldValue, object NewValue)
            {
                base.OnSetComplete(Index, OldValue, NewValue);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnClear()
            {
                base.OnClear();

                foreach (CommonCommand commonCommand in List)
                {
                    commonCommand.CommonCommandCollection = null;
                    commonCommand.Changed -= new EventHandler(Item_CommonCommandChanged);
                }
            }

            protected override void OnClearComplete()
            {
                base.OnClearComplete();

                OnChanged(EventArgs.Empty);
            }
            #endregion

            public void Sort()
            {
                InnerList.Sort(CommonCommand.CommonCommandComparer.Comparer);

                OnChanged(EventArgs.Empty);
            }

            #region Hide construct methods

            public int IndexOf(CommonCommand Item)
            {
                return List.IndexOf(Item);
            }

            public void Insert(int Index, CommonCommand Item)
            {
                List.Insert(Index, Item);
            }

            public void Add(CommonCommand Item)
            {
                List.Add(Item);
            }

            /// <summary>
            /// Adds the items with notification suspended and raises one Changed at the end. Each
            /// item is still wired up by OnInsert. If an Add throws, EndModyfication is not reached
            /// and the collection stays silent.
            /// </summary>
            public void Add(System.Collections.Generic.ICollection<CommonCommand> items)
            {
                ((ISupportValueModyfication)this).BeginModyfication();

                foreach(CommonCommand item in items)
                {
                    List.Add(item);
                }

                ((ISupportValueModyfication)this).EndModyfication(true);
            }

            public bool Contains(CommonCommand Item)
            {
                return List.Contains(Item);
            }

            public void Remove(CommonCommand Item)
            {
                List.Remove(Item);
            }

            #endregion

            private void Item_CommonCommandChanged(object sender, EventArgs e)
            {
                OnChanged(e);
            }

            #region ISupportValueModyfication Members

            void ISupportValueModyfication.BeginModyfication()
            {
                allowNotify = false;
            }

            void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
            {
                allowNotify = true;

                if (NotifyAboutModyfication)
                {
                    OnChanged(EventArgs.Empty);
                }
            }

            #endregion

            #region ICloneable Members

            public object Clone()
            {
                return new CommonCommandCollection(this);
            }

            #endregion

            /// <summary>
            /// Writes three bytes per command in list order, or returns null when the collection is
            /// empty.
            /// </summary>
            public byte[] Read()
            {
                byte[] commonCommandsMemoryImage = null;


                if (List.Count > 0)
                {
                    commonCommandsMemoryImage = new byte[3 * List.Count];

                    for (int i = 0; i < List.Count; i++)
                    {
                        byte[] memoryImage = ((CommonCommand)List[i]).Read();

                        commonCommandsMemoryImage[3 * i] = memoryImage[0];
                        commonCommandsMemoryImage[3 * i + 1] = memoryImage[1];
                        commonCommandsMemoryImage[3 * i + 2] = memoryImage[2];
                    }
                }

                return commonCommandsMemoryImage;
            }
        }

        #endregion

        #region Command Sets

        /// <summary>
        /// The base for command sets. It provides a Changed event that can be suspended through
        /// ISupportValueModyfication, and a Sort that each set applies to its commands.
        /// </summary>
        public abstract class CommandSet : ISupportValueModyfication
        {
            #region Changed

            private event EventHandler changed;
            public event EventHandler Changed
            {
                add
                {
                    changed += value;
                }

                remove
                {
                    changed -= value;
                }
            }

            protected void OnChanged(EventArgs e)
            {
                if ((changed != null) && (allowNotify))
                    changed(this, e);
            }

            private bool allowNotify = true;
            #endregion

            public abstract void Sort();

            #region ISupportValueModyfication Members

            void ISupportValueModyfication.BeginModyfication()
            {
                allowNotify = false;
            }

            void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
            {
                allowNotify = true;

                if (NotifyAboutModyfication)
                {
                    OnChanged(EventArgs.Empty);
                }
            }
            #endregion
        }

        /// <summary>
        /// A date range plus the common commands that apply inside it. Changes to either are
        /// forwarded as this set's Changed, and the set keeps a back reference to the set
        /// collection that holds it.
        /// </summary>
        public class CommonCommandSet : CommandSet, IComparable<CommonCommandSet>, IComparer<CommonCommand>, ICloneable
        {
            #region CommonCommandSetComparer

            /// <summary>
            /// Orders sets by their Duration, flipping the sign unless the first set's owning
            /// collection sorts ascending. Both arguments must be CommonCommandSet items with that
            /// back reference set; CommonCommandSetCollection.OnInsert sets it for its members.
            /// </summary>
            public class CommonCommandSetComparer : System.Collections.IComparer
            {
                public static readonly CommonCommandSetComparer Comparer = new CommonCommandSetComparer();

                #region IComparer Members

                public int Compare(object x, object y)
                {
                    CommonCommandSet commandSet1 = x as CommonCommandSet;
                    CommonCommandSet commandSet2 = y as CommonCommandSet;

                    int result = commandSet1.duration.CompareTo(commandSet2.duration);

                    // Reverses the order for any SortOrderType other than Asceding.
                    result = commandSet1.commonCommandSetCollection.Sorting == SortOrderType.Asceding ? result : -result;

                    return result;
                }

                #endregion
            }

            #endregion

            private Duration duration;

            public Duration Duration
            {
                get { return duration; }
                // Rejects null. For any object other than the current one, compared by reference
                // even if its dates are equal, it moves the Changed subscription and raises
                // Changed.
                set
                {
                    if (value != null)
                    {
                        if (duration != value)
                        {
                            // remove events handler
                            duration.Changed -= duration_Changed;

                            duration = value;

                            // add events handler
                            duration.Changed += duration_Changed;

                            OnChanged(EventArgs.Empty);
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException("Duration");
                    }
                }
            }

            private CommonCommandCollection commonCommandCollection;

            public CommonCommandCollection CommonCommandCollection
            {
                get { return commonCommandCollection; }
                // Follows the same rules for the command collection: null throws, and a new object
                // is rewired and raises Changed.
                set
                {
                    if (value != null)
                    {
                        if (commonCommandCollection != value)
                        {
                            // remove events handler
                            commonCommandCollection.Changed -= commonCommandCollection_Changed;

                            commonCommandCollection = value;

                            // add events handler
                            commonCommandCollection.Changed += commonCommandCollection_Changed;

                            OnChanged(EventArgs.Empty);
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException("CommonCommandCollection");
                    }
                }
            }


            /// <summary>
            /// Set by CommonCommandSetCollection on insert and cleared on removal. The set comparer
            /// reads Sorting through it.
            /// </summary>
            private CommonCommandSetCollection commonCommandSetCollection;

            public CommonCommandSetCollection CommonCommandSetCollection
            {
                get { return commonCommandSetCollection; }
                set { commonCommandSetCollection = value; }
            }

            public CommonCommandSet()
            {
                duration = new Duration();
                duration.Changed += new EventHandler(duration_Changed);

                commonCommandCollection = new CommonCommandCollection();
                commonCommandCollection.Changed += new EventHandler(commonCommandCollection_Changed);
            }

            /// <summary>
            /// Uses the given Duration object itself, so later edits to it raise this set's
            /// Changed.
            /// </summary>
            public CommonCommandSet(Duration duration)
            {
                this.duration = duration;
                this.duration.Changed += new EventHandler(duration_Changed);

                commonCommandCollection = new CommonCommandCollection();
                commonCommandCollection.Changed += new EventHandler(commonCommandCollection_Changed);
            }

            public CommonCommandSet(Duration duration, CommonCommandCollection commands)
            {
                this.duration = duration;
                this.duration.Changed += new EventHandler(duration_Changed);

                commonCommandCollection = commands;
                commonCommandCollection.Changed += new EventHandler(commonCommandCollection_Changed);
            }

            /// <summary>
            /// Makes a deep copy: the Duration and every command are cloned, so the copy shares
            /// nothing with the source and has its own subscriptions.
            /// </summary>
            public CommonCommandSet(CommonCommandSet commonCommnadSet)
            {
                duration = (Duration)commonCommnadSet.Duration.Clone();
                duration.Changed += new EventHandler(duration_Changed);

                commonCommandCollection = (CommonCommandCollection)commonCommnadSet.commonCommandCollection.Clone();
                commonCommandCollection.Changed += new EventHandler(commonCommandCollection_Changed);
            }

            #region IComparable<CommonCommandSet> Members

            public int CompareTo(CommonCommandSet other)
            {
                return duration.CompareTo(other.duration);
            }

            #endregion

            /// <summary>
            /// Forwards with EventArgs.Empty, so listeners cannot tell whether the range or the
            /// commands changed.
            /// </summary>
            private void duration_Changed(object sender, EventArgs e)
            {
                OnChanged(EventArgs.Empty);
            }

            private void commonCommandCollection_Changed(object sender, EventArgs e)
            {
                OnChanged(EventArgs.Empty);
            }

            /// <summary>
            /// Sorts by time and weekday mask through CommonCommandCollection.Sort, raising one
            /// Changed that this set forwards.
            /// </summary>
            public override void Sort()
            {
                commonCommandCollection.Sort();
            }

            /// <summary>
            /// Returns four date bytes followed by the commands' bytes, or null when the set has no
            /// commands. An empty set therefore takes no space in the image.
            /// </summary>
            public byte[] Read()
            {
                byte[] durationMemoryImage = duration.Read();
                byte[] commonCommandsMemoryImage = commonCommandCollection.Read();

                byte[] commonCommandSetMemoryImage = null;

                if (commonCommandsMemoryImage != null && durationMemoryImage != null)
                {
                    commonCommandSetMemoryImage = new byte[durationMemoryImage.Length + commonCommandsMemoryImage.Length];

                    Array.Copy(durationMemoryImage, 0, commonCommandSetMemoryImage, 0, durationMemoryImage.Length);

                    Array.Copy(commonCommandsMemoryImage, 0, commonCommandSetMemoryImage, durationMemoryImage.Length, commonCommandsMemoryImage.Length);
                }

                return commonCommandSetMemoryImage;
            }

            #region IComparer<CommonCommand> Members

            /// <summary>
            /// Compares times only, ignoring the weekday mask that CommonCommand.CompareTo also
            /// uses.
            /// </summary>
            public int Compare(CommonCommand x, CommonCommand y)
            {
                return x.Time.CompareTo(y.Time);
            }

            #endregion

            #region ICloneable Members

			public object Clone()
			{
				return new CommonCommandSet(this);
			}

            #endregion
        }

        /// <summary>
        /// A collection of holiday commands with change forwarding. Unlike a common set, it has no
        /// date range.
        /// </summary>
        public class HolidayCommandSet : CommandSet, IComparer<HolidayCommand>, ICloneable
        {
            private HolidayCommandCollection holidayCommandCollection;

            public HolidayCommandCollection HolidayCommandCollection
            {
                get { return holidayCommandCollection; }
                // Null throws, and a different collection object is rewired and raises Changed.
                set
                {
                    if (value != null)
                    {
                        if (holidayCommandCollection != value)
                        {
                            holidayCommandCollection.Changed -= holidayCommandCollection_Changed;
                            holidayCommandCollection = value;
                            holidayCommandCollection.Changed += holidayCommandCollection_Changed;

                            OnChanged(EventArgs.Empty);
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException("HolidayCommandCollection");
                    }
                }
            }


            private HolidayCommandSetCollection holidayCommandSetCollection;

            public HolidayCommandSetCollection HolidayCommandSetCollection
            {
                get { return holidayCommandSetCollection; }
                set { holidayCommandSetCollection = value; }
            }

            public HolidayCommandSet()
            {
                holidayCommandCollection = new HolidayCommandCollection();
                holidayCommandCollection.Changed += new EventHandler(holidayCommandCollection_Changed);
            }

            /// <summary>
            /// Uses the given collection itself rather than a copy.
            /// </summary>
            public HolidayCommandSet(HolidayCommandCollection Commands)
            {
                holidayCommandCollection = Commands;
                holidayCommandCollection.Changed += new EventHandler(holidayCommandCollection_Changed);
            }

            public HolidayCommandSet(HolidayCommandSet holidayCommnadSet)
            {
                holidayCommandCollection = (HolidayCommandCollection)holidayCommnadSet.holidayCommandCollection.Clone();
                holidayCommandCollection.Changed += new EventHandler(holidayCommandCollection_Changed);
            }

            private void holidayCommandCollection_Changed(object sender, EventArgs e)
            {
                OnChanged(EventArgs.Empty);
            }

            public override void Sort()
            {
                holidayCommandCollection.Sort();
            }

            /// <summary>
            /// Returns the commands' bytes unchanged, or null when the set is empty.
            /// </summary>
            public byte[] Read()
            {
                return holidayCommandCollection.Read();
            }

            #region IComparer<HolidayCommand> Members

            public int Compare(HolidayCommand x, HolidayCommand y)
            {
                return x.Time.CompareTo(y.Time);
            }

            #endregion

			#region ICloneable Members

			public object Clone()
			{
				return new HolidayCommandSet(this);
			}

			#endregion
		}

        /// <summary>
        /// Holds the common sets in the order they are stored and written. Sorting chooses the
        /// direction that Sort applies.
        /// </summary>
        public class CommonCommandSetCollection :
            System.Collections.CollectionBase,
            WELTERIX.Interfaces.ISupportValueModyfication
        {
            private SortOrderType sorting;

            public SortOrderType Sorting
            {
                get { return sorting; }
                set { sorting = value; }
            }

            public CommonCommandSetCollection()
            {
            }

            public CommonCommandSetCollection(int capacity)
                : base(capacity)
            {
            }

            /// <summary>
            /// Clones each set deeply. Sorting is not copied and starts at its default value.
            /// </summary>
            public CommonCommandSetCollection(CommonCommandSetCollection commonCommandSetCollection)
            {
                foreach (CommonCommandSet command in commonCommandSetCollection.List)
                {
                    List.Add(command.Clone());
                }
            }

            public CommonCommandSet this[int Index]
            {
                get
                {
                    return (CommonCommandSet)List[Index];
                }
                set
                {
                    List[Index] = value;
                }
            }

            #region Changed

            private event EventHandler changed;
            public event EventHandler Changed
            {
                add
                {
                    changed += value;
                }

                remove
                {
                    changed -= value;
                }
            }

            protected void OnChanged(EventArgs e)
            {
                if ((changed != null) && (allowNotify))
                    changed(this, e);
            }

            private bool allowNotify = true;
            #endregion

            #region CollectionBase

            protected override void OnInsert(int Index, object Value)
            {
                base.OnInsert(Index, Value);

                ((CommonCommandSet)Value).CommonCommandSetCollection = this;
                ((CommonCommandSet)Value).Changed += new EventHandler(Item_CommonCommandSetChanged);
            }

            protected override void OnInsertComplete(int Index, object Value)
            {
                base.OnInsertComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnRemove(int Index, object Value)
            {
                base.OnRemove(Index, Value);

                ((CommonCommandSet)Value).CommonCommandSetCollection = null;
                ((CommonCommandSet)Value).Changed -= new EventHandler(Item_CommonCommandSetChanged);
            }

            protected override void OnRemoveComplete(int Index, object Value)
            {
                base.OnRemoveComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnSet(int Index, object OldValue, object NewValue)
            {
                base.OnSet(Index, OldValue, NewValue);

                ((CommonCommandSet)OldValue).Changed -= new EventHandler(Item_CommonCommandSetChanged);
                ((CommonCommandSet)OldValue).CommonCommandSetCollection = null;

                ((CommonCommandSet)NewValue).Changed += new EventHandler(Item_CommonCommandSetChanged);
                ((CommonCommandSet)NewValue).CommonCommandSetCollection = this;
            }

            protected override void OnSetComplete(int Index, object OldValue, object NewValue)
            {
                base.OnSetComplete(Index, OldValue, NewValue);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnClear()
            {
                base.OnClear();

                foreach (CommonCommandSet commonCommandSet in List)
                {
                    commonCommandSet.CommonCommandSetCollection = null;
                    commonCommandSet.Changed -= new EventHandler(Item_CommonCommandSetChanged);
                }
            }

            protected override void OnClearComplete()
            {
                base.OnClearComplete();

                OnChanged(EventArgs.Empty);
            }
            #endregion

            public void Sort()
            {
                // Sorting through InnerList bypasses the hooks, and one Changed follows.
                InnerList.Sort(CommonCommandSet.CommonCommandSetComparer.Comparer);

                OnChanged(EventArgs.Empty);
            }

            #region Hide construct methods

            public int IndexOf(CommonCommandSet Item)
            {
                return List.IndexOf(Item);
            }

            public void Insert(int Index, CommonCommandSet Item)
            {
                List.Insert(Index, Item);
            }

            public void Add(CommonCommandSet Item)
            {
                List.Add(Item);
            }

            public bool Contains(CommonCommandSet Item)
            {
                return List.Contains(Item);
            }

            public void Remove(CommonCommandSet Item)
            {
                List.Remove(Item);
            }

            #endregion

            private void Item_CommonCommandSetChanged(object sender, EventArgs e)
            {
                OnChanged(e);
            }

            #region ISupportValueModyfication Members

            void ISupportValueModyfication.BeginModyfication()
            {
                allowNotify = false;
            }

            void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
            {
                allowNotify = true;

                if (NotifyAboutModyfication)
                {
                    OnChanged(EventArgs.Empty);
                }
            }
            #endregion

            #region ICloneable Members

            public object Clone()
            {
                return new CommonCommandSetCollection(this);
            }

            #endregion

            /// <summary>
            /// Works in two passes: first it reads every set's image and sums the lengths, then it
            /// copies the non-null images back to back. For example, sets with 2 and 3 commands
            /// give 4 + 6 and 4 + 9 bytes, 23 in all. If every set is empty, the result is null.
            /// </summary>
            public byte[] Read()
            {
                byte[] commonCommandSetMemoryImage = null;

                if (List.Count > 0)
                {
                    byte[][] TemporalImage = new byte[List.Count][];

                    int commonCommandSetMemoryImageLength = 0;

                    // считывание общей памяти наборов общих команд и определение её длины
                    for (int i = 0; i < List.Count; i++)
                    {
                        TemporalImage[i] = ((CommonCommandSet)List[i]).Read();

                        if (TemporalImage[i] != null)
                            commonCommandSetMemoryImageLength += TemporalImage[i].Length;
                    }

                    if (commonCommandSetMemoryImageLength > 0)
                    {
                        commonCommandSetMemoryImage = new byte[commonCommandSetMemoryImageLength];

                        commonCommandSetMemoryImageLength = 0;

                        // сборка общей памяти наборов общих команд
                        for (int i = 0; i < List.Count; i++)
                        {
                            if (TemporalImage[i] != null)
                            {
                                Array.Copy(TemporalImage[i], 0, commonCommandSetMemoryImage, commonCommandSetMemoryImageLength, TemporalImage[i].Length);
                                commonCommandSetMemoryImageLength += TemporalImage[i].Length;
                            }
                        }
                    }
                }

                return commonCommandSetMemoryImage;
            }

            /// <summary>
            /// Collects one channel's steps for one date from every set whose range holds the date
            /// and every command whose mask holds its weekday. It then prunes them in three passes
            /// and returns them in Step.Compare order. Steps dropped by the first and last passes
            /// are added to UndoneSteps, which is created when null.
            /// </summary>
            public List<Step> GetSteps(DateTime Date, int Channel, ref List<Step> UndoneSteps)
            {
                List<Step> steps = new List<Step>();

                if (UndoneSteps == null)
                {
                    UndoneSteps = new List<Step>();
                }

                foreach (CommonCommandSet commonCommandSet in List)
                {
                    // The range test ignores the date's year and time of day.
                    if (commonCommandSet.Duration.IsInDuration(Date))
                    {
                        foreach (CommonCommand commonCommand in commonCommandSet.CommonCommandCollection)
                        {
                            if (commonCommand.IsSlectedDay(Date.DayOfWeek))
                            {

                                // Channel indexes States, with 0 for channel 1. On makes a step
                                // flagged false and Off one flagged true, each at the date's
                                // midnight plus the command time; NoAction makes none. Tag points
                                // back to the command.
                                switch (commonCommand.States[Channel])
                                {
                                    case RelayAction.On:
                                        {
                                            Step Step = new Step(Date.Date + commonCommand.Time, false);

                                            Step.Tag = commonCommand;

                                            steps.Add(Step);
                                            break;
                                        }
                                    case RelayAction.Off:
                                        {
                                            Step Step = new Step(Date.Date + commonCommand.Time, true);

                                            Step.Tag = commonCommand;

                                            steps.Add(Step);
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }

                // For each step, if a later step in the list has an equal Value, the earlier one
                // goes to UndoneSteps. Among commands at the same moment, the one added last wins.
                // For example, with set A then set B both at 08:00, A's step is dropped and B's
                // kept.
                for (int index = 0; index < steps.Count; index++)
                {
                    for (int summand = index + 1; summand < steps.Count; summand++)
                    {
                        if (steps[index] != steps[summand])
                        {
                            if (steps[index].Value == steps[summand].Value)
                            {
                                UndoneSteps.Add(steps[index]);
                                
                                steps.RemoveAt(index);
                                index--;
                                break;
                            }
                        }
                    }
                }

                // Sorted with Step.Compare before the neighbour checks below.
                steps.Sort(new Step.Compare());

                // Collapses neighbours with equal Value, keeping the later one in the list.
                for (int index = 1; index < steps.Count; index++)
                {
                    if (steps[index].Value == steps[index - 1].Value)
                    {
                        UndoneSteps.Add(steps[index]);
                        
                        steps.RemoveAt(index - 1);
                        index--;
                    }
                }

                // Drops a step whose flag repeats the one before it in sorted order. For example,
                // On 06:00, On 07:00, Off 22:00 leaves On 06:00 and Off 22:00, with On 07:00 moved
                // to UndoneSteps.
                for (int index = 1; index < steps.Count; index++)
                {
                    // удаление повторяющихся шагов
                    if (steps[index].Inverted == steps[index - 1].Inverted)
                    {
                        UndoneSteps.Add(steps[index]);
                        
                        steps.RemoveAt(index);
                        index--;
                    }
                }

                return steps;
            }
        }

        /// <summary>
        /// The holiday counterpart of CommonCommandSetCollection, holding HolidayCommandSet items
        /// with the same membership bookkeeping.
        /// </summary>
        public class HolidayCommandSetCollection :
            System.Collections.CollectionBase,
            WELTERIX.Interfaces.ISupportValueModyfication
        {
            private SortOrderType sorting;

            public SortOrderType Sorting
            {
                get { return sorting; }
                set { sorting = value; }
            }

            public HolidayCommandSetCollection()
            {
            }

            public HolidayCommandSetCollection(int capacity)
                : base(capacity)
            {
            }

            /// <summary>
            /// Clones each set deeply. Sorting is not copied.
            /// </summary>
            public HolidayCommandSetCollection(HolidayCommandSetCollection holidayCommandSetCollection)
            {
                foreach (HolidayCommandSet command in holidayCommandSetCollection.List)
                {
                    List.Add(command.Clone());
                }
            }

            public HolidayCommandSet this[int Index]
            {
                get
                {
                    return (HolidayCommandSet)List[Index];
                }
                set
                {
                    List[Index] = value;
                }
            }

            #region Changed

            private event EventHandler changed;
            public event EventHandler Changed
            {
                add
                {
                    changed += value;
                }

                remove
                {
                    changed -= value;
                }
            }

            protected void OnChanged(EventArgs e)
            {
                if ((changed != null) && (allowNotify))
                    changed(this, e);
            }

            private bool allowNotify = true;
            #endregion

            #region CollectionBase

            protected override void OnInsert(int Index, object Value)
            {
                base.OnInsert(Index, Value);

                ((HolidayCommandSet)Value).HolidayCommandSetCollection = this;
                ((HolidayCommandSet)Value).Changed += new EventHandler(Item_CommonCommandSetChanged);
            }

            protected override void OnInsertComplete(int Index, object Value)
            {
                base.OnInsertComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnRemove(int Index, object Value)
            {
                base.OnRemove(Index, Value);

                ((HolidayCommandSet)Value).HolidayCommandSetCollection = null;
                ((HolidayCommandSet)Value).Changed -= new EventHandler(Item_CommonCommandSetChanged);
            }

            protected override void OnRemoveComplete(int Index, object Value)
            {
                base.OnRemoveComplete(Index, Value);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnSet(int Index, object OldValue, object NewValue)
            {
                base.OnSet(Index, OldValue, NewValue);

                ((HolidayCommandSet)OldValue).Changed -= new EventHandler(Item_CommonCommandSetChanged);
                ((HolidayCommandSet)OldValue).HolidayCommandSetCollection = null;

                ((HolidayCommandSet)NewValue).Changed += new EventHandler(Item_CommonCommandSetChanged);
                ((HolidayCommandSet)NewValue).HolidayCommandSetCollection = this;
            }

            protected override void OnSetComplete(int Index, object OldValue, object NewValue)
            {
                base.OnSetComplete(Index, OldValue, NewValue);

                OnChanged(EventArgs.Empty);
            }

            protected override void OnClear()
            {
                base.OnClear();

                foreach (HolidayCommandSet holidayCommandSet in List)
                {
                    holidayCommandSet.HolidayCommandSetCollection = null;
                    holidayCommandSet.Changed -= new EventHandler(Item_CommonCommandSetChanged);
                }
            }

            protected override void OnClearComplete()
            {
                base.OnClearComplete();

                OnChanged(EventArgs.Empty);
            }
            #endregion

            #region Hide construct methods

            public int IndexOf(HolidayCommandSet Item)
            {
                return List.IndexOf(Item);
            }

            public void Insert(int Index, HolidayCommandSet Item)
            {
                List.Insert(Index, Item);
            }

            public void Add(HolidayCommandSet Item)
            {
                List.Add(Item);
            }

            public bool Contains(HolidayCommandSet Item)
            {
                return List.Contains(Item);
            }

            public void Remove(HolidayCommandSet Item)
            {
                List.Remove(Item);
            }

            #endregion

            private void Item_CommonCommandSetChanged(object sender, EventArgs e)
            {
                OnChanged(e);
            }

            #region ISupportValueModyfication Members

            void ISupportValueModyfication.BeginModyfication()
            {
                allowNotify = false;
            }

            void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
            {
                allowNotify = true;

                if (NotifyAboutModyfication)
                {
                    OnChanged(EventArgs.Empty);
                }
            }
            #endregion

            #region ICloneable Members

            public object Clone()
            {
                return new HolidayCommandSetCollection(this);
            }

            #endregion

            /// <summary>
            /// Concatenates the sets' images in list order, skipping empty ones. Write, which puts
            /// all holiday commands into the first set, gets them back as one run.
            /// </summary>
            public byte[] Read()
            {
                byte[] holidayCommandSetMemoryImage = null;

                if (List.Count > 0)
                {
                    byte[][] TemporalImage = new byte[List.Count][];

                    int holidayCommandSetMemoryImageLength = 0;

                    // считывание общей памяти наборов праздничных команд и определение её длины
                    for (int i = 0; i < List.Count; i++)
                    {
                        TemporalImage[i] = ((HolidayCommandSet)List[i]).Read();

                        if (TemporalImage[i] != null)
                            holidayCommandSetMemoryImageLength += TemporalImage[i].Length;
                    }

                    if (holidayCommandSetMemoryImageLength > 0)
                    {
                        holidayCommandSetMemoryImage = new byte[holidayCommandSetMemoryImageLength];

                        holidayCommandSetMemoryImageLength = 0;

                        // сборка общей памяти наборов праздничных команд
                        for (int i = 0; i < List.Count; i++)
                        {
                            if (TemporalImage[i] != null)
                            {
                                Array.Copy(TemporalImage[i], 0, holidayCommandSetMemoryImage, holidayCommandSetMemoryImageLength, TemporalImage[i].Length);
                                holidayCommandSetMemoryImageLength += TemporalImage[i].Length;
                            }
                        }
                    }
                }

                return holidayCommandSetMemoryImage;
            }


            /// <summary>
            /// Works like the common version, except that every command of every holiday set
            /// applies to the date, with no range or weekday filter.
            /// </summary>
            public List<Step> GetSteps(DateTime Date, int Channel, ref List<Step> UndoneSteps)
            {
                List<Step> steps = new List<Step>();

                if (UndoneSteps == null)
                {
                    UndoneSteps = new List<Step>();
                }


                foreach (HolidayCommandSet holidayCommandSet in List)
                {
                    foreach (HolidayCommand holidayCommand in holidayCommandSet.HolidayCommandCollection)
                    {
                        switch (holidayCommand.States[Channel])
                        {
                            case RelayAction.On:
                                {
                                    Step Step = new Step(Date.Date + holidayCommand.Time, false);

                                    Step.Tag = holidayCommand;

                                    steps.Add(Step);
                                    break;
                                }
                            case RelayAction.Off:
                                {
                                    Step Step = new Step(Date.Date + holidayCommand.Time, true);

                                    Step.Tag = holidayCommand;

                                    steps.Add(Step);
                                    break;
                                }
                        }
                    }
                }

                for (int index = 0; index < steps.Count; index++)
                {
                    for (int summand = index + 1; summand < steps.Count; summand++)
                    {
                        if (steps[index] != steps[summand])
                        {
                            if (steps[index].Value == steps[summand].Value)
                            {
                                UndoneSteps.Add(steps[index]);
                                
                                steps.RemoveAt(index);
                                index--;
                                break;
                            }
                        }
                    }
                }

                steps.Sort(new Step.Compare());

                for (int index = 1; index < steps.Count; index++)
                {
                    if (steps[index].Value == steps[index - 1].Value)
                    {
                        UndoneSteps.Add(steps[index]);
                        
                        steps.RemoveAt(index - 1);
                        index--;
                    }
                }

                for (int index = 1; index < steps.Count; index++)
                {
                    // удаление повторяющихся шагов
                    if (steps[index].Inverted == steps[index - 1].Inverted)
                    {
                        UndoneSteps.Add(steps[index]);
                        
                        steps.RemoveAt(index);
                        index--;
                    }
                }

                return steps;
            }
        }
        #endregion

        /// <summary>
        /// Returns one channel's steps for one day. It uses the holiday commands if the day is a
        /// holiday and the first holiday set has commands, otherwise the common commands, and
        /// otherwise returns no steps.
        /// </summary>
        public static List<Step> GetSteps(
        DateTime Date,
        WELTERIXTariff Device,
        int Channel,
        DaylightTime Daylight,
        ref List<Step> UndoneSteps)
        {
            // Truncating to midnight makes every step land on this day's date plus the command
            // time.
            Date = Date.Date;

            List<Step> steps = new List<Step>();

            bool flag = true;

            if (UndoneSteps == null)
            {
                UndoneSteps = new List<Step>();
            }
            

            // A holiday with no commands in the first holiday set falls back to the common
            // commands, and so does a device whose HolidayCollection is null.
            if (Device.holidayCommands[0].HolidayCommandCollection.Count > 0 && Device.HolidayCollection != null && Device.HolidayCollection.IsHoliday(Date))
            {
                steps.AddRange(Device.holidayCommands.GetSteps(Date, Channel, ref UndoneSteps));
                flag = false;
            }

            // flag stays true unless holiday steps were used, so the two sources never mix on one
            // day.
            if (flag && Device.commonCommands.Count > 0)
            {
                steps.AddRange(Device.commonCommands.GetSteps(Date, Channel, ref UndoneSteps));
            }

            return steps;
        }

        /// <summary>
        /// Returns one channel's steps for every day from Begin to End in day order, then prunes
        /// repeats across day boundaries.
        /// </summary>
        public static List<Step> GetSteps(
            DateTime Begin,
            DateTime End,
            WELTERIXTariff Device,
            int Channel,
            DaylightTime Daylight,
            ref List<Step> UndoneSteps)
        {
            List<Step> steps = new List<Step>();

            if (UndoneSteps == null)
            {
                UndoneSteps = new List<Step>();
            }

            for (int year = Begin.Year; year <= End.Year; year++)
            {
                // Clamps the range to each calendar year, so every year between the first and last
                // runs from 1 January to 31 December.
                DateTime begin = (Begin.Year == year) ? Begin : new DateTime(year, 1, 1);
                DateTime end = (End.Year == year) ? End : new DateTime(year, 12, 31);

                // Dates are compared including time of day. With Begin and End at midnight, both
                // ends are included.
                for (DateTime date = begin; date <= end; date = date.AddDays(1.0))
                {
                    steps.AddRange(GetSteps(date, Device, Channel, Daylight, ref UndoneSteps));
                }
            }

            // Removes a step that repeats the previous direction across a day boundary. For
            // example, if day one ends with Off at 22:00 and day two starts with Off at 06:00, the
            // second Off goes to UndoneSteps.
            for (int index = 1; index < steps.Count; index++)
            {
                // удаление повторяющихся шагов
                if (steps[index].Inverted == steps[index - 1].Inverted)
                {
                    UndoneSteps.Add(steps[index]);

                    steps.RemoveAt(index);
                    index--;
                }
            }

            return steps;
        }
    }
}
