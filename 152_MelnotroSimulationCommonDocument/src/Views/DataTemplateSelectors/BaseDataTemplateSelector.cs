/*
 * A base template selector that caches each resource lookup by key in a static dictionary shared
 * by all instances. After the first lookup, every later request for that key returns the same
 * cached template, whatever element is passed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors
{
    public class BaseDataTemplateSelector : DataTemplateSelector
    {

        #region Fields

        private static readonly Dictionary<string, DataTemplate> cacheDataTemplates = new Dictionary<string, DataTemplate>();

        #endregion

        #region Public Methods

        protected DataTemplate TryGetDataTemplate(string nameTemplate, FrameworkElement element)
        {
            if (cacheDataTemplates.TryGetValue(nameTemplate, out var resTemplate))
                return resTemplate;
            var result = element.TryFindResource(nameTemplate) as DataTemplate;
            // A null lookup result is stored as well, so the key is not searched for again later.
            cacheDataTemplates.Add(nameTemplate, result);
            return result;
        }

        #endregion
    }
}
