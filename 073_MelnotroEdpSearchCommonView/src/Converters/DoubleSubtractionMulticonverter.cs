/*
 * Multi-binding converter that subtracts the second bound value from the first and can clamp
 * negative results to zero. It falls back to DefaultValue when either value is not a double, an
 * int or a parseable string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    public class DoubleSubtractionMulticonverter : DependencyObject, IMultiValueConverter
    {
        public double DefaultValue { get; set; }

        public bool MustBeNotNegative { get; set; }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly two values are required; any other count throws instead of returning
            // DefaultValue.
            if (values.Length != 2)
                throw new ArgumentException("Values must contains decreasing and subtrahend arguments");
            if (TryParseToDouble(values[0], out double decreasing) && TryParseToDouble(values[1], out double subtrahend))
            {
                var subtractedValue = decreasing - subtrahend;
                // The result is always a double, so with MustBeNotNegative set, 30 minus 45 gives
                // 0 instead of -15.
                return  MustBeNotNegative && subtractedValue < 0 ? 0 : subtractedValue;
            }
            return DefaultValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static bool TryParseToDouble(object arg, out double parsed)
        {
            switch (arg)
            {
                case double d:
                    parsed = d;
                    return true;
                case int i:
                    parsed = i;
                    return true;
                case string s:
                    return double.TryParse(s, out parsed);
                default:
                    parsed = 0;
                    return false;
            }
        }
    }
}
