/*
 * Picks an icon template for a series element type, resolved through the shared template cache.
 */
using PDNAnalyzer.UI.Enums;
using System.Windows;

namespace PDNAnalyzer.UI.TemplateSelectors
{
    public class SeriesElementIconSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is SeriesElementType seriesElement)
            {
                if (container is FrameworkElement element)
                {
                    // Tries "<member name>Template" first and falls back to the generic
                    // "ComponentTemplate" when that resource is absent.
                    return TryGetDataTemplate($"{seriesElement}Template", element) ?? TryGetDataTemplate("ComponentTemplate", element);
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
