/*
 * Chooses the extra header content by the runtime type of the bound view model.
 * LicensesListViewModel and MelnotroAccountViewModel each get their own template. Any other item,
 * including null, gets "EmptyTemplate". It returns null when the container is not a
 * FrameworkElement.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;

namespace Melnotro.License.FrameViews.TemplateSelectors
{
    public class HeaderAdditionDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement frameworkElement = container as FrameworkElement;
            if (frameworkElement == null)
            {
                return null;
            }

            // The is checks are exact type tests against view model classes, so a subclass of
            // either view model also matches.
            if (item is LicensesListViewModel)
            {
                return frameworkElement.FindResource("LicensesListHeaderAdditionTemplate") as DataTemplate;
            }
            if (item is MelnotroAccountViewModel)
            {
                return frameworkElement.FindResource("MelnotroAccountHeaderAdditionTemplate") as DataTemplate;
            }
            return frameworkElement.FindResource("EmptyTemplate") as DataTemplate;
        }
    }
}
