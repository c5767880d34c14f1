/*
 * Maps a boolean to an opacity for one-way bindings: true gives full opacity and false gives a
 * dimmed 0.25.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Converts boolean value to opacity parameter value.
    /// </summary>
    public class BooleanToOpacityConverter : IValueConverter
    {
        /// <inheritdoc cref="IValueConverter.Convert" />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for null or any non-boolean value rather than choosing a default.
            return (bool)value ? 1.0 : 0.25;
        }

        /// <inheritdoc cref="IValueConverter.ConvertBack" />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
