/*
 * Binds an enum value to a radio-style boolean. Convert is true when the value equals the
 * parameter. ConvertBack returns the parameter when checked; otherwise Binding.DoNothing leaves
 * the source unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.OptionsPages.Service.Converter
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Equals(true) ? parameter : Binding.DoNothing;
        }
    }
}
