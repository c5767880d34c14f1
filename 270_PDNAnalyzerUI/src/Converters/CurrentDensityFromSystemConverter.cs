/*
 * Converts a stored current density, parsed from the text of the first bound value, into the
 * number shown in the display unit given as the second value, and scales edited numbers back. The
 * unit from the last Convert is kept in a field so ConvertBack reverses the same scaling; unusable
 * input resets it to A/m^2 and yields an empty string.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.UI.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters;

public class CurrentDensityFromSystemConverter : IMultiValueConverter
{
    private CurrentDensityUnit units = CurrentDensityUnit.APerM2;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (double.TryParse(values[0].ToString(), out var val))
        {
            if (values[1] is CurrentDensityUnit displayUnits)
            {
                units = displayUnits;
                return DensityValueHelper.ConvertDensityFromSystemToDisplay(val, displayUnits);
            }
        }

        units = CurrentDensityUnit.APerM2;
        return string.Empty;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        if (value is double val)
        {
            return [DensityValueHelper.ConvertDensityFromDisplayToSystem(val, units)];
        }
        return null;
    }
}
