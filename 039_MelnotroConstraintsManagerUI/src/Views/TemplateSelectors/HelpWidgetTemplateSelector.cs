/*
 * Maps a ConstraintsViewType to its help widget template: Advanced gets AdvancedHelpWidget and
 * every other view type gets DesignHelpWidget.
 */
using Melnotro.ConstraintsManager.UI.Models;
using System.Windows;
using System.Windows.Controls;


namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class HelpWidgetTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;
            // Items that are not a view type, or a container that is not a FrameworkElement, fall
            // back to the base selector.
            if (item is not ConstraintsViewType viewType || element is null)
            {
                return base.SelectTemplate(item, container);
            }
            return (viewType == ConstraintsViewType.Advanced ? element.TryFindResource("AdvancedHelpWidget") : element.TryFindResource("DesignHelpWidget")) as DataTemplate;
        }
    }
}
