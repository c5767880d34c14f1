/*
 * Implements a search text box that, on each text change, refreshes the collection view behind a
 * target ItemsControl and then highlights the typed text in its rendered items. Highlighting waits
 * for the next LayoutUpdated so that the refreshed items exist as elements, and the handler
 * removes itself after running once.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;

namespace Melnotro.Requirements.UI.Views.Controls;

public class TargetedTextBoxSearch : TextBoxSearch
{
    public static readonly DependencyProperty TargetItemsControlProperty =
        DependencyProperty.Register(nameof(TargetItemsControl), typeof(ItemsControl), typeof(TextBoxSearch),
            new PropertyMetadata(OnTargetItemsControlChanged));

    public ItemsControl TargetItemsControl
    {
        get => (ItemsControl)GetValue(TargetItemsControlProperty);
        set => SetValue(TargetItemsControlProperty, value);
    }

    private static void OnTargetItemsControlChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
        // When the target is replaced, any pending handler is taken off the old control so it does
        // not fire there.
        if (args.OldValue is ItemsControl itemsControl
            && obj is TargetedTextBoxSearch textBoxSearch)
        {
            itemsControl.LayoutUpdated -= textBoxSearch.TargetItemsControl_LayoutUpdated;
        }
    }

    protected override void OnTextChanged(TextChangedEventArgs e)
    {
        base.OnTextChanged(e);

        if (TargetItemsControl?.ItemsSource is ICollectionView collectionView)
        {
            TargetItemsControl.LayoutUpdated += TargetItemsControl_LayoutUpdated;
            collectionView.Refresh();
        }
    }

    private void TargetItemsControl_LayoutUpdated(object sender, System.EventArgs e)
    {
        if (TargetItemsControl == null)
        {
            return;
        }

        // Unsubscribing first makes the highlight run once per refresh. An empty list skips
        // HighlightHelper, and highlightedItems keeps the elements from the last run, which are
        // passed to the next call.
        TargetItemsControl.LayoutUpdated -= TargetItemsControl_LayoutUpdated;
        if (TargetItemsControl.Items.Count > 0)
        {
            highlightedItems = HighlightHelper.HighlightKeywords(TargetItemsControl, Text, highlightedItems);
        }
    }

    private System.Collections.Generic.IEnumerable<FrameworkElement> highlightedItems;
}
