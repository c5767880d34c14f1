/*
 * Chooses which action-button DataTemplate a license row shows, from five bound values: the
 * no-seats flag, the admin flag, the usage, the license type and the expiry state. XAML sets the
 * six template properties, and Convert walks a fixed priority order and returns one of them.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Melnotro.License.FrameViews.Models.Licenses;

using RT_LicenseManagement;

namespace Melnotro.License.FrameViews.Converters
{
    public class ActionButtonsTemplateMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Each template property is set from XAML and returned as it is, so if one is left unset,
        /// Convert returns null for that case.
        /// </summary>
        public DataTemplate NoSeatsLicenseAdminButtonsTemplate { get; set; }

        public DataTemplate NoSeatsLicenseButtonsTemplate { get; set; }

        public DataTemplate NoneLicenseButtonsTemplate { get; set; }

        public DataTemplate ExpiredLicenseButtonsTemplate { get; set; }

        public DataTemplate InUseLicenseButtonsTemplate { get; set; }

        public DataTemplate AvailableLicenseButtonsTemplate { get; set; }

        #region IMultiValueConverter members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A wrong value count or a wrong type, including a null value, gives UnsetValue, which
            // makes WPF use the binding's fallback instead of a template.
            if (values.Length != 5 ||
                values[0] is Boolean isNotAvailableSeats != true ||
                values[1] is Boolean isAdmin != true ||
                values[2] is LicenseUsage usage != true ||
                values[3] is TLicenseType licenseType != true ||
                values[4] is LicenseExpireState expireState != true)
            {
                return DependencyProperty.UnsetValue;
            }

            if (isNotAvailableSeats)
            {
                if (isAdmin)
                {
                    return this.NoSeatsLicenseAdminButtonsTemplate;
                }

                return this.NoSeatsLicenseButtonsTemplate;
            }

            if (usage == LicenseUsage.None)
            {
                return this.NoneLicenseButtonsTemplate;
            }

            // Perpetual and floating-viewer licenses never take the expired template. For example,
            // an expired perpetual license that is in use falls through to the in-use template.
            if (expireState == LicenseExpireState.Expired &&
                licenseType != TLicenseType.TLPerpetual &&
                licenseType != TLicenseType.TLFloatingViewer)
            {
                return this.ExpiredLicenseButtonsTemplate;
            }

            if (usage == LicenseUsage.InUse || usage == LicenseUsage.Roaming)
            {
                return this.InUseLicenseButtonsTemplate;
            }

            return this.AvailableLicenseButtonsTemplate;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
