/*
 * Models time-stamped relay commands, their typed collections, and ranges made of a begin and an
 * end command. A command carries a date, a RelayAction, an Executable flag and a priority, and the
 * astro variant adds an AstroCommandType. WELTERIXCommandCollection keeps two flags so that Sort
 * and Validate do work only after Add, AddRange or the indexer change its contents; Sort orders by
 * date, then priority. The astro collection's Validate sorts and then drops same-time entries: a
 * repeated action loses its copy, and two different actions cancel each other out.
 */
using System;
using System.Collections.Generic;

namespace WELTERIX.Devices
{
    // Commands scheduling
    // Command received to set relay either ON or OFF at specified date and time
    public abstract class WELTERIXCommand
    {
        private DateTime date;
        private RelayAction on;
        private bool executable;
        private CommandPriority priority;

        public DateTime Date
        {
            get { return date; }
            protected set { date = value; }
        }

        public RelayAction On
        {
            get { return on; }
            protected set { on = value; }
        }

        /// <summary>
        /// The only property with a public setter. Date, action and priority change after
        /// construction only through subclasses.
        /// </summary>
        public bool Executable
        {
            get { return executable; }
            set { executable = value; }
        }

        public CommandPriority Priority
        {
            get { return priority; }
            protected set { priority = value; }
        }

        /// <summary>
        /// Defaults used by parameterless subclass constructors: the default DateTime, NoAction,
        /// executable, and Normal priority.
        /// </summary>
        protected WELTERIXCommand() // field initializer
        {
            date = new DateTime();
            on = RelayAction.NoAction;
            executable = true;
            priority = CommandPriority.Normal;
        }

        public WELTERIXCommand(DateTime Date, RelayAction On) // constructor with set properties
        {
            this.date = Date;
            this.on = On;
            this.executable = true;
            this.priority = CommandPriority.Normal;
        }

        public WELTERIXCommand(DateTime Date, RelayAction On, CommandPriority Priority) // constructor with set properties
        {
            this.date = Date;
            this.on = On;
            this.executable = true;
            this.Priority = Priority;
        }

        public override string ToString()
        {
            // The date is printed only to the minute, so two commands that differ only in seconds
            // print the same time but still sort and compare as different.
            return date.ToString("yyyy-MM-dd, HH:mm") + ", " + on.ToString() + ", " + executable.ToString() + ", " + priority.ToString();
        }

        public class Comparer : System.Collections.IComparer
        {
            // sorting command set by date and priority
            public int Compare(Object x, Object y)
            {
                WELTERIXCommand xx = x as WELTERIXCommand;
                WELTERIXCommand yy = y as WELTERIXCommand;
                // Ties on date fall back to the priorities' underlying enum values. Commands equal
                // on both end up in no defined order, because ArrayList.Sort is not stable.
                int result = xx.date.CompareTo(yy.date);
                if (result == 0)
                {
                    result = xx.priority.CompareTo(yy.priority);
                }
                return result;
            }
        }
    }

    public class WELTERIXAstroCommand : WELTERIXCommand
    {
        private AstroCommandType commandType;

        public AstroCommandType CommandType
        {
            get { return commandType; }
            protected set { commandType = value; }
        }

        protected WELTERIXAstroCommand()
        {
            this.commandType = AstroCommandType.None;
        }

        public WELTERIXAstroCommand(DateTime Date, RelayAction On, AstroCommandType CommandType)
            : base(Date, On)
        {
            this.commandType = CommandType;
        }

        public WELTERIXAstroCommand(DateTime Date, RelayAction On, AstroCommandType CommandType, CommandPriority Priority)
            : base(Date, On, Priority)
        {
            this.commandType = CommandType;
        }

        public override string ToString()
        {
            return base.ToString() + ", " + commandType.ToString();
        }
    }

    public class WELTERIXCommandCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Both flags are cleared by Add, AddRange and setting an item through the indexer.
        /// </summary>
        private bool isSorted = false;
        /// <summary>
        /// Removing elements does not touch either flag.
        /// </summary>
        private bool isValidated = false;

        public void Add(WELTERIXCommand Item)
        {
            this.isSorted = false;
            this.isValidated = false;
            this.InnerList.Add(Item);
        }

        public void AddRange(WELTERIXCommandCollection Items)
        {
            this.isSorted = false;
            this.isValidated = false;
            // Adds the other collection's elements in their current order; whether that collection
            // was sorted or validated is not carried over.
            this.InnerList.AddRange(Items);
        }

        public void Sort()
        {
            // Skipping the sort is correct only because every adding or replacing path clears the
            // flag.
            if (isSorted == false)
            {
                this.InnerList.Sort(new WELTERIXCommand.Comparer());
                isSorted = true;
            }
        }

