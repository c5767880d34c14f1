/*
 * Formats a conductivity number as text in siemens per millimetre or per mil, chosen by the unit
 * system of the bound preferences, and parses edited text back to a number. Convert stores the
 * last seen unit system in a field that ConvertBack reads, so a Convert must run before a
 * ConvertBack for the right divisor to be used.
 */
using Melnotro.Data.Dimensional;
using PDNAnalyzer.UI.Properties;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters;

public class ConductivityValueConverter : IMultiValueConverter
{
    /// <summary>
    /// Set only by Convert; until the first Convert it holds the enum's default value.
    /// </summary>
    private UnitSystem measurementSystem;

    /// <summary>
    /// Convert multiplies by this factor for the per-mil figure and ConvertBack divides by it;
    /// example: 1000 shows as 0.0254.
    /// </summary>
    private const double MilConversionDelta = 2.54e-5;
    private const double MillimeterConversionDelta = 0.001;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length < 2)
        {
            return null;
        }

        if (values[0] is double textBoxValue)
        {
            if (values[1] is IDimPreferences dimPreferences)
            {
                // Any system other than Metric is shown per mil.
                measurementSystem = dimPreferences.System;

                // Example: 5000 becomes "5" with the per-mm label under Metric and "0.127" with
                // the per-mil label under any other system.
                return dimPreferences.System == UnitSystem.Metric
                    ? $"{textBoxValue * MillimeterConversionDelta} {Resource.PDNAnalyzer_SiemensPerMM}"
                    : $"{textBoxValue * MilConversionDelta} {Resource.PDNAnalyzer_SiemensPerMil}";
            }
        }

        // Without both a double and preferences, the first value passes through unchanged.
        return values[0];
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        var splitString = value.ToString().Split(' ');
        if (splitString.Length > 0)
        {
            if (targetTypes[0] == typeof(double))
            {
                if (double.TryParse(splitString[0], out var doubleValue))
                {
                    // Only the text before the first space is parsed, so the unit label is
                    // ignored; under Metric, "5 ..." returns 5 / 0.001 = 5000.
                    doubleValue = measurementSystem == UnitSystem.Imperial
                        ? doubleValue / MilConversionDelta
                        : doubleValue / MillimeterConversionDelta;
                    return [doubleValue];
                }
            }
        }
        return null;
    }
}
