/*
 * Maps a GroupKind value to an icon template. The item is the enum value itself, not a view model.
 * The three listed kinds each have their own resource key, and every other GroupKind gets the
 * undefined-icon template, so only a non-GroupKind item or a container that is not a
 * FrameworkElement reaches the base selector.
 */
using System.Windows;
using Melnotro.VariantManager.Contracts.DataModel.Enums;

namespace Melnotro.VariantManager.UI.ContentTemplateSelector;

internal class GroupKindToIconSelector : BaseDataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        FrameworkElement frameworkElement = container as FrameworkElement;

        if (frameworkElement is not null && item is GroupKind groupKind)
        {
            return groupKind switch
            {
                GroupKind.Schematic => TryGetDataTemplate(frameworkElement, "SchematicIconDataTemplate"),
                GroupKind.SchematicSheetSymbol => TryGetDataTemplate(frameworkElement,
                    "SheetSymbolIconDataTemplate"),
                GroupKind.ComponentClass => TryGetDataTemplate(frameworkElement,
                    "ComponentClassIconDataTemplate"),
                _ => TryGetDataTemplate(frameworkElement, "UndefinedIconDataTemplate"),
            };
        }

        return base.SelectTemplate(item, container);
    }
}
