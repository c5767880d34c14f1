/*
 * Picks the context-menu resource for a license row from seven bound values and looks it up from
 * the supplied element. GetResourceKey holds the decision and can be called without a binding. It
 * follows the same order as ActionButtonsTemplateMultiConverter, with further splits for trial,
 * standalone, admin and viewer cases.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Melnotro.License.FrameViews.Models.Licenses;

using RT_LicenseManagement;

namespace Melnotro.License.FrameViews.Converters
{
    public class ActionsContextMenuConverter : IMultiValueConverter
    {
        #region IMultiValueConverter members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The value order differs from the buttons converter: usage comes first and the
            // element to search comes last. Any count or type mismatch yields UnsetValue.
            if (values.Length != 7 ||
                values[0] is LicenseUsage usage != true ||
                values[1] is LicenseExpireState expireState != true ||
                values[2] is Boolean isNotAvailableSeats != true ||
                values[3] is TLicenseType licenseType != true ||
                values[4] is Boolean isStandalone != true ||
                values[5] is Boolean isAdmin != true ||
                values[6] is FrameworkElement element != true)
            {
                return DependencyProperty.UnsetValue;
            }

            var key = this.GetResourceKey(usage, expireState, isNotAvailableSeats, licenseType, isStandalone, isAdmin);

            // FindResource searches the element and its ancestors, then the application resources,
            // and throws if the key is found nowhere, so every key returned below must exist in
            // the resources.
            return key != null
                ? element.FindResource(key)
                : null;
        }

        public String GetResourceKey(LicenseUsage usage, LicenseExpireState expireState, Boolean isNotAvailableSeats, TLicenseType licenseType, Boolean isStandalone, Boolean isAdmin)
        {
            if (isNotAvailableSeats)
            {
                if (!isAdmin)
                {
                    return "NoSeatsLicenseMenuItems";
                }

                return "NoSeatsLicenseAdminMenuItems";
            }

            if (usage == LicenseUsage.None)
            {
                return "NoneLicenseMenuItems";
            }

            if (expireState == LicenseExpireState.Expired &&
                licenseType != TLicenseType.TLPerpetual &&
                licenseType != TLicenseType.TLFloatingViewer)
            {
                // Inside the expired branch the checks run trial, then standalone, then admin. An
                // expired trial that is also standalone gets ExpiredTrialLicenseMenuItems, and an
                // expired standalone admin gets the standalone renew menu.
                if (licenseType == TLicenseType.TLTrial)
                {
                    return "ExpiredTrialLicenseMenuItems";
                }

                if (isStandalone)
                {
                    return "ExpiredStandaloneRenewLicenseMenuItems";
                }

                if (isAdmin)
                {
                    return "ExpiredRenewLicenseMenuItems";
                }

                return "ExpiredLicenseMenuItems";
            }

            if (usage == LicenseUsage.InUse || usage == LicenseUsage.Roaming)
            {
                // For both in-use or roaming rows and available rows, the standalone check comes
                // before the viewer-type check, so a standalone viewer gets the standalone menu.
                if (isStandalone)
                {
                    return "InUseStandAloneLicenseMenuItems";
                }

                if (licenseType == TLicenseType.TLFloatingViewer)
                {
                    return "InUseViewerLicenseMenuItems";
                }

                return "InUseLicenseMenuItems";
            }

            if (isStandalone)
            {
                return "AvailableStandAloneLicenseMenuItems";
            }

            if (licenseType == TLicenseType.TLFloatingViewer)
            {
                return "AvailableViewerLicenseMenuItems";
            }

            return "AvailableLicenseMenuItems";
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
