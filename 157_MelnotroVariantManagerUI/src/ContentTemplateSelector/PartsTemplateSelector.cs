/*
 * Chooses the row template for a part entry, which can take either of two item shapes. Variant
 * values are chosen by VariationKind, and alternates are further split by whether they are
 * predefined. Group options are chosen by GroupVariationKind. Both shapes share the fitted
 * template, and unlisted kinds, other items and containers that are not a FrameworkElement fall
 * through to the base selector.
 */
using System.Windows;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.UI.ViewModels.Groups;
using Melnotro.VariantManager.UI.ViewModels.Variants;

namespace Melnotro.VariantManager.UI.ContentTemplateSelector;

internal class PartsTemplateSelector : BaseDataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        FrameworkElement frameworkElement = container as FrameworkElement;

        if (frameworkElement is not null)
        {
            if (item is VariantValueViewModel variantValueViewModel)
            {
                switch (variantValueViewModel.VariationKind)
                {
                    case VariationKind.NotFitted: 
                        return TryGetDataTemplate(frameworkElement, "NotFittedPartItemTemplate");
                    
                    case VariationKind.Fitted:  
                        return TryGetDataTemplate(frameworkElement, "FittedPartItemTemplate"); 
                    
                    // Example: an Alternate value with IsPredefined false gets
                    // CustomAlternatePartItemTemplate, and with true it gets
                    // AlternatePartItemTemplate.
                    case VariationKind.Alternate: 
                        return TryGetDataTemplate(frameworkElement,
                            variantValueViewModel.IsPredefined
                                ? "AlternatePartItemTemplate"
                                : "CustomAlternatePartItemTemplate");
                }
            }
            else if (item is GroupOptionViewModel groupOptionViewModel)
            {
                // Only Fitted and Alternate are handled; any other GroupVariationKind leaves the
                // switch and returns the base selector's result.
                switch (groupOptionViewModel.VariationKind)
                {
                    case GroupVariationKind.Fitted: 
                        return TryGetDataTemplate(frameworkElement, "FittedPartItemTemplate");
                    
                    case GroupVariationKind.Alternate: 
                        return TryGetDataTemplate(frameworkElement, "CustomGroupItemTemplate");
                }
            }
        }

        return base.SelectTemplate(item, container);
    }
}
