/*
 * Turns a MeshKind into the label for its mesh switcher and returns the empty string for other
 * kinds or non-MeshKind values; converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Converters;

public class MeshKindToSwitcherStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is MeshKind meshKind)
        {
            switch (meshKind)
            {
                // Only VoltageDrop and CurrentDensity have labels; anything else falls through to
                // the empty string below.
                case MeshKind.VoltageDrop:
                {
                    return "For Voltage Drop";
                }

                case MeshKind.CurrentDensity:
                {
                    return "For Current Density";
                }
            }
        }

        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
