/*
 * Base selector that looks up DataTemplates by resource key from a given element. It stores each
 * result in a static dictionary shared by all instances and subclasses.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors.Advanced
{
    public class BaseScopeCellTemplateSelector : DataTemplateSelector
    {
        private static readonly Dictionary<string, DataTemplate> cacheDataTemplates = new Dictionary<string, DataTemplate>();

        protected DataTemplate TryGetDataTemplate(string nameTemplate, FrameworkElement element)
        {
            if (cacheDataTemplates.TryGetValue(nameTemplate, out var dataTemplate))
            {
                return dataTemplate;
            }

            var result = element.TryFindResource(nameTemplate) as DataTemplate;
            // A failed lookup stores null as well, so later calls return null without searching
            // again.
            cacheDataTemplates.Add(nameTemplate, result);

            return result;
        }
    }
}
