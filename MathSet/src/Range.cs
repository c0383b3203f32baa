using System;

namespace MathSet
{
    /// <summary>
    /// A span from Begin to End; the constructors do not check that End is not before Begin.
    /// </summary>
    [Serializable()]
    public class Range
    {
        /// <summary>
        /// Create a Range with no tags.
        /// </summary>
        /// <param name="Begin"></param>
        /// <param name="End"></param>
        public Range(DateTime Begin, DateTime End)
        {
            // Begin is an up step and End a down step, which the set operations rely on when they
            // sort steps.
            this.begin = new Step(Begin, false);
            this.end = new Step(End, true);
        }

        /// <summary>
        /// Create a range with tags for the start and end.
        /// </summary>
        /// <param name="Begin"></param>
        /// <param name="BeginTag"></param>
        /// <param name="End"></param>
        /// <param name="EndTag"></param>
        public Range(DateTime Begin, Object BeginTag, DateTime End, Object EndTag)
        {
            this.begin = new Step(Begin, false);
            begin.Tag = BeginTag;
            this.end = new Step(End, true);
            end.Tag = EndTag;
        }

        Step begin;
        Step end;

        /// <summary>
        /// Negative when End is before Begin; zero for an empty range, e.g. 09:00 to 09:00.
        /// </summary>
        public TimeSpan TotalTime
        {
            get
            {
                return end.Value - begin.Value;
            }
        }

        /// <summary>
        /// Virtual and settable, so a step can be replaced after construction without any ordering
        /// check.
        /// </summary>
        public virtual Step Begin
        {
            get { return begin; }
            set { begin = value; }
        }

        public virtual Step End
        {
            get { return end; }
            set { end = value; }
        }

        public override string ToString()
        {
            return begin.Value.ToString() + ", " + end.Value.ToString();
        }
    }
}
