/*
 * Shows an element only when the bound MeshKind equals the MeshKind passed as the converter
 * parameter, and collapses it otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Converters;

public class MeshKindToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The parameter must be a MeshKind instance; a plain string parameter never matches, so
        // the element stays collapsed.
        if (value is MeshKind meshKind && parameter is MeshKind kindParameter && meshKind == kindParameter)
        {
            return Visibility.Visible;
        }

        return Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // When true comes back, it returns the parameter's kind; false or any other value returns
        // null.
        if (value is true && parameter is MeshKind kindParameter)
        {
            return kindParameter;
        }

        return null;
    }
}
