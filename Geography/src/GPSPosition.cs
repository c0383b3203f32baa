using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Geography
{
    /// <summary>
    /// Represents a degree based position on the earth
    /// </summary>
    [ComVisible( true ), TypeConverter( typeof( GPSPositionConverter ) )]
    public struct GPSPosition
    {
        // the position
        private GPSLongitude longitude;
        private GPSLatitude latitude;

        /// <summary>
        /// Creates a new object initialized with the arguments
        /// </summary>
        public GPSPosition( GPSLongitude longitude, GPSLatitude latitude )
        {
            // Each part arrives already clamped to its own range, so the pair needs no further
            // check.
            this.longitude = longitude;
            this.latitude = latitude;
        }

        // Properties
        public GPSLongitude Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        public GPSLatitude Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        // public funcs

        /// <summary>
        /// Converts the Position to a culture sensitive string
        /// </summary>
        /// <returns>Culture sensitive string</returns>
        public override string ToString()
        {
            // Longitude comes first, then latitude, for example 12°30'15"E, 45°10'05"N.
            return longitude.ToString() + ", " + latitude.ToString();
        }

        /// <summary>
        /// Implements the base Object::Equals Methods
        /// </summary>
        /// <returns>True if equal, false if not</returns>
        public override bool Equals( object obj )
        {
            // Unboxes and defers to ==, so boxed and unboxed equality agree.
            return ( obj is GPSPosition ) && ( this == ( ( GPSPosition )obj ) );
        }

        /// <summary>
        /// Implements de base Object::GetHashCode Method
        /// </summary>
        /// <returns>A proper hash code for GPSPosition</returns>
        public override int GetHashCode()
        {
            // Combines the hash codes of the parts, so positions that are equal under == always
            // hash alike.
            return longitude.GetHashCode() ^ latitude.GetHashCode();
        }

        /// <summary>
        /// Returns a new position with the value added
        /// </summary>
        /// <param name="longitude">Value to be added</param>
        /// <returns>The new position</returns>
        public GPSPosition Add( GPSLongitude longitude )
        {
            // Each part stops at its own limit, so going past 180 degrees of longitude never
            // spills into latitude.
            return new GPSPosition( this.longitude + longitude, latitude );
        }

        /// <summary>
        /// Returns a new position with the value added
        /// </summary>
        /// <param name="latitude">Value to be added</param>
        /// <returns>The new position</returns>
        public GPSPosition Add( GPSLatitude latitude )
        {
            return new GPSPosition( longitude, this.latitude + latitude );
        }

        /// <summary>
        /// Returns a new position with the values added
        /// </summary>
        /// <param name="longitude">Value to be added</param>
        /// <param name="latitude">Value to be added</param>
        /// <returns>The new position</returns>
        public GPSPosition Add( GPSLongitude longitude, GPSLatitude latitude )
        {
            return new GPSPosition( this.longitude + longitude, this.latitude + latitude );
        }

        public static GPSPosition operator +( GPSPosition x, GPSPosition y )
        {
            return new GPSPosition( x.longitude + y.longitude, x.latitude + y.latitude );
        }

        public static GPSPosition operator -( GPSPosition x, GPSPosition y )
        {
            // The difference is taken per part and clamped, so it holds only offsets within ±180
            // and ±90 degrees.
            return new GPSPosition( x.longitude - y.longitude, x.latitude - y.latitude );
        }

        /// <summary>
        /// Implements != operator
        /// </summary>
        /// <param name="x">Left operand</param>
        /// <param name="y">Right operand</param>
        /// <returns>true if operands are different</returns>
        public static bool operator !=( GPSPosition x, GPSPosition y )
        {
            // Unequal when either part differs, which is the exact negation of ==.
            return ( x.longitude != y.longitude ) || ( x.latitude != y.latitude );
        }

        // operators

        /// <summary>
        /// Implements == operator
        /// </summary>
        /// <param name="x">Left operand</param>
        /// <param name="y">Right operand</param>
        /// <returns>true if operands are equal</returns>
        public static bool operator ==( GPSPosition x, GPSPosition y )
        {
            return ( x.longitude == y.longitude ) && ( x.latitude == y.latitude );
        }
    }

}
