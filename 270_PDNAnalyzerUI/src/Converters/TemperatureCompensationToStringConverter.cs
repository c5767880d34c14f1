/*
 * Formats a temperature-compensation coefficient with a per-degree unit chosen from the unit
 * system in values[1], and parses the number back out on edit.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.Data.Dimensional;

namespace PDNAnalyzer.UI.Converters;

public class TemperatureCompensationToStringConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length < 2)
        {
            return string.Empty;
        }

        if (values[0] is double temperatureCompensation && values[1] is IDimPreferences dimPreferences)
        {
            // Metric shows %/°C and every other system %/F, e.g. 0.39 becomes "0.39 %/°C".
            return dimPreferences.System == UnitSystem.Metric
                ? $"{temperatureCompensation} %/°C"
                : $"{temperatureCompensation} %/F";
        }

        // When the types do not match, the raw first value passes through unformatted.
        return values[0];
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        // Only the text before the first space is parsed, which drops the unit suffix; the result
        // fills just the first binding.
        var parts = value.ToString().Split(' ');

        if (parts.Length != 0 && targetTypes[0] == typeof(double) && double.TryParse(parts[0], out double result))
        {
            return [result];
        }

        return null;
    }
}
