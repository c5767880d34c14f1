/*
 * Maps a license's geographic scope string to a short localized label for display. The static
 * TryGetGeoScopeStr does the lookup and can also be called outside bindings. Convert wraps it and
 * returns DependencyProperty.UnsetValue for non-string input or for any scope it does not know, so
 * the binding falls back to its fallback or default value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.License.FrameViews.Properties;

namespace Melnotro.License.FrameViews.Converters;

public class GeoScopeConverter : IValueConverter
{
    /// <summary>
    /// Attempts to convert a GeoScope string into a shortened user-friendly string.
    /// </summary>
    /// <param name="geoScope">The string to convert.</param>
    /// <param name="geoScopeStr">If converted, the converted string.</param>
    /// <returns>true if geoScope could be converted, otherwise false.</returns>
    public static bool TryGetGeoScopeStr(string geoScope, out string geoScopeStr)
    {
        // Set to null first so the out value is defined on the false path.
        geoScopeStr = null;

        // Matching is exact and case-sensitive, so a value such as global, or Single Site with
        // extra spaces, returns false.
        switch (geoScope)
        {
            case "Global":
                geoScopeStr = Resources.LicensesView_Licenses_LicenseInfoGlobal;
                return true;
            case "Single Site":
                geoScopeStr = Resources.LicensesView_Licenses_LicenseInfoSingleSite;
                return true;
            case "Continental":
                geoScopeStr = Resources.LicensesView_Licenses_LicenseInfoContinental;
                return true;
            case "N/A":
                geoScopeStr = Resources.LicensesView_Licenses_LicenseInfoNA;
                return true;
        }

        return false;
    }

    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not string geoScopeStrAsLic)
        {
            return DependencyProperty.UnsetValue;
        }

        if (TryGetGeoScopeStr(geoScopeStrAsLic, out string geoScopeStr))
        {
            return geoScopeStr;
        }

        return DependencyProperty.UnsetValue;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
