/*
 * Three TypeConverter classes handle longitude, latitude and position values for the component
 * model. Each one exposes the value's properties in a fixed order and rebuilds a new value from
 * edited property values through CreateInstance. It parses a string split on the first character
 * of the culture's list separator. It can also turn a value into an InstanceDescriptor that names
 * a public constructor and its arguments. The longitude and latitude converters read degree,
 * minute and second as three integers. The position converter reads six, longitude first, and
 * builds the pair from the two component constructors.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Geography
{
    /// <summary>
    /// Handles GPSLongitude values; any source or destination type not matched here is passed to
    /// the TypeConverter base.
    /// </summary>
    public class GPSLongitudeConverter : TypeConverter
    {
        /// <summary>
        /// Returning true makes a property grid rebuild the whole value through CreateInstance when
        /// one sub-property is edited, instead of setting that property on the existing value.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // The dictionary holds the current value of each property by name; Degree, Minute and
            // Second must each be present as a boxed int, or the unboxing cast throws.
            return new GPSLongitude((int)propertyValues["Degree"], (int)propertyValues["Minute"], (int)propertyValues["Second"]);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
            // Sort with a name list puts these names first, in this order, so the grid always
            // shows degree, minute, second whatever the default ordering is.
            return properties.Sort(new string[] { "Degree", "Minute", "Second" });
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are handled here; other source types get the base answer.
            bool result = (sourceType == typeof(string));
            if (!result) result = base.CanConvertFrom(context, sourceType);
            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            object result = null;
            if (strValue != null)
            {
                // Trimming first makes a whitespace-only string count as empty, and then null is
                // returned.
                strValue = strValue.Trim();
                if (strValue.Length > 0)
                {
                    // A null culture falls back to the current culture, so the separator then
                    // depends on the thread's culture settings.
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }
                  
                    // Only the first character of the list separator is used; with a comma
                    // separator, "12, 30, 5" splits into "12", " 30" and " 5".
                    string[] Tokens = strValue.Split(new char[] { culture.TextInfo.ListSeparator[0] });
                    // Any token count other than three leaves result null, and null is returned.
                    if (Tokens.Length == 3)
                    {
                        // Convert.ToInt32 accepts surrounding whitespace and a sign, so " 30"
                        // parses as 30; a non-numeric token throws FormatException and an
                        // out-of-range one throws OverflowException. It parses with the current
                        // culture, not the culture argument.
                        int Degree = Convert.ToInt32(Tokens[0]);
                        int Minute = Convert.ToInt32(Tokens[1]);
                        int Second = Convert.ToInt32(Tokens[2]);
                        result = new GPSLongitude(Degree, Minute, Second);
                    }
                }
            }
            else
            {
                // Non-string input, including null, goes to the base, which throws
                // NotSupportedException for anything it cannot convert.
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // InstanceDescriptor is what lets designer serialization emit "new
            // GPSLongitude(totalSeconds)".
            bool result = (destinationType == typeof(InstanceDescriptor));
            if (!result) result = base.CanConvertTo(context, destinationType);
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = null;
            // The cast runs before the destination check, so value must be a GPSLongitude for
            // every destination type, including those passed to the base.
            GPSLongitude longitude = (GPSLongitude)value;
            if (destinationType == typeof(InstanceDescriptor))
            {
                // Depends on the public (int TotalSeconds) constructor, which keeps the sign of
                // values below one degree; if it is removed or changed, GetConstructor yields null
                // and the descriptor is no longer usable.
                ConstructorInfo BaseConstructor = typeof(GPSLongitude).GetConstructor(new Type[] { typeof(int) });
                // The descriptor carries TotalSeconds as its single argument, so the serialized
                // form is one integer rather than three parts.
                result = new InstanceDescriptor(BaseConstructor, new object[] { longitude.TotalSeconds });
            }
            else
            {
                // Other destinations, such as string, use the base conversion, which relies on the
                // value's ToString.
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
    }

    /// <summary>
    /// Same contract as the longitude converter, applied to GPSLatitude: three list-separated
    /// integers in, a single-argument TotalSeconds constructor call out.
    /// </summary>
    public class GPSLatitudeConverter : TypeConverter
    {
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Uses the same property names as the longitude converter, so the grid must supply
            // Degree, Minute and Second as ints here too.
            return new GPSLatitude((int)propertyValues["Degree"], (int)propertyValues["Minute"], (int)propertyValues["Second"]);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
            return properties.Sort(new string[] { "Degree", "Minute", "Second" });
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = (sourceType == typeof(string));
            if (!result) result = base.CanConvertFrom(context, sourceType);
            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            object result = null;
            if (strValue != null)
            {
                strValue = strValue.Trim();
                if (strValue.Length > 0)
                {
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }

                    // With a semicolon separator, "45;10;0" gives three tokens and GPSLatitude(45,
                    // 10, 0), while "45,10,0" gives one token and null.
                    string[] Tokens = strValue.Split(new char[] { culture.TextInfo.ListSeparator[0] });
                    if (Tokens.Length == 3)
                    {
                        int Degree = Convert.ToInt32(Tokens[0]);
                        int Minute = Convert.ToInt32(Tokens[1]);
                        int Second = Convert.ToInt32(Tokens[2]);
                        result = new GPSLatitude(Degree, Minute, Second);
                    }
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = (destinationType == typeof(InstanceDescriptor));
            if (!result) result = base.CanConvertTo(context, destinationType);
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = null;
            GPSLatitude latitude = (GPSLatitude)value;
            if (destinationType == typeof(InstanceDescriptor))
            {
                // As on the longitude path, the latitude is rebuilt from its total seconds through
                // the one-int constructor.
                ConstructorInfo BaseConstructor = typeof(GPSLatitude).GetConstructor(new Type[] { typeof(int) });
                result = new InstanceDescriptor(BaseConstructor, new object[] { latitude.TotalSeconds });
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
    }

    /// <summary>
    /// Handles GPSPosition as a pair of longitude and latitude; its string form is six integers and
    /// its code form is a constructor call with two arguments.
    /// </summary>
    public class GPSPositionConverter : TypeConverter
    {
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // The Longitude and Latitude entries must already be GPSLongitude and GPSLatitude
            // instances for these casts to succeed.
            return new GPSPosition((GPSLongitude)propertyValues["Longitude"], (GPSLatitude)propertyValues["Latitude"]);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
            // Listing Longitude first overrides the alphabetical order, which would show Latitude
            // first, so the grid matches the constructor's argument order and the string format.
            return properties.Sort(new string[]{ "Longitude", "Latitude" });
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = (sourceType == typeof(string));
            if (!result) result = base.CanConvertFrom(context, sourceType);
            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            object result = null;
            if (strValue != null)
            {
                // Braces become spaces rather than being removed, so "{12, 30, 5}, {45, 10, 0}"
                // becomes " 12, 30, 5 ,  45, 10, 0 "; Trim and Convert.ToInt32 absorb the extra
                // spaces, and braces anywhere are treated alike.
                strValue = strValue.Replace('{', ' ');
                strValue = strValue.Replace('}', ' ');
                strValue = strValue.Trim();
                if (strValue.Length > 0)
                {
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }

                    string[] Tokens = strValue.Split(new char[] { culture.TextInfo.ListSeparator[0] });
                    // Tokens 0 to 2 are the longitude and 3 to 5 the latitude; braces are
                    // optional, so "12,30,5,45,10,0" parses too, and any other count returns null.
                    if (Tokens.Length == 6)
                    {
                        int LongitudeDegree = Convert.ToInt32(Tokens[0]);
                        int LongitudeMinute = Convert.ToInt32(Tokens[1]);
                        int LongitudeSecond = Convert.ToInt32(Tokens[2]);
                        int LatitudeDegree = Convert.ToInt32(Tokens[3]);
                        int LatitudeMinute = Convert.ToInt32(Tokens[4]);
                        int LatitudeSecond = Convert.ToInt32(Tokens[5]);
                        result = new GPSPosition(new GPSLongitude(LongitudeDegree, LongitudeMinute, LongitudeSecond), new GPSLatitude(LatitudeDegree, LatitudeMinute, LatitudeSecond));
                    }
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = (destinationType == typeof(InstanceDescriptor));
            if (!result) result = base.CanConvertTo(context, destinationType);
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = null;
            // The cast again precedes the destination check, so every destination requires a
            // GPSPosition value.
            GPSPosition position = (GPSPosition)value;
            if (destinationType == typeof(InstanceDescriptor))
            {
                ConstructorInfo BaseConstructor = typeof(GPSPosition).GetConstructor(new Type[] { typeof(GPSLongitude), typeof(GPSLatitude) });
                // The arguments are the component values themselves, so the code serializer also
                // has to express a GPSLongitude and a GPSLatitude.
                result = new InstanceDescriptor(BaseConstructor, new object[]{ position.Longitude, position.Latitude });
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
    }
}
