/*
 * Picks an icon template for a variant component view model by its Kind, using one resource key
 * for components and another for groups. Any other kind, any other item type, or a container that
 * is not a FrameworkElement falls through to the base selector.
 */
using System.Windows;
using Melnotro.VariantManager.UI.Models.Enums;
using Melnotro.VariantManager.UI.ViewModels.Variants;

namespace Melnotro.VariantManager.UI.ContentTemplateSelector;

public class ComponentIconTemplateSelector : BaseDataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        FrameworkElement frameworkElement = container as FrameworkElement;

        if (frameworkElement is not null && item is BaseVariantComponentViewModel baseVariantComponentViewModel)
        {
            switch (baseVariantComponentViewModel.Kind)
            {
                case VariantComponentKind.Component: 
                    return TryGetDataTemplate(frameworkElement, "ComponentIconDataTemplate");
                
                case VariantComponentKind.Group: 
                    return TryGetDataTemplate(frameworkElement, "GroupIconDataTemplate");
            }
        }

        return base.SelectTemplate(item, container);
    }
}
