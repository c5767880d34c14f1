/*
 * WPF converter that collapses an element when the bound number is below the number in the
 * converter parameter and shows it otherwise; e.g. value 80 with parameter "100" gives Collapsed,
 * and value 100 gives Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters {
    [ValueConversion(typeof(double), typeof(Visibility))]
    public sealed class IfLessToVisibilityConverter : IValueConverter {
        /// <summary>
        /// A null value or parameter yields null; anything that is not a double, an int or a
        /// parsable string throws instead of falling back to a visibility.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null || parameter == null) {
                return null;
            }

            if (!TryParseToDouble(value, out var doubleValue)) {
                throw new Exception($"Value must be a {typeof(double)} parsing");
            }

            if (!TryParseToDouble(parameter, out var doubleParameter)) {
                throw new Exception($"Parameter must be a {typeof(double)} parsing");
            }

            return doubleValue < doubleParameter ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Only boxed double and int are taken directly; other numeric types such as long or
        /// decimal fall through to false.
        /// </summary>
        private static bool TryParseToDouble(object arg, out double parsed) {
            if (arg is double) {
                parsed = (double)arg;
                return true;
            }

            if (arg is int) {
                parsed = (int)arg;
                return true;
            }

            if (arg is string) {
                // Strings are parsed with the invariant culture, so the parameter text "1.5"
                // reads the same in every locale.
                return Double.TryParse((string)arg, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsed);
            }

            parsed = 0;
            return false;
        }

        /// <summary>
        /// Returning UnsetValue tells the binding to leave its source unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return DependencyProperty.UnsetValue;
        }

    }
}
