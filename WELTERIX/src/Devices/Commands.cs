/*
 * Holds scheduled relay commands and cuts a set of them down to the ones that actually switch the
 * relay. Each Command carries an execution time, a type, an enabled flag, a target relay state and
 * a priority. CommandSet keeps Commands in an untyped list and sorts them by time through the
 * nested Comparer. Its Validate rewrites each command's Enabled flag in place: it seeds a running
 * priority, state and counter from the first enabled command, then walks the sorted list once.
 */
using System;
using System.Collections.Generic;
using WELTERIX;

namespace WELTERIX.Devices
{
    public class Command
    {
        private DateTime dateTimeOfExectution;
        private CommandType commandType;
        private bool enabled;
        private RelayState relayState;
        private CommandPriority priority;

        private Command() //this should not be used but is normally required when inheriting from this class
        {
        }

        public Command(DateTime DateTimeOfExecution, CommandType CommandType, bool Enabled, RelayState RelayState, CommandPriority Priority) // the normal constructor
        {
            dateTimeOfExectution = DateTimeOfExecution;
            commandType = CommandType;
            enabled = Enabled;
            relayState = RelayState;
            priority = Priority;
        }

        public DateTime DateTimeOfExectution
        {
            get
            {
                return dateTimeOfExectution;
            }
            set
            {
                dateTimeOfExectution = value;
            }
        }

        public CommandType CommandType
        {
            get
            {
                return commandType;
            }
            set
            {
                commandType = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public RelayState RelayState
        {
            get
            {
                return relayState;
            }
            set
            {
                relayState = value;
            }
        }

        public CommandPriority Priority
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }

        /// <summary>
        /// Joins time, enabled flag, type and relay state with commas; priority is left out.
        /// </summary>
        public override string ToString()
        {
            return dateTimeOfExectution.ToString() + "," + enabled + "," + commandType + "," + relayState;
        }

        public class Comparer : System.Collections.IComparer
        {
            // enables the sorting of the CommandCollection according to the date and time of execution
            public int Compare(Object x, Object y)
            {
                // Orders by execution time only. Both arguments are cast with as, so an element
                // that is not a Command becomes null and the field access throws. ArrayList.Sort
                // is not stable, so commands with equal times can come out in any order, and that
                // order decides which one Validate treats as first.
                Command xx = x as Command;
                Command yy = y as Command;
                return DateTime.Compare(xx.dateTimeOfExectution, yy.dateTimeOfExectution);
            }
        }
    }

    /// <summary>
    /// Collection of Command Objects for SensorStick
    /// </summary>
    public class CommandSet : System.Collections.CollectionBase
    {
        public Command this[int Index]
        {
            get
            {
                return (Command)InnerList[Index];
            }
            set
            {
                InnerList[Index] = value;
            }
        }

        public void Sort()
        {
            this.InnerList.Sort(new Command.Comparer());
        }

