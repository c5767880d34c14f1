/*
 * A separator that hides itself unless it divides visible content. It shows only when at least one
 * visible non-separator item lies between it and the previous separator or the start, and another
 * lies after it before the next separator. It starts collapsed, and its visibility is recomputed
 * at Render priority each time Loaded fires.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Melnotro.ActiveBOM.Server.Common;

public class SmartSeparator : Separator
{
    public SmartSeparator()
    {
        // In design mode it stays visible and never subscribes to Loaded.
        if (DesignerProperties.GetIsInDesignMode(this)) return;

        Visibility = Visibility.Collapsed;

        Loaded += OnLoaded;
    }

    private void OnLoaded(object? sender, RoutedEventArgs e)
    {
        Dispatcher.BeginInvoke(UpdateVisibility, DispatcherPriority.Render);
    }

    private void UpdateVisibility()
    {
        var visible = false;

        var sepFound = false;
        var lastSeparatorIsEmpty = false;
        // Assumes the parent is an ItemsControl. For example, [A, this, B] shows the separator,
        // while [A, Separator, this, B] hides it.
        var displayableParent = (ItemsControl) Parent;

        var displayableItems = displayableParent.Items.OfType<UIElement>().Where(i => i.Visibility == Visibility.Visible || i == this);
        
        foreach (var item in displayableItems)
        {
            if (item == this)
            {
                if (!lastSeparatorIsEmpty)
                    break;

                sepFound = true;
                
                continue;
            }

            if (item is SmartSeparator || item is Separator)
            {
                if (sepFound)
                {
                    break;
                }

                lastSeparatorIsEmpty = false;
            }
            else
            {
                if (sepFound)
                {
                    visible = true;
                    break;
                }

                lastSeparatorIsEmpty = true;
            }
        }

        Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
    }
}
