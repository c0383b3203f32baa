using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Geography
{
    /// <summary>
    /// Represents a degree based position on the earth
    /// </summary>
    [ComVisible( true ), TypeConverter( typeof( GPSLatitudeConverter ) )]
    public struct GPSLatitude : IComparable<GPSLatitude>, IComparer<GPSLatitude>, IEquatable<GPSLatitude>
    {
        private const int minDegree = -90;
        /// <summary>
        /// The range is symmetric, so Constrain takes its lower bound as the negated upper bound:
        /// plus or minus 324000 seconds.
        /// </summary>
        private const int maxDegree = 90;

        private const int SecondsPerDegree = 3600;
        private const int SecondsPerMinute = 60;
        private const int MinutesPerDegree = 60;

        public static readonly GPSLatitude Empty = new GPSLatitude();    // same as Zero
        public static readonly GPSLatitude Zero  = new GPSLatitude();
        public static readonly GPSLatitude MinValue = new GPSLatitude( minDegree, 0, 0 );
        public static readonly GPSLatitude MaxValue = new GPSLatitude( maxDegree, 0, 0 );

        // the position
        private int value;

        // custom constructor
        public GPSLatitude( int TotalSeconds )
        {
            // Out-of-range totals are clamped, not rejected, so every arithmetic result stays
            // within 90 degrees either side of zero; 400000 becomes 324000.
            this.value = Constrain( TotalSeconds );
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Degree">Used to initialize the degrees (-90 through 90)</param>
        /// <param name="Minute">Used to initialize the minute (0 through 59)</param>
        /// <param name="Second">Used to initialize the second (0 through 59)</param>
        public GPSLatitude( int Degree, int Minute, int Second )
        {
            // Constraint
            if ( Degree < minDegree )
            {
                Degree = minDegree;
                throw new ArgumentOutOfRangeException( "Degree" );
            }

            // Each part is checked on its own, so 90 degrees with a nonzero minute passes here and
            // the total is clamped below: 90, 30, 0 gives 325800 seconds, stored as 324000.
            if ( Degree > maxDegree )
            {
                Degree = maxDegree;
                throw new ArgumentOutOfRangeException( "Degree" );
            }

            if ( Minute < 0 )
            {
                Minute = 0;
                throw new ArgumentOutOfRangeException( "Minute" );
            }

            // Minute and second stay below 60 so each combination maps to one total; 45, 10, 5
            // gives 162000 + 600 + 5 = 162605 seconds.
            if ( Minute >= MinutesPerDegree )
            {
                Minute = MinutesPerDegree - 1;
                throw new ArgumentOutOfRangeException( "Minute" );
            }

            if ( Second < 0 )
            {
                Second = 0;
                throw new ArgumentOutOfRangeException( "Second" );
            }

            if ( Second >= SecondsPerMinute )
            {
                Second = SecondsPerMinute - 1;
                throw new ArgumentOutOfRangeException( "Second" );
            }

            // Construct
            // Minutes and seconds count away from zero, so a negative degree takes them off.
            this.value = Degree * SecondsPerDegree + ( Degree < 0 ? -1 : 1 ) * ( Minute * SecondsPerMinute + Second );

            // Constrain
            this.value = Constrain( value );
        }

        // Properties
        /// <summary>
        /// Gets the degree (-90 through 90)
        /// </summary>
        [Description( "Gets or sets the degree (-360 through 360)" ), Browsable( true )]
        public int Degree
        {
            get
            {
                // Integer division truncates toward zero, so -162605 seconds gives -45; the sign
                // shows up only here, because Minute and Second use the absolute value.
                return this.value / SecondsPerDegree;
            }
        }

        /// <summary>
        /// Gets the minute (0 through 59)
        /// </summary>
        [Description( "Gets or sets the minute (0 through 59)" ), Browsable( true )]
        public int Minute
        {
            get
            {
                // The absolute value keeps the minute within 0 through 59 for southern values;
                // -162605 gives 10.
                return Math.Abs( value ) / SecondsPerMinute % MinutesPerDegree;
            }
        }

        /// <summary>
        /// Gets the second (0 through 59)
        /// </summary>
        [Description( "Gets or sets the second (0 through 59)" ), Browsable( true )]
        public int Second
        {
            get
            {
                // This follows the same absolute-value rule as Minute; -162605 gives 5.
                return Math.Abs( value ) % SecondsPerMinute;
            }
        }

        /// <summary>
        /// Gets the degrees as double (-90 through 90)
        /// </summary>
        [Description( "Gets the degrees (-360 through 360)" ), Browsable( false )]
        public double Degrees
        {
            get
            {
                // Fractional degrees are returned without rounding: 162605 / 3600 = 45.168055...
                return ( ( double )value / SecondsPerDegree );
            }
        }

        /// <summary>
        /// Gets the total number od seconds
        /// </summary>
        [Description( "Gets the total number od seconds" ), Browsable( false )]
        public int TotalSeconds
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Gets the total number minutes
        /// </summary>
        [Description( "Gets the total number minutes" ), Browsable( false )]
        public int TotalMinutes
        {
            get
            {
                // This truncates toward zero: -90 seconds gives -1, not -2.
                return this.value / SecondsPerMinute;
            }
        }

        // privates
        private static int Constrain( int value )
        {
            // 90 × 3600 = 324000 seconds.
            const int maxValue = maxDegree * SecondsPerDegree;
            const int minValue = -maxValue;

            if ( value > maxValue )
            {
                value = maxValue;
            }

            if ( value < minValue )
            {
                value = minValue;
            }

            return value;
        }

        // public funcs

        /// <summary>
        /// Adds a GPSPosition with degrees
        /// </summary>
        /// <param name="Degrees">GPSPosition in degrees to be added</param>
        /// <returns>New GPSPosition with added time</returns>
        public GPSLatitude AddDegrees( int Degrees )
        {
            // Results beyond the range stop at the pole instead of wrapping: 80° plus 20 degrees
            // gives 90°N.
            return new GPSLatitude( value + Degrees * SecondsPerDegree );
        }

        /// <summary>
        /// Adds a GPSPosition with minutes
        /// </summary>
        /// <param name="Minutes">GPSPosition in minutes to be added</param>
        /// <returns>New GPSPosition with added time</returns>
        public GPSLatitude AddMinutes( int Minutes )
        {
            return new GPSLatitude( value + Minutes * SecondsPerMinute );
        }

        /// <summary>
        /// Adds a GPSPosition with seconds
        /// </summary>
        /// <param name="Seconds">GPSPosition in seconds to be added</param>
        /// <returns>New GPSPosition with added time</returns>
        public GPSLatitude AddSeconds( int Seconds )
        {
            return new GPSLatitude( value + Seconds );
        }

        #region IComparable<GPSLatitude> Members

        /// <summary>
        /// Compares the object with another instance of this class
        /// </summary>
        /// <param name="other">Instance to be comapred with</param>
        /// <returns>
        /// -1 if this instance is smaler, 0 if the instances are equal,
        /// 1 if this instance is greater
        /// </returns>
        public int CompareTo( GPSLatitude other )
        {
            // Values are ordered from south to north by their signed seconds.
            return value.CompareTo( other.value );
        }

        #endregion

        /// <summary>
        /// Converts the Position to a culture sensitive string
        /// </summary>
        /// <returns>Culture sensitive string</returns>
        public override string ToString()
        {
            string format = "{0}°{1:D2}'{2:D2}\"{3}";
            // The hemisphere letter follows the sign of the total, not of Degree, because Degree
            // truncates to 0 below one degree: -1800 seconds prints 0°30'00"S.
            object[] parameters = new object[] { Math.Abs( Degree ), Minute, Second, value < 0 ? "S" : "N" };
            return String.Format( format, parameters );
        }

        #region IComparer<GPSLatitude> Members

        /// <summary>
        /// Compares two instances of this class
        /// </summary>
        /// <param name="x">First instance</param>
        /// <param name="y">Second instance</param>
        /// <returns>
        /// -1 if x is smaler, 0 if the instances are equal,
        /// 1 if x is greater
        /// </returns>
        public int Compare( GPSLatitude x, GPSLatitude y )
        {
            // This ignores the instance it is called on, so any value, such as Zero, can serve as
            // the comparer.
            return x.CompareTo( y );
        }

        #endregion

        #region IEquatable<GPSLatitude> Members

        /// <summary>
        /// Checks whether this instance equals another instance
        /// </summary>
        /// <param name="other">Instance to be compared with</param>
        /// <returns>True if equal, false if not</returns>
        public bool Equals( GPSLatitude other )
        {
            return value == other.value;
        }
        #endregion

        public override int GetHashCode()
        {
            return value ^ base.GetHashCode();
        }

        public override bool Equals( object obj )
        {
            // Unboxes and defers to ==, so boxed and unboxed equality agree.
            return ( obj is GPSLatitude ) && ( this == ( ( GPSLatitude )obj ) );

        }

        // operators
        public static bool operator !=( GPSLatitude x, GPSLatitude y )
        {
            return !( x.value == y.value );
        }

        public static bool operator ==( GPSLatitude x, GPSLatitude y )
        {
            return x.value == y.value;
        }

        public static bool operator <=( GPSLatitude x, GPSLatitude y )
        {
            return x.value <= y.value;
        }

        public static bool operator >=( GPSLatitude x, GPSLatitude y )
        {
            return x.value >= y.value;
        }

        public static bool operator >( GPSLatitude x, GPSLatitude y )
        {
            return x.value > y.value;
        }

        public static bool operator <( GPSLatitude x, GPSLatitude y )
        {
            return x.value < y.value;
        }

        /// <summary>
        /// Sums are clamped like every other result, so adding two latitudes never leaves the ±90
        /// degree range.
        /// </summary>
        public static GPSLatitude operator +( GPSLatitude x, GPSLatitude y )
        {
            return new GPSLatitude( x.value + y.value );
        }

        public static GPSLatitude operator -( GPSLatitude x, GPSLatitude y )
        {
            return new GPSLatitude( x.value - y.value );
        }

        public static GPSLatitude operator *( GPSLatitude x, int y )
        {
            return new GPSLatitude( x.value * y );
        }

        public static GPSLatitude operator *( int x, GPSLatitude y )
        {
            return new GPSLatitude( x * y.value );
        }

        public static GPSLatitude operator /( GPSLatitude x, int y )
        {
            // Integer division truncates toward zero, and a divisor of zero throws
            // DivideByZeroException.
            return new GPSLatitude( x.value / y );
        }
    }
}
