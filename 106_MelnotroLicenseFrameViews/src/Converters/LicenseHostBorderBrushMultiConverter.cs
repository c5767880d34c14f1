/*
 * Chooses the border color of a license entry from five bound values: usage, expire state, the
 * local expiry flag, license type and startedUpSoonViewers. The checks run in priority order and
 * the first matching rule wins. Each call creates a new brush, and mismatched input yields
 * DependencyProperty.UnsetValue.
 */
using Melnotro.Controls.Wpf.Resources;
using Melnotro.License.FrameViews.Models.Licenses;
using RT_LicenseManagement;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Melnotro.License.FrameViews.Converters;

public class LicenseHostBorderBrushMultiConverter : IMultiValueConverter
{
    /// <inheritdoc/>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length != 5
            || values[0] is not LicenseUsage licenseUsage
            || values[1] is not LicenseExpireState licenseExpireState
            || values[2] is not bool localLicenseExpired
            || values[3] is not TLicenseType licenseType
            || values[4] is not bool startedUpSoonViewers)
        {
            return DependencyProperty.UnsetValue;
        }

        // Local expiry outranks every other rule, even for a license in use.
        if (localLicenseExpired)
        {
            return new SolidColorBrush(DynamicResource.ErrorColor);
        }

        if (licenseExpireState == LicenseExpireState.Expired)
        {
            // An expired license of any other type, such as a floating viewer, falls through to
            // the later checks.
            switch (licenseType)
            {
                case TLicenseType.TLPerpetual:
                    return new SolidColorBrush(DynamicResource.WarningColor);
                case TLicenseType.TLTermBased:
                case TLicenseType.TLTrial:
                    return new SolidColorBrush(DynamicResource.ErrorColor);
            }
        }

        if (licenseExpireState == LicenseExpireState.ExpiresSoon)
        {
            // When this flag is true, an expiring-soon license is not marked with a warning and
            // may still turn green below.
            if (!startedUpSoonViewers)
            {
                return new SolidColorBrush(DynamicResource.WarningColor);
            }
        }

        if (licenseUsage == LicenseUsage.InUse || licenseUsage == LicenseUsage.Roaming)
        {
            return new SolidColorBrush(DynamicResource.SupplyChainGreenColor);
        }

        // Used when no rule matched, for example an unexpired license that is neither in use nor
        // roaming.
        return new SolidColorBrush(DynamicResource.ContentPanelBorderColor);
    }

    /// <inheritdoc/>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