        /// <summary>
        /// Validate never enables a disabled command; it only keeps or clears Enabled. A command
        /// stays enabled only if its priority is at least the running priority and its relay state
        /// differs from the last accepted one.
        /// </summary>
        public void Validate()
        {
           this.InnerList.Sort(new Command.Comparer());

           // A running counter: On commands add, and Off commands subtract, 1, 10 or 100 for Low,
           // Normal or High priority.
           int relayDriverState = 0;
           // If no command is enabled, these starting values are never replaced, and the second
           // pass leaves every command disabled.
           CommandPriority relayDriverPriority = CommandPriority.Low;
           RelayState relayDriverRelayState = RelayState.Off;

           for (int i = 0; i < InnerList.Count; i++)
           {
                if (((Command)InnerList[i]).Enabled == true)
                {
                    relayDriverPriority = ((Command)this.InnerList[i]).Priority;
                    relayDriverRelayState = ((Command)InnerList[i]).RelayState;
              
                    // An On command seeds 0 whatever its priority. An Off command seeds its own
                    // weight, so the second pass, subtracting that same weight for it, brings the
                    // counter to 0 and keeps it enabled.
                    switch (relayDriverRelayState)
                    {
                            case RelayState.On:
                                switch(relayDriverPriority)
                                {
                                    case CommandPriority.Low:
                                        relayDriverState = 0;
                                        break;
                                    case CommandPriority.Normal:
                                        relayDriverState = 0;
                                        break;
                                    case CommandPriority.High:
                                        relayDriverState = 0;
                                        break;
                                }
                                break;
                                
                            case RelayState.Off:
                                switch (relayDriverPriority)
                                {
                                    case CommandPriority.Low:
                                        relayDriverState = 1;
                                        break;
                                    case CommandPriority.Normal:
                                        relayDriverState = 10;
                                        break;
                                    case CommandPriority.High:
                                        relayDriverState = 100;
                                        break;
                                }
                                break;
                           }
                    // The seeded state is the one before this command, 1 before an Off and 0
                    // otherwise, so this cast depends on Off and On having those underlying values.
                    relayDriverRelayState = (RelayState)((((Command)InnerList[i]).RelayState == RelayState.Off) ? 1 : 0);
                    // Only the first enabled command seeds; the ones after it are left to the
                    // second pass.
                    break;
                 }
            }

           for (int i = 0; i < InnerList.Count; i++)
                {
                    // Worked example with three enabled Normal commands, Off then On then On. The
                    // seed is 10. The Off differs from the seeded state, so the counter drops to 0
                    // and the command stays enabled. The first On differs from Off, so the counter
                    // rises to 10 and it stays enabled. The second On matches the last accepted
                    // state and is disabled as a repeat.
                    if(((Command)InnerList[i]).Priority >= relayDriverPriority && ((Command)InnerList[i]).RelayState != relayDriverRelayState)
                    {
                        // Priority and state are taken before the Enabled check, so a disabled
                        // command that qualifies stays disabled but still becomes the state that
                        // later commands are compared against.
                        relayDriverPriority = ((Command)InnerList[i]).Priority;
                        relayDriverRelayState = ((Command)InnerList[i]).RelayState;
                        if (((Command)InnerList[i]).Enabled == true)
                        {
                            switch (relayDriverRelayState)
                            {
                                case RelayState.On:
                                    switch (((Command)InnerList[i]).Priority)
                                    {
                                        case CommandPriority.Low:
                                            relayDriverState += 1;
                                            break;
                                        case CommandPriority.Normal:
                                            relayDriverState += 10;
                                            break;
                                        case CommandPriority.High:
                                            relayDriverState += 100;
                                            break;
                                    }
                                    ((Command)InnerList[i]).Enabled = (relayDriverState > 0)?true:false;
                                    break;
                                case RelayState.Off:
                                    switch (((Command)InnerList[i]).Priority)
                                    {
                                        case CommandPriority.Low:
                                            relayDriverState -= 1;
                                            break;
                                        case CommandPriority.Normal:
                                            relayDriverState -= 10;
                                            break;
                                        case CommandPriority.High:
                                            relayDriverState -= 100;
                                            break;
                                    }
                                    ((Command)InnerList[i]).Enabled = (relayDriverState >= 0) ? true : false;
                                    break;
                          }
                      }
                      else ((Command)InnerList[i]).Enabled = false;

                   }
                else ((Command)InnerList[i]).Enabled = false;
            }
        }

        /// <summary>
        /// The list is not re-sorted here; the indexer shows insertion order until Sort or Validate
        /// runs.
        /// </summary>
        public void Add(Command item)
        {
            this.InnerList.Add(item);
        }

        public void AddRange(System.Collections.ICollection c)
        {
            // Copies the elements of c without checking their type, so an element that is not a
            // Command only fails later, when the indexer, Sort or Validate casts it.
            this.InnerList.AddRange(c);
        }
    }
}
