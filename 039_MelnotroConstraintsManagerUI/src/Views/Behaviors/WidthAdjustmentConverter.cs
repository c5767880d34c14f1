/*
 * Value converter that narrows a bound width by the converter parameter; a width of 300 with
 * parameter 20 gives 280.
 */
namespace Melnotro.ConstraintsManager.UI.Views.Behaviors
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class WidthAdjustmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-double inputs, such as a parameter written as a plain XAML string, return the
            // value unchanged.
            if (!(value is double && parameter is double))
            {
                return value;
            }

            double width = (double)value;
            double subLength = (double)parameter;

            if (double.IsNaN(width) || double.IsNaN(subLength))
            {
                return width;
            }

            return width - subLength;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
