/*
 * Turns a TLicenseType into its localized display name. The static TryGetLicenseTypeString holds
 * the mapping for four types and can be called directly. Convert accepts only a TLicenseType value
 * and returns DependencyProperty.UnsetValue for anything else or for a type outside that mapping.
 */
using RT_LicenseManagement;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.License.FrameViews.Properties;

namespace Melnotro.License.FrameViews.Converters;

public class LicenseTypeConverter : IValueConverter
{
    /// <summary>
    /// Attempts to convert a TLicenseType into a user-friendly string.
    /// </summary>
    /// <param name="licenseType">The type to convert.</param>
    /// <param name="licenseTypeStr">If converted, the converted string.</param>
    /// <returns>true if licenseType could be converted, otherwise false.</returns>
    public static bool TryGetLicenseTypeString(TLicenseType licenseType, out string licenseTypeStr)
    {
        // Stays null on every path that returns false.
        licenseTypeStr = null;

        // Any value not listed here, including an undefined number cast to the enum, returns
        // false.
        switch (licenseType)
        {
            case TLicenseType.TLFloatingViewer:
                licenseTypeStr = Resources.LicensesView_Licenses_Viewer;
                return true;
            case TLicenseType.TLPerpetual:
                licenseTypeStr = Resources.LicensesView_Licenses_Perpetual;
                return true;
            case TLicenseType.TLTermBased:
                licenseTypeStr = Resources.LicensesView_Licenses_TermBased;
                return true;
            case TLicenseType.TLTrial:
                licenseTypeStr = Resources.LicensesView_Licenses_Trial;
                return true;
        }

        return false;
    }

    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        TLicenseType licenseTypeAsLic;
        // A null value or any value that is not a TLicenseType takes the else branch.
        if (value is TLicenseType t)
        {
            licenseTypeAsLic = t;
        }
        else
        {
            return DependencyProperty.UnsetValue;
        }

        if (TryGetLicenseTypeString(licenseTypeAsLic, out string licenseTypeStr))
        {
            return licenseTypeStr;
        }

        // Reached for an enum value outside the four mapped types.
        return DependencyProperty.UnsetValue;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
