using System;
using System.Collections.Generic;

namespace MathSet
{
    /// <summary>
    /// A list of ranges; the operators assume they are sorted and do not overlap.
    /// </summary>
    public class Set
    {
        private List<Range> ranges;
        
        public List<Range> Ranges
        {
            get { return ranges; }
            set { ranges = value; }
        }

        /// <summary>
        /// Flattens the ranges into Begin, End, Begin, End... in list order; a new list is built on
        /// each read.
        /// </summary>
        public List<Step> Steps
        {
            get
            {
                List<Step> ret = new List<Step>();
                foreach (Range range in ranges)
                {
                    ret.Add(range.Begin);
                    ret.Add(range.End);
                }
                return ret;
            }
            set
            {                
                // The setter replaces all ranges and pairs steps by position, ignoring their
                // Inverted flags; with an odd count the last step is dropped.
                ranges.Clear();
                if (value.Count % 2 == 0)
                {
                    for (int x = 0; x < value.Count; x = x + 2)
                        ranges.Add(new Range(value[x].Value, value[x + 1].Value));
                }
                else
                {
                    for (int x = 0; x < value.Count-1; x = x + 2)
                        ranges.Add(new Range(value[x].Value, value[x + 1].Value));
                }
            }
        }

        public Set()
        {
            ranges = new List<Range>();
        }

        private Set(Range range) : this()
        {
            ranges.Add(range);
        }

        /// <summary>
        /// Deletes empty ranges and merges overlapping ranges
        /// </summary>
        public void Validate()
        {
            // Walks backwards so RemoveAt does not shift ranges not yet checked.
            for (int x = ranges.Count - 1; x >= 0; x--)
            {
                if (ranges[x].Begin.Value == ranges[x].End.Value)
                    ranges.RemoveAt(x);
            }
            // Only joins neighbours that touch exactly, e.g. [1,3] and [3,5] become [1,5]; ranges
            // that overlap are left as they are, and the list order is taken as given.
            for (int x = 1; x < ranges.Count; )
            {
                // x only advances when nothing is merged, so a chain like [1,2],[2,3],[3,4]
                // collapses into one range.
                if (ranges[x - 1].End.Value == ranges[x].Begin.Value)
                {
                    ranges[x - 1] = new Range(ranges[x - 1].Begin.Value, ranges[x].End.Value);
                    ranges.RemoveAt(x);
                }
                else
                {
                    x++;
                }
            }
        }

        /// <summary>
        /// Wraps the range in a one-range set and reuses the set union.
        /// </summary>
        public static Set operator |(Set A, Range B)
        {
            Set Ret = new Set();
            Ret.Ranges.Add(B);
            return A | Ret;
        }

        public static Set operator |(Range A, Set B)
        {
            Set Ret = new Set();
            Ret.Ranges.Add(A);
            return Ret | B;
        }

        /// <summary>
        /// Wraps the range in a one-range set and reuses the set intersection.
        /// </summary>
        public static Set operator &(Set A, Range B)
        {
            Set Ret = new Set();
            Ret.Ranges.Add(B);
            return A & Ret;
        }

        public static Set operator &(Range A, Set B)
        {
            Set Ret = new Set();
            Ret.Ranges.Add(A);
            return Ret & B;
        }

        /// <summary>
        /// The UNION of A and B
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public static Set operator |(Set A, Set B)
        {
            // Logic for Union:
            // Set that's just collapsed to one number set is done, remove.
            // Combine all steps cut offs and sort.
            // Do a 3 state machine (State 0, 1, 2) to count steps
            // When step says to change state:
            //  Begin - Step up
            //      0: Goto 1.  Keep this step.
            //      1: Goto 2.  Delete this step.
            //      2: Stay at 2.  Delete this step.
            //  End - Step down
            //      0: Stay at 0.  Delete this step.
            //      1: Goto 0.  Keep this step.
            //      2: Goto 1.  Delete this step.
            Set Ret = new Set();
            List<Step> tempsteps = new List<Step>();
            tempsteps.AddRange(A.Steps);
            tempsteps.AddRange(B.Steps);
            // The sort compares times only, so steps at the same instant may end up in any order;
            // the branch below pairs them before the state machine runs.
            tempsteps.Sort(new Step.Compare());
            int state = 0;
            for (int x = 0; x < tempsteps.Count; )
            {
                // Two steps at the same instant are handled before the state machine; a matching
                // Begin and End cancel out, so touching ranges merge, e.g. [1,3] | [3,5] gives
                // [1,5].
                if (x < tempsteps.Count - 1 && tempsteps[x].Value == tempsteps[x + 1].Value)
                {
                    // Remove this step and move past the one at the same time
                    if (tempsteps[x].Inverted == tempsteps[x + 1].Inverted)
                    {
                        // Whether it is a starting step or ending step mirrors the previous state
                        state = tempsteps[x].Inverted ? 0 : 2;
                        // Removes the first step and skips past the second, which then stands for
                        // both.
                        tempsteps.RemoveAt(x++);
                    }
                    else
                    {
                        // No state changes requires, simply remove both steps and go to the next two
                        tempsteps.RemoveAt(x);
                        tempsteps.RemoveAt(x);
                    }
                }
                else
                {
                    // The state counts how many inputs cover the current time; only steps that
                    // cross between 0 and 1 are kept.
                    switch (state)
                    {
                        case 0:
                            // Everything matches the rules of the state, delete this step
                            if (tempsteps[x].Inverted)
                                tempsteps.RemoveAt(x);
                            else
                            {
                                state = 1;
                                x++;
                            }
                            break;
                        case 1:
                            if (tempsteps[x].Inverted)
                            {
                                state = 0;
                                x++;
                            }
                            else
                            {
                                state = 2;
                                tempsteps.RemoveAt(x);
                            }
                            break;
                        case 2:
                            if (tempsteps[x].Inverted)
                            {
                                state = 1;
                                tempsteps.RemoveAt(x);
                            }
                            // Everything matches the rules of the state, delete this step
                            else
                            {
                                tempsteps.RemoveAt(x);
                            }
                            break;
                        default:
                            throw new ArgumentException();
                    }
                }
            }
            // The kept steps alternate Begin, End, so the setter can pair them up again by
            // position.
            Ret.Steps = tempsteps;
            return Ret;
        }

