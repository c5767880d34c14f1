/*
 * Lets a boolean binding stand for one enum value. Convert reports whether the value's text equals
 * the converter parameter's text, and ConvertBack writes the parameter back only when the control
 * turns true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PatternsGen
{
    public class EnumConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return DependencyProperty.UnsetValue;
            }

            var valueType = value.ToString();
            var paramValue = parameter.ToString();

            return valueType.Equals(paramValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A false value leaves the source unchanged, so only the option being switched on
            // writes its value.
            if (value.Equals(false))
            {
                return Binding.DoNothing;
            }

            return parameter;
        }
    }
}
