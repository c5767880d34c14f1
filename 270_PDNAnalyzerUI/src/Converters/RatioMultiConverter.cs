/*
 * Takes values[0] as a percentage of values[1], e.g. 25 and 400 give 25 / 100 * 400 = 100.
 */
using System;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters;

public class RatioMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (values == null || values.Length < 2)
        {
            return null;
        }

        // Both values must be boxed doubles; with fewer than two values the result is null.
        return (double)values[0] / 100 * (double)values[1];
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
        return null;
    }
}
