namespace Melnotro.Simulation.Common.DocumentViews.Views.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Converts boolean value to foreground parameter value.
    /// </summary>
    public class BooleanToForegroundConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets brush resource of true.
        /// </summary>
        public Brush TrueBrush { get; set; }

        /// <summary>
        /// Gets or sets brush resource of false.
        /// </summary>
        public Brush FalseBrush { get; set; }

        /// <inheritdoc cref="IValueConverter.Convert" />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (bool)value ? this.TrueBrush : this.FalseBrush;

        /// <inheritdoc cref="IValueConverter.ConvertBack" />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
