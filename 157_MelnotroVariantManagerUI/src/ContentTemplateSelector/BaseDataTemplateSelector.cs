/*
 * Derived selectors use this to look up data templates by resource key. Each result is kept in one
 * static dictionary shared by all selector instances, so the element's resource tree is searched
 * for a key only once.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melnotro.VariantManager.UI.Infrastructure.Extensions;
using Melnotro.VariantManager.UI.Infrastructure.Helpers;
using Melnotro.VariantManager.UI.ViewModels.Variants;

namespace Melnotro.VariantManager.UI.ContentTemplateSelector;

public class BaseDataTemplateSelector : DataTemplateSelector
{
    private static readonly Dictionary<string, DataTemplate> cacheDataTemplates = new Dictionary<string, DataTemplate>();
    
    protected DataTemplate TryGetDataTemplate(FrameworkElement element, string nameTemplate)
    {
        if (cacheDataTemplates.TryGetValue(nameTemplate, out DataTemplate cachedTemplate))
        {
            return cachedTemplate;
        }
        
        // A null element or a missing resource gives null, and that null is cached too, so later
        // calls for this key return null without searching again.
        DataTemplate findedResource = element?.TryFindResource(nameTemplate) as DataTemplate;
        cacheDataTemplates.Add(nameTemplate, findedResource);
        
        return findedResource;
    }
}
