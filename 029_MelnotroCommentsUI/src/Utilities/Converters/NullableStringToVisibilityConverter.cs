/*
 * Maps a string to Visibility for one-way WPF bindings: a non-empty string shows, a null or empty
 * string collapses, and a parameter of "Inverted" swaps the string result.
 */
using Melnotro.Comments.Helpers;
using System;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Comments.UI.Utilities.Converters
{
    [ValueConversion(typeof(string), typeof(Visibility))]
    public class NullableStringToVisibilityConverter : IValueConverter
    {
        enum Parameter
        {
            Normal,
            Inverted
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null collapses even with the Inverted parameter, because this returns before the
            // parameter is read.
            if (value == null)
            {
                return Visibility.Collapsed;
            }

            // Any value that is not a string is shown, whatever the parameter.
            if (!(value is string))
            {
                return Visibility.Visible;
            }

            bool isVisible = !string.IsNullOrEmpty(value.ToString());

            Parameter p;
            // This is a direct cast, so the converter parameter must be a string or null. Parsing
            // ignores case, so "inverted" also inverts.
            var parameterText = (string)parameter;
            if (!string.IsNullOrEmpty(parameterText) && Enum.TryParse(parameterText, true, out p) && p == Parameter.Inverted)
            {
                isVisible = !isVisible;
            }

            return isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
