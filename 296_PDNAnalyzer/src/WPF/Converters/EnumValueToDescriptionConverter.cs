/*
 * Shows an enum value as the text of the Description attribute on its member, falling back to the
 * member name; values that are not enums pass through unchanged. Converting back always yields an
 * empty string.
 */
using PDNA.DataModel;
using PDNAnalyzer.WPF.Display;
using System;
using System.Windows.Data;

namespace PDNAnalyzer.WPF.Converters
{
    [ValueConversion(typeof(object), typeof(string))]
    class EnumValueToDescriptionConverter : IValueConverter
    {
        string GetEnumDescription(Enum enumObj)
        {
            // GetField looks the member up by its ToString text, so this relies on the value
            // naming exactly one declared member.
            var fieldInfo = enumObj.GetType().GetField(enumObj.ToString());
            var attribArray = fieldInfo.GetCustomAttributes(false);
            if (attribArray.Length == 0)
            {
                return enumObj.ToString();
            }
            // Only the first custom attribute is inspected; if it is not a DescriptionAttribute,
            // the member name is used even when a description is declared later.
            var attrib = attribArray[0] as System.ComponentModel.DescriptionAttribute;
            return attrib != null ? attrib.Description : enumObj.ToString();
        }

        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (value is Enum)
            {
                return GetEnumDescription((Enum)value);
            }
            return value;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
