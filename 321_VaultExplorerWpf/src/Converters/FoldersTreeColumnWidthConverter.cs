/*
 * Converts a double into an absolute-pixel GridLength, and converts back; a width that is not
 * absolute falls back to a default.
 */
using System;
using System.Windows;
using System.Windows.Data;
using VaultExplorer.Common.Wpf.Converters;

namespace VaultExplorer.Wpf.Converters
{
    [ValueConversion(typeof(double), typeof(GridLength))]
    public class FoldersTreeColumnWidthConverter : VaultConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new GridLength((double)value);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            GridLength asGridLengh = (GridLength)value;

            // Star and Auto lengths have no pixel value, so 220.0 is returned instead:
            // GridLength(150) gives 150.0, while GridLength(1, Star) gives 220.0.
            return asGridLengh.IsAbsolute ? asGridLengh.Value : 220.0; //Default width
        }
    }
}
