/*
 * Tracks a selected cell in a grid laid over a geographic area, held as a longitude column index
 * and a latitude row index, each clamped to [0, count-1]. The property setters clamp their input
 * and raise Changed only when the stored value actually differs. The
 * BeginModyfication/EndModyfication pair turns notification off and back on, so several updates
 * can be announced once. GPSPosition turns the two indices into the centre point of the selected
 * cell. GetArray and SetArray pack and unpack the indices as a record of Size bytes, and Reset
 * zeroes them.
 */
using System;
using System.Windows.Forms;

using WELTERIX.Interfaces;
using Geography;

namespace WELTERIX.Devices.Astro
{
    /// <summary>
    /// Share localization for afternoon ans sunset
    /// </summary>
    public class Localization : ISupportValueModyfication, IResetValue, ISupportImageMapCration
    {

        #region Local values

            /// <summary>
            /// The area the grid divides; GPSPosition offsets from its Position using its Width and
            /// Height.
            /// </summary>
            private Geography.GPSArea gpsArea;

            private int longitude;
            private int latitude;

            /// <summary>
            /// Column and row counts. Every constructor keeps them at 1 or more, so the clamp upper
            /// bound of count-1 is always a valid index.
            /// </summary>
            private int longitudes;
            private int latitudes;

        #endregion

        #region Publis properties GPSArea

            public Geography.GPSArea GPSArea
            {
                get
                {
                    return gpsArea;
                }
                set
                {
                    // Replacing the area does not touch the indices or counts; only a different
                    // value raises Changed.
                    if (gpsArea != value)
                    {
                        gpsArea = value;
                        OnChanged(EventArgs.Empty);
                    }
                }
            }

        #endregion

        #region Value modyfication routines

            public int Longitude
            {
                get
                {
                    return longitude;
                }
                set
                {
                    // Lower bound first, then upper. With longitudes = 8, a value of -3 becomes 0
                    // and a value of 12 becomes 7.
                    value = (value >= 0) ? value : 0;
                    value = (value < longitudes) ? value : (longitudes - 1);
                    if (longitude != value)
                    {
                        longitude = value;
                        OnChanged(EventArgs.Empty);
                    }
                }
            }

            public int Latitude
            {
                get
                {
                    return latitude;
                }
                set
                {
                    value = (value >= 0) ? value : 0;
                    // Same clamp as Longitude, against latitudes.
                    value = (value < latitudes) ? value : (latitudes - 1);
                    if (latitude != value)
                    {
                        latitude = value;
                        OnChanged(EventArgs.Empty);
                    }
                }
            }

        #endregion

        #region Publuc read-only properties

            public int Longitudes
            {
                get
                {
                    return longitudes;
                }
            }

            public int Latitudes
            {
                get
                {
                    return latitudes;
                }
            }

        #endregion
        
        #region Public read-only properties
            /// <summary>
            /// Return current position as Geography.GPSPosition
            /// </summary>
            public Geography.GPSPosition GPSPosition
            {
                get
                {
                    // A half cell is Width/longitudes/2, so (2i+1) half cells is the centre of
                    // column i. Rows are counted from the far edge: with Height 60 and latitudes 3
                    // the half cell is 10, latitude 0 gives 5*10=50, and latitude 2 gives 1*10=10.
                    // For columns, Width 80 with longitudes 4 puts longitude 1 at 3*10=30.
                    return gpsArea.Position.Add((2 * longitude + 1) * (gpsArea.Width / longitudes / 2), (2 * (latitudes - latitude) - 1) * (gpsArea.Height / latitudes / 2));
                }
            }

        #endregion

        #region Public properties

            /// <summary>
            /// Byte length that GetArray produces and SetArray requires: one byte per index.
            /// </summary>
            public virtual int Size
            {
                get
                {
                    return 2;
                }
            }

        #endregion
        #region Constructors

            public Localization()
            {
                longitudes = 1;
                latitudes = 1;

                longitude = 0;
                latitude = 0;

                gpsArea = new GPSArea();
            }

