/*
 * Selects, scrolls to and focuses a row as soon as an item is added to the grid's items source. It
 * listens to CollectionChanged on the current source and moves that subscription whenever
 * ItemsSourceChanged reports a new source.
 */
using System.Collections.Specialized;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class GridFocusNewRowBehavior : Behavior<Melnotro.Controls.Wpf.Grid>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        
        AssociatedObject.ItemsSourceChanged += OnItemsSourceChanged;
        if (AssociatedObject.ItemsSource != null)
            ((INotifyCollectionChanged)AssociatedObject.ItemsSource).CollectionChanged += OnItemsCollectionChanged;
    }

    private void OnItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
    {
        if (e.OldItemsSource is INotifyCollectionChanged oldCollection)
            oldCollection.CollectionChanged -= OnItemsCollectionChanged;

        if (e.NewItemsSource is INotifyCollectionChanged newCollection)
            newCollection.CollectionChanged += OnItemsCollectionChanged;
    }

    private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Only Add is handled, so removals, moves and resets leave the selection alone; when
        // several items are added at once, only the first is selected.
        if (e.Action == NotifyCollectionChangedAction.Add)
        {
            AssociatedObject.SelectedItem = e.NewItems[0];
            AssociatedObject.View.ScrollIntoView(AssociatedObject.SelectedItem);
            AssociatedObject.View.Focus();
        }
    }

    protected override void OnDetaching()
    {
        if (AssociatedObject.ItemsSource != null)
            ((INotifyCollectionChanged)AssociatedObject.ItemsSource).CollectionChanged -= OnItemsCollectionChanged;
        AssociatedObject.ItemsSourceChanged -= OnItemsSourceChanged;

        base.OnDetaching();
    }
}
