/*
 * Returns a fixed integer index for each of three part view model types: account 0, server 1 and
 * licenses list 2. A null value or any other object gives DependencyProperty.UnsetValue.
 */
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.License.FrameViews.Converters;

public class LicensingViewRowIndexConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is null)
        {
            return DependencyProperty.UnsetValue;
        }

        // Checked with is, so subclasses of these types get the same index.
        if (value is MelnotroAccountViewModel)
        {
            return 0;
        }

        if (value is ServerViewModel)
        {
            return 1;
        }

        if (value is LicensesListViewModel)
        {
            return 2;
        }

        return DependencyProperty.UnsetValue;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
