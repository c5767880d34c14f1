/*
 * WPF converter that gives true when a bound width is at most CompactModeMaxWidth, e.g. 600
 * against 640 gives true, and gives null for a NaN width.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters {
    public class CompactModeConverter : IValueConverter {
        public int CompactModeMaxWidth { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The bound value must be a boxed double; any other type makes this cast throw.
            var totalWidth = (double)value;
            if (double.IsNaN(totalWidth)) {
                return null;
            };

            return totalWidth <= CompactModeMaxWidth;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
