/*
 * Builds the tooltip text for a license type. Perpetual and term-based tooltips are fixed
 * localized strings. The viewer and trial tooltips are format strings that get the product name
 * from GlobalVars.Client on each conversion. Non-TLicenseType input and unmapped types give
 * DependencyProperty.UnsetValue.
 */
using RT_LicenseManagement;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.License.FrameViews.Properties;
using DXP;

namespace Melnotro.License.FrameViews.Converters;

public class LicenseTypeTooltipConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        TLicenseType licenseTypeAsLic;
        if (value is TLicenseType t)
        {
            licenseTypeAsLic = t;
        }
        else
        {
            return DependencyProperty.UnsetValue;
        }

        switch (licenseTypeAsLic)
        {
            case TLicenseType.TLFloatingViewer:
                // string.Format fills the resource's placeholder with the product name, and the
                // resource text decides where the name appears.
                return string.Format(Resources.LicensesView_Licenses_LicenseInfoViewerTooltip, GlobalVars.Client.GetProductName());
            case TLicenseType.TLPerpetual:
                return Resources.LicensesView_Licenses_LicenseInfoPerpetualTooltip;
            case TLicenseType.TLTermBased:
                return Resources.LicensesView_Licenses_LicenseInfoTermBasedTooltip;
            case TLicenseType.TLTrial:
                return string.Format(Resources.LicensesView_Licenses_LicenseInfoTrialTooltip, GlobalVars.Client.GetProductName());
        }

        return DependencyProperty.UnsetValue;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