        public virtual void Validate()
        {
            // The base class does no checking of its own; it only records that validation ran,
            // which derived overrides test first and set at the end.
            isValidated = true;
        }

        protected bool IsSorted
        {
            get { return isSorted; }
        }

        protected bool IsValidated
        {
            get { return isValidated; }
        }

        public virtual WELTERIXCommand this[int Index]
        {
            get
            {
                return (WELTERIXCommand)InnerList[Index];
            }
            set
            {
                this.isSorted = false;
                this.isValidated = false;
                InnerList[Index] = value;
            }
        }
    }

    public class WELTERIXAstroCommandCollection : WELTERIXCommandCollection
    {
        public override void Validate()
        {
            if (!IsValidated)
            {
                // Sorting by date puts all commands with the same time next to each other, and the
                // single pass below relies on that.
                this.Sort();
                // Assumes every element is a WELTERIXAstroCommand; any other type gives null and
                // then throws.
                for (int i = 1; i < this.InnerList.Count; i++)
                {
                    if ((this[i] as WELTERIXAstroCommand).Date == (this[i - 1] as WELTERIXAstroCommand).Date)
                    {
                        if ((this[i] as WELTERIXAstroCommand).On == (this[i - 1] as WELTERIXAstroCommand).On)
                        {
                            // i is stepped back, so the element that moves into slot i is
                            // compared with slot i-1 as well, and a third copy at the same time
                            // goes too.
                            InnerList.RemoveAt(i--);
                        }
                        else
                        {
                            // Two different actions at one time cancel out. i steps back to the
                            // earlier command, the first RemoveAt drops it, and the second
                            // RemoveAt drops the later one, which has moved down into the same
                            // slot. After i++, the loop compares the second element after the pair
                            // with the first, so that first element is never compared with what
                            // came before the pair. Example: if one time sorts as On, Off, On, the
                            // first two are removed and the last On stays.
                            InnerList.RemoveAt(i -= 1);
                            InnerList.RemoveAt(i);
                        }
                    }
                }
                // The validated flag is set only after the pass, so a second call does nothing
                // until the contents change.
                base.Validate();
            }
        }

        /// <summary>
        /// Hides the base indexer with the astro type. The getter's cast throws for an element of
        /// another type, and the setter still clears both flags through the base indexer.
        /// </summary>
        public  new WELTERIXAstroCommand this[int Index]
        {
            get
            {
                return (WELTERIXAstroCommand)base[Index];
            }
            set
            {
                base[Index] = value;
            }
        }
    }

    // begin and end commands defining a times range of commands for example for use by device
    public abstract class WELTERIXCommandRange
    {
        private WELTERIXCommand begin;
        private WELTERIXCommand end;

        protected WELTERIXCommandRange()
        {
        }

        public WELTERIXCommandRange(WELTERIXCommand Begin, WELTERIXCommand End)
        {
            this.begin = Begin;
            this.end = End;
        }

        public WELTERIXCommand Begin
        {
            get { return begin; }
            set { begin = value; }
        }

        public WELTERIXCommand End
        {
            get { return end; }
            set { end = value; }
        }

        public TimeSpan Length
        {
            // Negative when the end command is earlier than the begin command. It throws if either
            // command is unset, as it is after the protected parameterless constructor.
            get { return end.Date - begin.Date; }
        }
    }

    public class WELTERIXAstroCommandRange : WELTERIXCommandRange
    {
        public WELTERIXAstroCommandRange(WELTERIXAstroCommand Begin, WELTERIXAstroCommand End)
            : base(Begin, End)
        {
        }
    }

    public class WELTERIXCommandRangeCollection : System.Collections.CollectionBase
    {
        public void Add(WELTERIXCommandRange Item)
        {
            // Add goes through CollectionBase.List, which runs the OnValidate and OnInsert hooks.
            // AddRange and the indexer write InnerList directly and skip them.
            List.Add(Item);
        }

        public void AddRange(WELTERIXCommandRangeCollection Items)
        {
            this.InnerList.AddRange(Items);
        }

        public virtual WELTERIXCommandRange this[int Index]
        {
            get { return (WELTERIXCommandRange)InnerList[Index]; }
            set { InnerList[Index] = value; }
        }
    }

    public class WELTERIXAstroCommandRangeCollection : WELTERIXCommandRangeCollection
    {
        /// <summary>
        /// Hides the base indexer and casts to the astro range type. This setter takes only astro
        /// ranges, but the base indexer still accepts any range.
        /// </summary>
        public new WELTERIXAstroCommandRange this[int Index]
        {
            get
            {
                return (WELTERIXAstroCommandRange)InnerList[Index];
            }
            set
            {
                InnerList[Index] = value;
            }
        }
    }
}
