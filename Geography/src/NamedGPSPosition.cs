/*
 * A mutable value pairing a display name with a GPSPosition, tied to NamedGPSPositionConverter for
 * conversion; ToString returns only the name, so a default instance yields null.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Geography
{
    [ComVisible(true)]
    [TypeConverter(typeof(NamedGPSPositionConverter))]
    public struct NamedGPSPosition
    {
        string name;
        GPSPosition position;

        public NamedGPSPosition(string Name, GPSPosition Position)
        {
            name = Name;
            position = Position;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public GPSPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public override string ToString()
        {
            return name;
        }

    }
}
