/*
 * Lets a row or column driven by an expander remember its size. While expanded it shows the length
 * stored for the element through GridLengthState, while collapsed it shows Auto, and lengths
 * coming back from the view are stored again.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    /// <summary>
    /// Converts IsExpanded boolean to GridLength value.
    /// The GridSplitter element should be passed as a parameter
    /// </summary>
    public class ExpanderGridSplitterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a bool; null or any other type throws on unboxing.
            var isExpanded = (bool)value;
            var frameworkElement = parameter as FrameworkElement;
            if (isExpanded && frameworkElement != null)
                return GridLengthState.GetLength(frameworkElement);
            return GridLength.Auto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var frameworkElement = parameter as FrameworkElement;
            if (frameworkElement != null)
                GridLengthState.SetLength(frameworkElement, (GridLength)value);
            // DoNothing leaves the bound IsExpanded source untouched once the length has been
            // saved.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
