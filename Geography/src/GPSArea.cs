/*
 * Models a latitude/longitude rectangle as a corner GPSPosition plus a longitude width and a
 * latitude height, with a containment test and field-by-field equality. The corner is the minimum
 * corner, because Contains measures width and height from it toward greater longitude and
 * latitude.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Geography
{
    [ComVisible( true ), TypeConverter( typeof( GPSAreaConverter ) )]
    public struct GPSArea
    {
        private GPSPosition position;
        private GPSLongitude width;
        private GPSLatitude height;

        public GPSArea( GPSPosition Position, GPSLongitude Width, GPSLatitude Height )
        {
            // Negative sizes are rejected only here, and the Width and Height setters store any
            // value.
            if ( Width < GPSLongitude.Zero )
            {
                throw new ArgumentException( "Width" );
            }

            if ( Height < GPSLatitude.Zero )
            {
                throw new ArgumentException( "Height" );
            }

            position = Position;
            width = Width;
            height = Height;
        }

        public GPSPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public GPSLongitude Width
        {
            get { return width; }
            set { width = value; }
        }

        public GPSLatitude Height
        {
            get { return height; }
            set { height = value; }
        }

        public bool IsEmpty
        {
            get
            {
                // True if either side is zero, yet Contains still matches points that lie on such
                // a zero-width or zero-height strip.
                return width == GPSLongitude.Zero || Height == GPSLatitude.Zero;
            }
        }

        public override bool Equals( object obj )
        {
            return ( obj is GPSArea ) && ( this == ( ( GPSArea )obj ) );

        }
        public override int GetHashCode()
        {
            return position.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode();
        }

        public bool Contains( GPSPosition Position )
        {
            // All four bounds are inclusive, and the corner-plus-size sums stop at 90° latitude
            // and 180° longitude. Example: with corner 10°N 20°E, height 1° and width 2°, the
            // point 11°N 22°E is inside but 11°00'01"N is not.
            return (     Position.Latitude >= position.Latitude
                      && Position.Latitude <= ( position.Latitude + height )
                      && Position.Longitude >= position.Longitude
                      && Position.Longitude <= ( position.Longitude + width )
                   );
        }

        public override string ToString()
        {
            return position.ToString() + " " + width.ToString() + " " + height.ToString();
        }

        public static bool operator !=( GPSArea x, GPSArea y )
        {
            // Every field is compared, so two empty areas at different corners are unequal.
            return x.position != y.position || x.width != y.width || x.height != y.height;
        }

        public static bool operator ==( GPSArea x, GPSArea y )
        {
            return x.position == y.position && x.width == y.width && x.height == y.height;
        }
    }
}
