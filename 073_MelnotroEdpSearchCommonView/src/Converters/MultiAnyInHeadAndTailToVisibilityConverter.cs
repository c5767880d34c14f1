/*
 * Shows content when the last bound value is true and at least one of the earlier values is true;
 * values that aren't bools count as false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf.Converters;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    public class MultiAnyInHeadAndTailToVisibilityConverter : VisibilityConverterBase, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With one value or none, the first test already fails, so the result is false without
            // reading the last value.
            var allVisible = values.Take(values.Length - 1)
               .Any(value => value is bool vis && vis) && values.Last() is bool last && last;
            return ToVisibility(allVisible, parameter);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
