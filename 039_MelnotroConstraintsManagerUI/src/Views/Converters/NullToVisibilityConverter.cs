/*
 * Turns any value into a Visibility by checking it for null. A converter parameter can flip the
 * result, so XAML can show an element only when a value is missing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    /// <summary>
    /// Converts a null object to <see cref="Visibility.Collapsed"/>.
    /// </summary>
    [ValueConversion(typeof(object), typeof(Visibility))]
    public class NullToVisibilityConverter : IValueConverter
    {
        private enum Parameters
        {
            Normal, Inverted
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var direction = Parameters.Normal;

            // The parameter must be a string naming a member, "Normal" or "Inverted". Other text
            // makes Enum.Parse throw, and a non-string parameter fails the cast.
            if (parameter != null)
                direction = (Parameters)Enum.Parse(typeof(Parameters), (string)parameter);

            if (direction == Parameters.Inverted)
                return (value == null) ? Visibility.Visible : Visibility.Collapsed;

            return (value == null) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// One-way only. Unset leaves the source untouched.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
