/*
 * One-way converter that returns true when the bound value is a double strictly greater than
 * MaxWidth. It returns false for smaller or equal values and for non-double input.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters
{
    public class WidthToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Defaults to 0, so any positive width gives true until this is set.
        /// </summary>
        public double MaxWidth { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double val && val > MaxWidth)
                return true;
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
