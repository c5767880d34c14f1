/*
 * Picks the brush for a license's expired tag from two bound values: the license type and whether
 * the local license has expired. A local expiry always gives the error brush. Otherwise perpetual
 * licenses get the warning brush, and term-based or trial licenses get the error brush.
 */
using Melnotro.Controls.Wpf.Resources;
using RT_LicenseManagement;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.License.FrameViews.Converters;

public class ExpiredTagColorMultiConverter : IMultiValueConverter
{
    /// <inheritdoc/>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Any other value count or value type, such as an unresolved binding, leaves the property
        // unset.
        if (values.Length != 2
            || values[0] is not TLicenseType licenseType
            || values[1] is not bool localLicenseExpired)
        {
            return DependencyProperty.UnsetValue;
        }

        if (localLicenseExpired)
        {
            return DynamicResource.ErrorBrush;
        }

        switch (licenseType)
        {
            case TLicenseType.TLPerpetual:
                return DynamicResource.WarningBrush;
            case TLicenseType.TLTermBased:
            case TLicenseType.TLTrial:
                return DynamicResource.ErrorBrush;
        }

        // Types outside the three handled above get no brush.
        return DependencyProperty.UnsetValue;
    }

    /// <inheritdoc/>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
