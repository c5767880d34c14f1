/*
 * Chooses the silkscreen illustration from a bool item: true gives LibrarySilkscreenImage, false
 * gives BoardSilkScreenImage, and any other item falls back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.PCB.Dialogs.SilkScreenDialogs.TemplateSelectors;

class SilkScreenImageTemplateSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is bool isLibraryFootprint && isLibraryFootprint && container is FrameworkElement element)
            return element.TryFindResource("LibrarySilkscreenImage") as DataTemplate;

        if (item is bool && container is FrameworkElement element2)
            return element2.TryFindResource("BoardSilkScreenImage") as DataTemplate;

        return base.SelectTemplate(item, container);
    }
}