        /// <summary>
        /// The INTERSECTION of A and B
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public static Set operator &(Set A, Set B)
        {
            // Logic for Intersection:
            // Set that's just collapsed to one number set is done, remove.
            // Combine all steps cut offs and sort.
            // Do a 3 state machine (State 0, 1, 2) to count steps
            // When step says to change state:
            //  Begin - Step up
            //      0: Goto 1.  Delete this step.
            //      1: Goto 2.  Keep this step.
            //      2: Stay at 2.  Delete this step.
            //  End - Step down
            //      0: Stay at 0.  Delete this step.
            //      1: Goto 0.  Delete this step.
            //      2: Goto 1.  Keep this step.
            Set Ret = new Set();
            List<Step> tempsteps = new List<Step>();
            tempsteps.AddRange(A.Steps);
            tempsteps.AddRange(B.Steps);
            tempsteps.Sort(new Step.Compare());
            int state = 0;
            for (int x = 0; x < tempsteps.Count; )
            {
                // Same coincident-step handling as the union, applied before the state machine
                // runs.
                if (x < tempsteps.Count - 1 && tempsteps[x].Value == tempsteps[x + 1].Value)
                {
                    // Remove this step and move past the one at the same time
                    if (tempsteps[x].Inverted == tempsteps[x + 1].Inverted)
                    {
                        // Whether it is a starting step or ending step mirrors the previous state
                        state = tempsteps[x].Inverted ? 0 : 2;
                        tempsteps.RemoveAt(x++);
                    }
                    else
                    {
                        // No state changes requires, simply remove both steps and go to the next two
                        tempsteps.RemoveAt(x);
                        tempsteps.RemoveAt(x);
                    }
                }
                else
                {
                    // Only steps that cross between 1 and 2 are kept, i.e. where both inputs cover
                    // the time.
                    switch (state)
                    {
                        case 0:
                            // Everything matches the rules of the state, delete this step
                            if (tempsteps[x].Inverted)
                                tempsteps.RemoveAt(x);
                            else
                            {
                                state = 1;
                                tempsteps.RemoveAt(x);
                            }
                            break;
                        case 1:
                            if (tempsteps[x].Inverted)
                            {
                                state = 0;
                                tempsteps.RemoveAt(x);
                            }
                            else
                            {
                                state = 2;
                                x++;
                            }
                            break;
                        case 2:
                            if (tempsteps[x].Inverted)
                            {
                                state = 1;
                                x++;
                            }
                            // Everything matches the rules of the state, delete this step
                            else
                            {
                                tempsteps.RemoveAt(x);
                            }
                            break;
                        default:
                            throw new ArgumentException();
                    }
                }
            }
            Ret.Steps = tempsteps;
            return Ret;
        }

        /// <summary>
        /// The complement within DateTime.MinValue to DateTime.MaxValue; reusing the step list
        /// flips each boundary's role, since the setter pairs by position.
        /// </summary>
        public static Set operator !(Set A)
        {
            Set Ret = new Set();
            List<Step> steps = A.Steps;
            // An empty set becomes the full range from MinValue to MaxValue.
            if (steps.Count == 0)
            {
                steps.Add(new Step(DateTime.MinValue, false));
                steps.Add(new Step(DateTime.MaxValue, true));
            }
            else if (steps.Count >= 2)
            {
                // If the set starts at MinValue that boundary is dropped, otherwise MinValue is
                // added in front, e.g. {[1,3]} gives [Min,1] and [3,Max].
                if (steps[0].Value == DateTime.MinValue)
                    steps.RemoveAt(0);
                else
                    steps.Insert(0, new Step(DateTime.MinValue, false));
                // The upper end is handled the same way at MaxValue.
                if (steps[steps.Count - 1].Value == DateTime.MaxValue)
                    steps.RemoveAt(steps.Count - 1);
                else
                    steps.Add(new Step(DateTime.MaxValue, true));
            }
            else
            {
                // This branch is reached only with exactly one step; a Set built from ranges
                // always has an even number of steps.
                throw new ArgumentException("Set is invalid. Number of steps is " + steps.Count.ToString());
            }
            Ret.Steps = steps;
            return Ret;
        }

        /// <summary>
        /// Adds up each range's length; overlapping ranges are counted more than once, so run the
        /// set through a union first to get covered time.
        /// </summary>
        public TimeSpan TotalTime
        {
            get
            {
                TimeSpan ret = new TimeSpan();
                foreach (Range range in this.Ranges)
                {
                    ret = ret.Add(range.TotalTime);
                }
                return ret;
            }
        }
    }
}
