/*
 * WPF converter that hands the value back unchanged in both directions, so a binding using it acts
 * as if it had no converter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters {
    public class DebugConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return value;
        }
    }
}
