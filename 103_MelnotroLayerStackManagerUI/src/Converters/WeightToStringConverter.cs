/*
 * Converts a mass value to text for a grid column and back, preferring the column's named enum
 * values. Both directions read those values from the first property metadata of an
 * EntityGridColumn passed as the converter parameter. A weight that matches an enum value, with
 * the half-ounce precision passed to the match, shows that value's display name; otherwise it is
 * formatted using the ounce unit id. Text is matched first against display names, and if none
 * match it is parsed as ounces and rounded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Wpf.Converters;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf.Implementation;
using Melnotro.LayerStackManager.Implementation.Editors;

namespace Melnotro.LayerStackManager.UI.Converters;

public class WeightToStringConverter : IValueConverter
{
    /// <summary>
    /// Serves both as the precision handed to the enum match and as the source of the ounce unit id
    /// used for formatting.
    /// </summary>
    private static readonly MassValue
        MassValuePrecision = new MassValue(0.5, MassUnit.Ounce);

    private DimValueToTextConverter Converter { get; } = new();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is IDimValue dimValue)
        {
            return GetColumnEnumValueByWeightOrDefault(parameter, new DimValue(dimValue),
                x => (string)x.DisplayName,
                w => (string)Converter.Convert(w, typeof(string), MassValuePrecision.DimUnitId, null));
        }
        // Values that are not dimensional fall back to ToString, and null stays null.
        return value?.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string str)
        {
            // Display names are compared exactly with invariant culture, so "Heavy" and "heavy" do
            // not match.
            object enumValue = GetColumnEnumValueByName(parameter, str)?.Value;
            return enumValue ?? GetColumnEnumValueByWeightOrDefault<object>(parameter, MassOunceValue.Parse(str),
                e => e.Value,
                w => w.Round(MassUnit.Ounce));
        }
        // Returning UnsetValue for non-string input makes the binding skip the source update.
        return DependencyProperty.UnsetValue;
    }

    private T GetColumnEnumValueByWeightOrDefault<T>(object parameter, DimValue dimValue,
        Func<IEnumValue, T> getEnumResult,
        Func<DimValue, T> getDefaultResult)
    {
        return GetColumnEnumValues(parameter)
            .GetEnumValueByDimValueOrDefault(e => (DimValue)e.Value, 
                dimValue, 
                MassValuePrecision, 
                getDefaultResult, 
                getEnumResult);
    }

    private IEnumValue GetColumnEnumValueByName(object columnParameter, string name)
    {
        return GetColumnEnumValues(columnParameter).FirstOrDefault(v => string.Equals((string)v.DisplayName, name, StringComparison.InvariantCulture));
    }

    private IEnumerable<IEnumValue> GetColumnEnumValues(object columnParameter)
    {
        // Any other parameter, or a column with no property, metadata or enum values, yields an
        // empty list, so conversion uses the plain weight.
        if (columnParameter is EntityGridColumn column)
        {
            return column.Info.Properties.FirstOrDefault()?.Metadata?.EnumValues ?? Enumerable.Empty<IEnumValue>();
        }

        return Enumerable.Empty<IEnumValue>();
    }
}
