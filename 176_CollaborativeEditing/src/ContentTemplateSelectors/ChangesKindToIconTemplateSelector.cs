/*
 * Picks the icon template for a ChangesKind value: Added, Removed and Modified each map to a
 * DataTemplate found by resource key from the container upward, and any other value falls back to
 * the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using CollaborativeEditing.Enums;

namespace CollaborativeEditing.ContentTemplateSelectors;

public class ChangesKindToIconTemplateSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is ChangesKind kind)
        {
            if (container is FrameworkElement element)
            {
                return kind switch
                {

                    ChangesKind.Added => element.FindResource("AddedChangesIconTemplate") as DataTemplate,
                    ChangesKind.Removed => element.FindResource("RemovedChangesIconTemplate") as DataTemplate,
                    ChangesKind.Modified => element.FindResource("ModifiedChangesIconTemplate") as DataTemplate,
                    _ => base.SelectTemplate(item, container)
                };
            }
        }

        // Reached when the item is not a ChangesKind or the container is not a FrameworkElement,
        // since the resource lookup needs one.
        return base.SelectTemplate(item, container);
    }
}
