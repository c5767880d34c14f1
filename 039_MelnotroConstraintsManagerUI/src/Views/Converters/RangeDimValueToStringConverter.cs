/*
 * Formats a low/high pair, taken from values[1] and values[2], as a single value or as "low-high".
 * values[0] is never read.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class RangeDimValueToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {             
            // Two ints are joined directly. For example, 3 and 5 give "3-5", while 4 and 4 give
            // "4".
            if (values[1] is int x && values[2] is int y)
            {
                if (x == y)
                    return x.ToString();
                else
                    return $"{x}-{y}";
            }
            else if(values[1] is IDimValue low && values[2] is IDimValue high)
            {
                // IDimValue bounds are compared with Equals, and only unequal bounds get the
                // hyphenated form.
                if (!Equals(low, high))
                    return DimValueToString(low) + "-" + DimValueToString(high);
                else
                    return DimValueToString(low);
            }

            // Mixed, null or other types give an empty string.
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return [DependencyProperty.UnsetValue];
        }

        /// <summary>
        /// Wraps the value in a DimValue so it can be formatted with the "ND" format.
        /// </summary>
        private string DimValueToString(IDimValue value)
        {
            return new DimValue(value).ToString("ND", false);
        }
    }
}
