namespace Melnotro.Simulation.Common.DocumentViews.Views.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Converter boolean value to brush.
    /// </summary>
    public class BooleanToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Brush for <c>True</c> value.
        /// </summary>
        public SolidColorBrush TrueValue { get; set; }

        /// <summary>
        /// Brush for <c>False</c> value.
        /// </summary>
        public SolidColorBrush FalseValue { get; set; }

        /// <inheritdoc cref="IValueConverter.Convert"/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and non-boolean values get FalseValue, so an unset binding shows the false
            // brush instead of failing.
            if (value is bool flag)
            {
                return flag ? this.TrueValue : this.FalseValue;
            }

            return this.FalseValue;
        }

        /// <inheritdoc cref="IValueConverter.ConvertBack"/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // UnsetValue makes a two-way binding skip the write-back, so the source never receives
            // a brush.
            return DependencyProperty.UnsetValue;
        }
    }
}
