using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.License.FrameViews.Converters;

// The reason why this converter exists is that this way we don't need to have
// an obnoxious (and potentially different) localized divider next to
// Invalid license, or unable to retrieve product name.
public class LicenseInfoDividerIfNeededConverter : IValueConverter
{
    /// <summary>
    /// Only this fixed delimiter is ever returned, so no localized divider is needed.
    /// </summary>
    private const string InfoDelimiter = " · ";

    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string licenseInfoStrAsLic)
        {
            // A null, non-string or blank info string gives an empty string, so no stray divider
            // shows beside missing text.
            return !string.IsNullOrWhiteSpace(licenseInfoStrAsLic) ? InfoDelimiter : "";
        }

        return "";
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