            /// <summary>
            /// Counts that are not positive become 1. The indices start at 0 and the area is stored
            /// as passed.
            /// </summary>
            public Localization(int Longitudes, int Latitudes, Geography.GPSArea GPSArea)
            {
                longitudes = (Longitudes > 0) ? Longitudes : 1;
                latitudes = (Latitudes > 0) ? Latitudes : 1;

                longitude = 0;
                latitude = 0;

                gpsArea = GPSArea;
            }

            /// <summary>
            /// The indices are clamped exactly as in the setters, but no Changed event is raised
            /// during construction.
            /// </summary>
            public Localization(int Longitude, int Latitude, int Longitudes, int Latitudes, Geography.GPSArea GPSArea)
            {
                longitudes = (Longitudes > 0) ? Longitudes : 1;
                latitudes = (Latitudes > 0) ? Latitudes : 1;

                longitude = Longitude;
                longitude = (longitude >= 0 ) ? longitude : 0;
                longitude = (longitude < longitudes) ? longitude : (longitudes - 1);

                latitude = Latitude;
                latitude = (latitude >= 0) ? latitude : 0;
                latitude = (latitude < latitudes) ? latitude : (latitudes - 1);

                gpsArea = GPSArea;
            }

        #endregion

        #region Public methods

            /// <summary>
            /// Only the indices are zeroed; the counts and the area stay. The event still depends
            /// on allowNotify.
            /// </summary>
            public void Reset(bool NotifyAfterReset)
            {
                longitude = 0;
                latitude = 0;

                if (NotifyAfterReset)
                {
                    OnChanged(EventArgs.Empty);
                }
            }

        #endregion

        #region ISupportValueModyfication Members

            void ISupportValueModyfication.BeginModyfication()
            {
                // While this is false, OnChanged raises nothing and changes are not queued, so
                // only EndModyfication(true) announces them.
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

        #region ISupportByteArrayReadWrite

            public byte[] GetArray()
            {
                byte[] result = new byte[Size];
                // Longitude goes first and latitude second, the same order SetArray reads them.
                result[0] = (byte)longitude;
                result[1] = (byte)latitude;
                return result;
            }

            public bool SetArray(byte[] Array)
            {
                bool result =  false;
                // A null array or one of the wrong length returns false and leaves the state
                // unchanged.
                if ( Array != null && Array.Length == Size)
                {
                    result = true;

                    int tmp = Array[0];
                    // An out-of-range byte resets only its own index to 0 and fails the call,
                    // while the other byte is still applied. With longitudes 4 and latitudes 3,
                    // {5,2} gives longitude 0 and latitude 2, returns false and raises no event.
                    if ((tmp >= 0) && (tmp < longitudes))
                    {
                        longitude = tmp;
                    }
                    else
                    {
                        longitude = 0;
                        result = false;
                    }

                    tmp = Array[1];
                    if ((tmp >= 0) && (tmp < latitudes))
                    {
                        latitude = tmp;
                    }
                    else
                    {
                        latitude = 0;
                        result = false;
                    }

                    if (result)
                    {
                        OnChanged(EventArgs.Empty);
                    }
                }
                return result;
            }

        #endregion

        #region ISupportImageMapCration Members

            /// <summary>
            /// Prints the indices as, for example, "(3,1)".
            /// </summary>
            public override string ToString()
            {
                return "(" + longitude.ToString() + "," + latitude.ToString() + ")";
            }

        #endregion

        #region EventsHandler Define Changed

                /// <summary>
                /// Shared by OnChanged and the modification pair.
                /// </summary>
                private bool allowNotify = true;
                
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
                /// Raises the event only when it has subscribers and notifications are enabled.
                /// </summary>
                protected void OnChanged(EventArgs e)
                {
                    if (changed != null && allowNotify)
                    {
                        changed(this, e);
                    }
                }
        #endregion
    }
}
