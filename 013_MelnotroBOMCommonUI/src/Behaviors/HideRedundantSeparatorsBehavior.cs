/*
 * Each time the context menu opens, collapses any separator that has no visible menu item since
 * the previous separator or the start of the menu. It then collapses the last visible element if
 * that element is a separator.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.BOM.Common.UI.Behaviors;

public class HideRedundantSeparatorsBehavior : Behavior<ContextMenu>
{
    protected override void OnAttached()
    {
        AssociatedObject.Opened += Menu_Opened;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.Opened -= Menu_Opened;
    }
        
    private void Menu_Opened(object sender, RoutedEventArgs args)
    {
        // Deferred to Render priority so that work queued at higher priorities during opening runs
        // before the items' visibility is read.
        Dispatcher.BeginInvoke(UpdateItemsVisibility, DispatcherPriority.Render);
    }

    private void UpdateItemsVisibility()
    {
        bool wasAnyItemToTheRight = false;

        var items = AssociatedObject.Items.OfType<FrameworkElement>().ToList();
        foreach (FrameworkElement item in items)
        {
            if (item is Separator separator)
            {
                // Example: for Separator, A, Separator, Separator, B, the first separator hides,
                // the second shows after A, and the third hides because the second reset the flag.
                separator.Visibility = wasAnyItemToTheRight ? Visibility.Visible : Visibility.Collapsed;
                wasAnyItemToTheRight = false;
            }
            else
            {
                if (item is MenuItem && item.Visibility == Visibility.Visible)
                    wasAnyItemToTheRight = true;
            }
        }

        // hide last separator
        var lastSeparator = items.LastOrDefault(e => e.Visibility == Visibility.Visible) as Separator;
        if (lastSeparator != null)
            lastSeparator.Visibility = Visibility.Collapsed;
    }
}
