using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Geography
{
    /// <summary>
    /// Represents a degree based position on the earth
    /// </summary>
    [ComVisible( true ), TypeConverter( typeof( GPSLongitudeConverter ) )]
    public struct GPSLongitude : IComparable<GPSLongitude>, IComparer<GPSLongitude>, IEquatable<GPSLongitude>
    {
        // Fields
        private const int minDegree = -180;
        /// <summary>
        /// The range is symmetric, so Constrain takes its lower bound as the negated upper bound:
        /// plus or minus 648000 seconds.
        /// </summary>
        private const int maxDegree = 180;

        private const int SecondsPerDegree = 3600;
        private const int SecondsPerMinute = 60;
        private const int MinutesPerDegree = 60;

        /// <summary>
        /// This is the default struct value of 0 seconds, which prints as 0°00'00"E.
        /// </summary>
        public static readonly GPSLongitude Zero = new GPSLongitude();
        public static readonly GPSLongitude MinValue = new GPSLongitude(minDegree, 0, 0);
        public static readonly GPSLongitude MaxValue = new GPSLongitude(maxDegree, 0, 0);

        // Data
        private int value;

        // custom constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="TotalSeconds">Initialize with total number of seconds</param>
        public GPSLongitude( int TotalSeconds )
        {
            // Out-of-range totals are clamped, not rejected, so every arithmetic result stays
            // within 180 degrees either side of zero; 700000 becomes 648000.
            this.value = Constrain( TotalSeconds );
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Degree">Used to initialize the degrees (-180 through 180)</param>
        /// <param name="Minute">Used to initialize the minute (0 through 59)</param>
        /// <param name="Second">Used to initialize the second (0 through 59)</param>
        public GPSLongitude( int Degree, int Minute, int Second )
        {
            // Constraint
            if ( Degree < minDegree )
            {
                Degree = minDegree;
                throw new ArgumentOutOfRangeException( "Degree" );
            }

            // Each part is checked on its own, so 180 degrees with a nonzero minute passes here
            // and the total is clamped below: 180, 30, 0 gives 649800 seconds, stored as 648000.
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

            // Minute and second stay below 60 so each combination maps to one total; 12, 30, 15
            // gives 43200 + 1800 + 15 = 45015 seconds.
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
        /// Gets the degree (-180 through 180)
        /// </summary>
        [Description( "Gets or sets the degree (-360 through 360)" ), Browsable( true )]
        public int Degree
        {
            get
            {
                // Integer division truncates toward zero, so -45015 seconds gives -12; the sign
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
                // The absolute value keeps the minute within 0 through 59 for western values;
                // -45015 gives 30.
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
                // This follows the same absolute-value rule as Minute; -45015 gives 15.
                return Math.Abs( value ) % SecondsPerMinute;
            }
        }

        /// <summary>
        /// Gets the degrees as double
        /// </summary>
        [Description( "Gets the degrees as double" ), Browsable( false )]
        public double Degrees
        {
            get
            {
                // Fractional degrees are returned without rounding: 45015 / 3600 = 12.504166...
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
            // 180 × 3600 = 648000 seconds.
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
        public GPSLongitude AddDegrees( int Degrees )
        {
            // Results beyond the range stop at the bound instead of wrapping: 170° plus 20 degrees
            // gives 180°E, not 170°W.
            return new GPSLongitude( value + Degrees * SecondsPerDegree );
        }

        /// <summary>
        /// Adds a GPSPosition with minutes
        /// </summary>
        /// <param name="Minutes">GPSPosition in minutes to be added</param>
        /// <returns>New GPSPosition with added time</returns>
        public GPSLongitude AddMinutes( int Minutes )
        {
            return new GPSLongitude( value + Minutes * SecondsPerMinute );
        }

        /// <summary>
        /// Adds a GPSPosition with seconds
        /// </summary>
        /// <param name="Seconds">GPSPosition in seconds to be added</param>
        /// <returns>New GPSPosition with added time</returns>
        public GPSLongitude AddSeconds( int Seconds )
        {
            return new GPSLongitude( value + Seconds );
        }

        #region IComparable<GPSLongitude> Members

        /// <summary>
        /// Compares the object with another instance of this class
        /// </summary>
        /// <param name="other">Instance to be comapred with</param>
        /// <returns>
        /// -1 if this instance is smaler, 0 if the instances are equal,
        /// 1 if this instance is greater
        /// </returns>
        public int CompareTo( GPSLongitude other )
        {
            // Values are ordered from west to east by their signed seconds.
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
            // truncates to 0 below one degree: -1800 seconds prints 0°30'00"W.
            object[] parameters = new object[] { Math.Abs( Degree ), Minute, Second, value < 0 ? "W" : "E" };
            return String.Format( format, parameters );
        }

        #region IComparer<GPSLongitude> Members

        /// <summary>
        /// Compares two instances of this class
        /// </summary>
        /// <param name="x">First instance</param>
        /// <param name="y">Second instance</param>
        /// <returns>
        /// -1 if x is smaler, 0 if the instances are equal,
        /// 1 if x is greater
        /// </returns>
        public int Compare( GPSLongitude x, GPSLongitude y )
        {
            // This ignores the instance it is called on, so any value, such as Zero, can serve as
            // the comparer.
            return x.CompareTo( y );
        }

        #endregion

        #region IEquatable<GPSLongitude> Members

        /// <summary>
        /// Checks whether this instance equals another instance
        /// </summary>
        /// <param name="other">Instance to be compared with</param>
        /// <returns>True if equal, false if not</returns>
        public bool Equals( GPSLongitude other )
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
            return ( obj is GPSLongitude ) && ( this == ( ( GPSLongitude )obj ) );

        }

        // operators
        public static bool operator !=( GPSLongitude x, GPSLongitude y )
        {
            return !( x.value == y.value );
        }

        public static bool operator ==( GPSLongitude x, GPSLongitude y )
        {
            return x.value == y.value;
        }

        public static bool operator <=( GPSLongitude x, GPSLongitude y )
        {
            return x.value <= y.value;
        }

        public static bool operator >=( GPSLongitude x, GPSLongitude y )
        {
            return x.value >= y.value;
        }

        public static bool operator >( GPSLongitude x, GPSLongitude y )
        {
            return x.value > y.value;
        }

        public static bool operator <( GPSLongitude x, GPSLongitude y )
        {
            return x.value < y.value;
        }

        /// <summary>
        /// Sums are clamped like every other result, so adding two longitudes never leaves the ±180
        /// degree range.
        /// </summary>
        public static GPSLongitude operator +( GPSLongitude x, GPSLongitude y )
        {
            return new GPSLongitude( x.value + y.value );
        }

        public static GPSLongitude operator -( GPSLongitude x, GPSLongitude y )
        {
            return new GPSLongitude( x.value - y.value );
        }

        public static GPSLongitude operator *( GPSLongitude x, int y )
        {
            return new GPSLongitude( x.value * y );
        }

        public static GPSLongitude operator *( int x, GPSLongitude y )
        {
            return new GPSLongitude( x * y.value );
        }

        public static GPSLongitude operator /( GPSLongitude x, int y )
        {
            // Integer division truncates toward zero, and a divisor of zero throws
            // DivideByZeroException.
            return new GPSLongitude( x.value / y );
        }
    }
}
