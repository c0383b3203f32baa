using System;
using System.Collections.Generic;

namespace MathSet
{
    /// <summary>
    /// A boundary point in time; a range is a Begin step (Inverted false) followed by an End step
    /// (Inverted true).
    /// </summary>
    [Serializable()]
    public class Step : IComparable<Step>
    {
        /// <summary>
        /// Create a step
        /// </summary>
        /// <param name="Value">When the step happens</param>
        /// <param name="Inverted">If this step triggers checks for ending a range at this time or checks for starting a new range</param>
        public Step(DateTime Value, bool Inverted)
        {
            this.value = Value;
            this.inverted = Inverted;
        }

        /// <summary>
        /// The point in time; the only field used for ordering.
        /// </summary>
        DateTime value;
        bool inverted;
        /// <summary>
        /// Caller data carried along; the set operations copy only Value, so tags never appear in
        /// their results.
        /// </summary>
        object tag;

        public DateTime Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool Inverted
        {
            get { return inverted; }
            set { inverted = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public override string ToString()
        {
            return value.ToString() + (inverted ? " Down" : " Up");
        }

        /// <summary>
        /// Orders by time only, so a Begin and an End at the same instant compare equal.
        /// </summary>
        public int CompareTo(Step other)
        {
            return value.CompareTo(other.value);
        }
        /// <summary>
        /// Comparer used by the set operations to sort merged step lists by time.
        /// </summary>
        public class Compare : IComparer<Step>
        {
            int IComparer<Step>.Compare(Step X, Step Y)
            {
                return X.Value.CompareTo(Y.Value);
            }
        }
    }
}
