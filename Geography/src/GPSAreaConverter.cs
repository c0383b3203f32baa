/*
 * Lets designers and code serialization treat GPSArea as an expandable value. It lists the
 * Position, Width and Height properties in that order and rebuilds an area from their edited
 * values. It also parses a braced string of twelve integers and describes an area as a constructor
 * call. Parsing, CreateInstance and ConvertTo all use the same three-argument GPSArea constructor,
 * so they depend on its signature.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Geography {
    public class GPSAreaConverter : TypeConverter {
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) {
            return true;
        }
        public override Object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) {
            // The keys must match the property names that GetProperties exposes. A value of
            // another type makes its cast throw InvalidCastException.
            return new GPSArea( (GPSPosition) propertyValues[ "Position" ],
                                (GPSLongitude) propertyValues[ "Width" ],
                                (GPSLatitude) propertyValues[ "Height" ] );
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
            return true;
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
            // Sort puts these three names first in this order, and any other properties follow
            // alphabetically.
            return properties.Sort(new string[] {  "Position", "Width", "Height" });
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            bool result = (sourceType == typeof(String));
            if (!result) {
                result = base.CanConvertFrom(context, sourceType);
            }
            return result;
        }
        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value) {
            String stringValue = value as String;
            Object result = null;
            if (stringValue != null) {
                    // Clear out the brackets
                    stringValue = stringValue.Replace( '{', ' ' );
                    stringValue = stringValue.Replace( '}', ' ' );
                stringValue = stringValue.Trim();

                // An empty or blank string returns null instead of throwing.
                if (stringValue.Length != 0) {

                    if (culture == null) {
                        culture = CultureInfo.CurrentCulture;
                    }

                    // First extract the 12 components of the position and the size
                    String [] strHmsAngles = stringValue.Split( culture.TextInfo.ListSeparator[0] );
                    // Any other part count falls through and returns null.
                    if( strHmsAngles.Length == 12 ) {
                        int d, m, s;
                        // Convert.ToInt32 parses with the current culture, not the culture
                        // argument. It accepts surrounding spaces and throws FormatException on a
                        // non-numeric part.
                        d = System.Convert.ToInt32( strHmsAngles[0] );
                        m = System.Convert.ToInt32( strHmsAngles[1] );
                        s = System.Convert.ToInt32( strHmsAngles[2] );
                        GPSLongitude lon = new GPSLongitude(d, m, s);
                        d = System.Convert.ToInt32( strHmsAngles[3] );
                        m = System.Convert.ToInt32( strHmsAngles[4] );
                        s = System.Convert.ToInt32( strHmsAngles[5] );

                        GPSLatitude lat = new GPSLatitude(d, m, s);
                        GPSPosition pos = new GPSPosition(lon, lat);
                        d = System.Convert.ToInt32( strHmsAngles[6] );
                        m = System.Convert.ToInt32( strHmsAngles[7] );
                        s = System.Convert.ToInt32( strHmsAngles[8] );
                        lon = new GPSLongitude(d, m, s);
                        d = System.Convert.ToInt32( strHmsAngles[9] );
                        m = System.Convert.ToInt32( strHmsAngles[10] );
                        s = System.Convert.ToInt32( strHmsAngles[11] );
                        lat = new GPSLatitude(d, m, s);
                        result = new GPSArea(pos, lon, lat);
                    }
                }
            }
            else {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }
        public override bool CanConvertTo(ITypeDescriptorContext context,  Type destinationType) {
            // InstanceDescriptor is what designer code generation asks for. Other targets, such as
            // string, go to the base converter.
            bool result = (destinationType == typeof(InstanceDescriptor));
            if (!result)
            {
                result = base.CanConvertTo(context, destinationType);
            }
            return result;
        }
        public override Object ConvertTo(ITypeDescriptorContext context,  CultureInfo culture,  object value,  Type destinationType) {
            Object result = null;
            // The cast runs before the target type is checked, so a value that is not a GPSArea
            // throws even on the base path.
            GPSArea v = ((GPSArea)value);
            if (destinationType == typeof(InstanceDescriptor)) {
                ConstructorInfo ctor = typeof(GPSArea).GetConstructor(new Type[]{typeof(GPSPosition), typeof(GPSLongitude), typeof(GPSLatitude) });
                // The arguments follow the constructor's parameter order, so generated code calls
                // new GPSArea(Position, Width, Height).
                result = new InstanceDescriptor(ctor, new Object[]{v.Position, v.Width, v.Height});
            } else {
                result = base.ConvertTo(context,culture, value, destinationType);
            }
            return result;
        }
    }
}
