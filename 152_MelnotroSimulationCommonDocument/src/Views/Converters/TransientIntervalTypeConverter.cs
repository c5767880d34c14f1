namespace Melnotro.Simulation.Common.DocumentViews.Views.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Transient analysis interval type converter.
    /// </summary>
    public class TransientIntervalTypeConverter : IValueConverter
    {
        /// <inheritdoc cref="IValueConverter.Convert" />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            (bool)value is true ? 1 : 0;

        /// <inheritdoc cref="IValueConverter.ConvertBack" />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            (TransientIntervalType)value == TransientIntervalType.Period;
    }
}
