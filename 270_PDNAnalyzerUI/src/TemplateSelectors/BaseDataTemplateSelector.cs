/*
 * Resolves DataTemplate resources by key for the selector subclasses and caches each template it
 * finds.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.TemplateSelectors
{
    public class BaseDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This field is static, so every subclass and instance shares one cache. A key keeps the
        /// first template found for it, whatever element asks later.
        /// </summary>
        private static readonly Dictionary<string, DataTemplate> cacheDataTemplates = new Dictionary<string, DataTemplate>();

        protected DataTemplate TryGetDataTemplate(string nameTemplate, FrameworkElement element)
        {
            if (cacheDataTemplates.TryGetValue(nameTemplate, out var dataTemplateResult))
            {
                return dataTemplateResult;
            }

            var backgroundBrushes = element?.TryFindResource(nameTemplate) as DataTemplate;
            // Misses are not cached and are searched again on the next call. A null element yields
            // null.
            if (backgroundBrushes != null)
            {
                cacheDataTemplates.Add(nameTemplate, backgroundBrushes);
            }

            return backgroundBrushes;
        }
    }
}
