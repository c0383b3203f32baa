/*
 * Converts NamedGPSPosition values for design-time editing, code serialization and string parsing,
 * following the same pattern as the GPS converters. The property grid sees Name, then Position,
 * and rebuilds the struct through CreateInstance after an edit. String input is a name followed by
 * six integers. Code output is a call to the (string, GPSPosition) constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Geography
{
    public class NamedGPSPositionConverter : TypeConverter
    {
        /// <summary>
        /// Since NamedGPSPosition is a struct, setting a property on a copy would not reach the
        /// owner's value; returning true makes the grid build a fresh struct through CreateInstance
        /// instead.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // A missing Name entry gives a null name, because casting null to string succeeds.
            return new NamedGPSPosition((string)propertyValues["Name"], (GPSPosition)propertyValues["Position"]);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
            // Name is listed first so the grid's order matches the constructor and the string
            // format.
            return properties.Sort(new string[] { "Name", "Position" });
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
                // With a comma separator, "{Home, {12, 30, 5}, {45, 10, 0}}" becomes "Home,  12,
                // 30, 5 ,  45, 10, 0" after brace replacement and trimming.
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
                    // Exactly seven tokens are required, so a name containing the separator
                    // character yields more tokens and null is returned; braces inside a name turn
                    // into spaces.
                    if (Tokens.Length == 7)
                    {
                        // Convert.ToString returns the token unchanged, so spaces before the first
                        // separator stay in the name: "Home ,12,..." gives "Home ".
                        string Name = Convert.ToString(Tokens[0]);
                        int LongitudeDegree = Convert.ToInt32(Tokens[1]);
                        int LongitudeMinute = Convert.ToInt32(Tokens[2]);
                        int LongitudeSecond = Convert.ToInt32(Tokens[3]);
                        int LatitudeDegree = Convert.ToInt32(Tokens[4]);
                        int LatitudeMinute = Convert.ToInt32(Tokens[5]);
                        int LatitudeSecond = Convert.ToInt32(Tokens[6]);
                        // The token order is name, then longitude degree, minute and second, then
                        // latitude degree, minute and second.
                        result = new NamedGPSPosition(Name, new GPSPosition(new GPSLongitude(LongitudeDegree, LongitudeMinute, LongitudeSecond), new GPSLatitude(LatitudeDegree, LatitudeMinute, LatitudeSecond)));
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
            // The cast precedes the destination check, so every destination requires a
            // NamedGPSPosition value.
            NamedGPSPosition position = (NamedGPSPosition)value;
            if (destinationType == typeof(InstanceDescriptor))
            {
                // If the (string, GPSPosition) constructor changes signature, GetConstructor
                // returns null and the descriptor carries no usable constructor.
                ConstructorInfo BaseConstructor = typeof(NamedGPSPosition).GetConstructor(new Type[] { typeof(string), typeof(GPSPosition) });
                result = new InstanceDescriptor(BaseConstructor, new object[] { position.Name, position.Position });
            }
            else
            {
                // A string destination goes to the base, which returns ToString, that is, the name
                // alone.
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
    }
}
