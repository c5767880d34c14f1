/*
 * Maps ViolationType values to display labels and back using the same three literal strings, so a
 * label must match exactly to round-trip.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Converters;

public class ViolationTypeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is ViolationType violationType)
        {
            // Any other enum value displays as an empty string, which ConvertBack then reads as
            // CurrentDensity.
            return violationType switch
            {
                ViolationType.CurrentDensity => "Current Density",
                ViolationType.VoltageDrop => "Voltage Drop",
                ViolationType.ViaCurrent => "Via Current",
                _ => string.Empty,
            };
        }

        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string stringValue)
        {
            // Matching is exact and case-sensitive; any other string, or any non-string value,
            // becomes CurrentDensity rather than an error.
            return stringValue switch
            {
                "Current Density" => ViolationType.CurrentDensity,
                "Voltage Drop" => ViolationType.VoltageDrop,
                "Via Current" => ViolationType.ViaCurrent,
                _ => ViolationType.CurrentDensity,
            };
        }

        return ViolationType.CurrentDensity;
    }
}
