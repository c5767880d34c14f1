/*
 * Returns the connected-account template only when the bound item is a boxed true. False, null and
 * any non-bool value all get the not-connected template. It returns null when the container is not
 * a FrameworkElement, because FindResource needs one.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.License.FrameViews.TemplateSelectors
{
    // Choose which template should be applied for different states of CanConnectToAccount property.
    internal class AccountConnectionStateTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement frameworkElement = container as FrameworkElement;
            if (frameworkElement == null)
            {
                return null;
            }


            if (item is bool && (bool)item)
            {
                // FindResource searches up the element tree and throws if neither key is found.
                return frameworkElement.FindResource("ConnectedToAccountDataTemplate") as DataTemplate;
            }
            return frameworkElement.FindResource("NotConnectedDataTemplate") as DataTemplate;
        }
    }
}
