/*
 * Round-trips a TemperatureValue and its text, formatting with the binding's culture and parsing
 * edits back with TryParse.
 */
using Melnotro.Data.Dimensional;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters;

public class TemperatureValueToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is TemperatureValue temperatureValue)
        {
#pragma warning disable CA1305 // Specify IFormatProvider
            return temperatureValue.ToString(culture, null);
#pragma warning restore CA1305 // Specify IFormatProvider
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null or unparseable text returns null to the source instead of throwing.
        if (value != null && TemperatureValue.TryParse(value.ToString(), out TemperatureValue newTemperatureValue))
        {
            return newTemperatureValue;
        }

        return null;
    }
}
