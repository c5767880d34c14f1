/*
 * Chooses the item template for layer rows: the All and Not specified placeholders get
 * SpecialLayerTemplate, and every other item, null included, gets DefaultLayerTemplate from the
 * container's resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace PatternsGen.Infrastructure
{
    public class LayerModelTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;

            if (item != null)
            {
                // Exact type checks, so a subclass of either placeholder would get the default
                // template.
                if (item.GetType() == typeof(AllLayerModel) || item.GetType() == typeof(NotSpecifiedLayerModel))
                {
                    return element.FindResource("SpecialLayerTemplate") as DataTemplate;
                }
            }

            return element.FindResource("DefaultLayerTemplate") as DataTemplate;
        }
    }
}
