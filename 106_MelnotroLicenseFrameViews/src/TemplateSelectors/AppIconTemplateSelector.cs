/*
 * Uses the bound string itself as the resource key for the icon template. A null or non-string
 * item falls back to "AppIcon". A string with no matching resource makes FindResource throw.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.License.FrameViews.TemplateSelectors
{
    // Choose image with one of colors.
    internal class AppIconTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement frameworkElement = container as FrameworkElement;
            if (frameworkElement == null)
            {
                return null;
            }

            string color = item as string;
            if (color == null)
            {
                color = "AppIcon";
            }
            return frameworkElement.FindResource(color) as DataTemplate;
        }
    }
}
