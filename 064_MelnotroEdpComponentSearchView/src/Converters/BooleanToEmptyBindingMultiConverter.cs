/*
 * Passes the first bound value through, but gives null when the second value is a bool set to
 * false; a second value that is not a bool leaves the first value as it is.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Melnotro.Edp.ComponentSearch.View.Converters
{
    public class BooleanToEmptyBindingMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An array with fewer than two values throws on the index, and values[0] itself is
            // never checked.
            if (!(values[1] is bool))
            {
                return values[0];
            }
            return ((bool)values[1] == false) ? (object)null : values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
