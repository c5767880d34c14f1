/*
 * Formats a stored current density as a number plus unit label in the display unit supplied as the
 * second bound value, and parses edited text back into the stored unit. The unit from the latest
 * Convert is kept in a field that ConvertBack uses, so both directions scale the same way.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.UI.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters;

public class CurrentDensityValueConverter : IMultiValueConverter
{
    private CurrentDensityUnit units = CurrentDensityUnit.APerM2;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values[0] is double val)
        {
            if (values[1] is CurrentDensityUnit displayUnits)
            {
                // Rounding to three decimals happens only when the parameter's text is exactly
                // "Round"; any other parameter keeps full precision.
                var round = (parameter != null) && string.Equals(parameter.ToString(), "Round");
                units = displayUnits;
                var displayUnitsText = DensityValueHelper.GetDisplayUnits(displayUnits);
                return round
                    ? $"{Math.Round(DensityValueHelper.ConvertDensityFromSystemToDisplay(val, displayUnits), 3)} {displayUnitsText}"
                    : $"{DensityValueHelper.ConvertDensityFromSystemToDisplay(val, displayUnits)} {displayUnitsText}";
            }
        }

        // Any unusable input resets the remembered unit, so a later ConvertBack does no scaling.
        units = CurrentDensityUnit.APerM2;
        return string.Empty;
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
                    // Example: with A/mm^2 remembered, "2 A/mm^2" parses to 2, becomes 2 / 1e-6,
                    // and is rounded to three decimals as 2000000.
                    doubleValue = Math.Round(DensityValueHelper.ConvertDensityFromDisplayToSystem(doubleValue, units), 3);
                    return [doubleValue];
                }
            }
        }
        return null;
    }
}
