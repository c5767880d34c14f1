/*
 * Chooses the roam/save button template by checking in order: standalone first, then floating
 * viewer license type, then everything else. A standalone floating viewer license therefore gets
 * StandAloneTemplate. Items that are not LicenseBaseViewModel, and containers that are not
 * FrameworkElement, get null.
 */
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.License.FrameViews.TemplateSelectors
{
    public class RoamSaveButtonTemplateSelector : DataTemplateSelector
    {
        public DataTemplate StandAloneTemplate { get; set; }
        public DataTemplate ViewerTemplate { get; set; }
        public DataTemplate OtherTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {

            if (!(container is FrameworkElement) ||
                !(item is LicenseBaseViewModel licenseViewModel))
            {
                return null;
            }

            if (licenseViewModel.IsStandAlone)
            {
                return StandAloneTemplate;
            }

            if (licenseViewModel.LicenseType == RT_LicenseManagement.TLicenseType.TLFloatingViewer)
            {
                return ViewerTemplate;
            }

            return OtherTemplate;
        }
    }
}
