using System;
using System.Globalization;
using System.Windows.Data;
using DevExpress.Xpf.Grid;

namespace Melnotro.Edp.ComponentSearch.View.Converters
{
    public class DoubleToGridColumnWidthConverter : IValueConverter
    {
        /// <summary>
        /// A non-double or NaN leaves the target unchanged through Binding.DoNothing. Any other
        /// number becomes a width with the Pixel unit type.
        /// </summary>
        public object Convert(object value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            if (value is double doubleValue && double.IsNaN(doubleValue) == false)
            {
                return new GridColumnWidth(doubleValue, GridColumnUnitType.Pixel);
            }

            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            // Only fixed widths give back their number. Auto and star widths have no fixed value
            // and come back as NaN.
            if (value is GridColumnWidth gridColumnWidth && gridColumnWidth.IsAuto == false && gridColumnWidth.IsStar == false)
            {
                return gridColumnWidth.Value;
            }

            return double.NaN;
        }
    }
}
