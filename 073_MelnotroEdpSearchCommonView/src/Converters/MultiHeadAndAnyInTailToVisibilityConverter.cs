using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf.Converters;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    /// <summary>
    /// Visible when the first value is true and any of the remaining values is true.
    /// </summary>
    public class MultiHeadAndAnyInTailToVisibilityConverter : VisibilityConverterBase, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-bool values count as false. With no values, or only the head value, the
            // result is not visible.
            var head = values.FirstOrDefault() is bool v && v;
            var allVisible = head && values.Skip(1).Any(x => x is bool vis && vis);
            return ToVisibility(allVisible, parameter);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
