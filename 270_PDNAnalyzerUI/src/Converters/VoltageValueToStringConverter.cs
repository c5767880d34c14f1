/*
 * Formats a voltage heatmap value either as an absolute voltage rounded to three decimals or as a
 * plain percentage. Edited text is parsed back according to the display mode seen in the last
 * Convert.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Converters;

public class VoltageValueToStringConverter : IMultiValueConverter
{
    /// <summary>
    /// Holds the mode from the most recent matching Convert, and ConvertBack depends on it. A
    /// single instance shared by bindings in different modes therefore parses with whichever mode
    /// ran last.
    /// </summary>
    private VoltageHeatmapDisplayMode voltageHeatmapDisplayMode;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Needs at least two values, a double and a mode; e.g. 1.23456 in Absolute mode becomes a
        // voltage of 1.235 formatted by ElectricVoltageValue.
        if (values[0] is double vValue && values[1] is VoltageHeatmapDisplayMode displayMode)
        {
            voltageHeatmapDisplayMode = displayMode;

            return displayMode == VoltageHeatmapDisplayMode.Absolute
                ? new ElectricVoltageValue(Math.Round(vValue, 3)).ToString()
                : $"{vValue} %";
        }

        return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        if (value is string stringValue)
        {
            switch (voltageHeatmapDisplayMode)
            {
                case VoltageHeatmapDisplayMode.Absolute:
                    if (ElectricVoltageValue.TryParse(stringValue, default(ElectricVoltageUnit), out ElectricVoltageValue v))
                    {
                        return [v.Value, voltageHeatmapDisplayMode];
                    }
                    break;

                case VoltageHeatmapDisplayMode.Percent:
                    // Strips spaces and percent signs and parses with the current culture that Convert
                    // formats with, e.g. "12.5 %" gives 12.5 in en-US.
                    if (double.TryParse(stringValue.Trim([' ', '%']), NumberStyles.Any, CultureInfo.CurrentCulture, out double result))
                    {
                        return [result, voltageHeatmapDisplayMode];
                    }
                    break;
            }
        }

        // A failed parse or non-string input sends back 0 together with the remembered mode.
        return [0, voltageHeatmapDisplayMode];
    }
}
