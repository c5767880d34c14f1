/*
 * Shows an element only when the bound string has text: null or empty collapses it, and any other
 * string, whitespace included, makes it visible. The value must be a string or null for the cast
 * to succeed.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.ProjectDialogs.UI.Converters;

[ValueConversion(typeof(string), typeof(Visibility))]
public class StringToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (string.IsNullOrEmpty((string)value))
        {
            return Visibility.Collapsed;
        }

        return Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
