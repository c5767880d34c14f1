/*
 * Turns a layer thickness number into display text in millimetres or mils, following the length
 * preference inside the bound dimension preferences. The input is multiplied by 1000 first, and
 * zero shows as empty text. Missing or mismatched values, or a unit system other than Metric or
 * Imperial, give null; only the forward direction is supported.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Collections;
using PDNAnalyzer.Contracts.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters;

public class LayerThicknessToDimValueStringConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length == 2)
        {
            if (values[0] is double doubleValue)
            {
                if (values[1] is DimPreferences dimPreferences)
                {
                    if (doubleValue == 0)
                    {
                        return string.Empty;
                    }
                    // The length entry decides the unit, not a top-level system setting.
                    var dimPrefs = dimPreferences.UnitPreferences.GetByKey(Dimension.Length);

                    // Example: 0.035 becomes 35, shown as "35" under Metric; under Imperial the
                    // same 35 is passed through ConvertMMsToMil.
                    var dValue = doubleValue * 1000;

                    switch (dimPrefs.System)
                    {
                        case UnitSystem.Metric:
                            {
                                return dValue.ToString(culture);
                            }
                        case UnitSystem.Imperial:
                            {
                                return MathHelper.ConvertMMsToMil(dValue).ToString(culture);
                            }
                    }

                }
            }
        }
        return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
