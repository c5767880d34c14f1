/*
 * Base selector that finds DataTemplates by key in application-level resources. It caches each
 * result in a static dictionary shared across all subclasses.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class BaseDataTemplateSelector : DataTemplateSelector 
    {
        private static readonly Dictionary<string, DataTemplate> cacheDataTemplates = new Dictionary<string, DataTemplate>();

        protected DataTemplate TryGetDataTemplate(string nameTemplate)
        {
          
            if (cacheDataTemplates.TryGetValue(nameTemplate, out var dataTemplate))
            {
                return dataTemplate;
            }

            // With no current Application the lookup gives null, and that null is also cached for
            // the key.
            var result = Application.Current?.TryFindResource(nameTemplate) as DataTemplate;
            cacheDataTemplates.Add(nameTemplate, result);

            return result;
        }
    }
}
