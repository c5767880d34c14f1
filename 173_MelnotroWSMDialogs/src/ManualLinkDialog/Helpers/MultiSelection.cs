/*
 * Keeps a DataGrid's multiple selection and a bound IList in step in both directions. Setting the
 * SelectedItems attached property on a DataGrid creates one DataGridController for that grid,
 * stores it in a private attached property, and hands it the list. The controller copies each grid
 * SelectionChanged delta into the list. It rebuilds the grid selection from the list when the list
 * raises CollectionChanged, when the list is replaced, or when the grid's ItemsSource changes. Two
 * flags record which side is writing, so the echo events from the other side are ignored.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.Helpers
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    public static class MultiSelection
    {
        /// <summary>
        /// Binds two-way by default, so a XAML binding needs no Mode. Each changed value, including
        /// null, goes through OnSelectedItemsChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached(
                "SelectedItems",
                typeof(IList),
                typeof(MultiSelection),
                new FrameworkPropertyMetadata(
                    default(IList),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnSelectedItemsChanged));

        /// <summary>
        /// Private per-grid slot for the controller, so later changes of SelectedItems reuse one
        /// controller and its subscriptions.
        /// </summary>
        private static readonly DependencyProperty DataGridControllerProperty =
            DependencyProperty.RegisterAttached(
                "DataGridController",
                typeof(DataGridController),
                typeof(MultiSelection));

        public static void SetSelectedItems(DependencyObject element, IList value)
        {
            element.SetValue(SelectedItemsProperty, value);
        }

        public static IList GetSelectedItems(DependencyObject element)
        {
            return (IList)element.GetValue(SelectedItemsProperty);
        }

        private static void OnSelectedItemsChanged(DependencyObject dependency, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Elements other than DataGrid are ignored: the value is stored but nothing is synced.
            var dataGrid = dependency as global::System.Windows.Controls.DataGrid;
            if (dataGrid == null)
            {
                return;
            }

            var controller = GetDataGridController(dataGrid);
            if (controller == null)
            {
                controller = new DataGridController(dataGrid);
                SetDataGridController(dataGrid, controller);
            }

            // Null is passed through, and the controller then stops syncing in either direction
            // until a list is set again.
            controller.SetSelectionCollection(eventArgs.NewValue as IList);
        }

        private static void SetDataGridController(DependencyObject element, DataGridController value)
        {
            element.SetValue(DataGridControllerProperty, value);
        }

        private static DataGridController GetDataGridController(DependencyObject element)
        {
            return (DataGridController)element.GetValue(DataGridControllerProperty);
        }

        private sealed class DataGridController
        {
            private readonly DataGrid dataGrid;
            private IList selectionCollection;
            private INotifyCollectionChanged selectionCollectionNotifier;
            private bool isAttached;
            /// <summary>
            /// isUpdateFromDataGrid is true while grid deltas are written into the list, and
            /// isUpdateFromCollection is true while the grid selection is rebuilt from the list;
            /// each flag makes the opposite handler return at once.
            /// </summary>
            private bool isUpdateFromDataGrid;
            private bool isUpdateFromCollection;

            public DataGridController(DataGrid dataGrid)
            {
                this.dataGrid = dataGrid;
                this.Attach();
            }

            public void SetSelectionCollection(IList newSelectionCollection)
            {
                // Setting the same list again is a no-op, which also prevents a second
                // subscription to its CollectionChanged event.
                if (ReferenceEquals(this.selectionCollection, newSelectionCollection))
                {
                    return;
                }

                this.UnsubscribeFromSelectionCollection();

                this.selectionCollection = newSelectionCollection;
                // A list without INotifyCollectionChanged is still read by the deferred rebuild,
                // but later edits to it reach the grid only on the next list replacement or
                // ItemsSource change.
                this.selectionCollectionNotifier = newSelectionCollection as INotifyCollectionChanged;

                this.SubscribeToSelectionCollection();
                this.SyncDataGridFromSelectionDeferred();
            }

            /// <summary>
            /// Queued on the grid's dispatcher at Loaded priority instead of running immediately,
            /// so the rebuild happens after the current property change has been processed.
            /// </summary>
            private void SyncDataGridFromSelectionDeferred()
            {
                this.dataGrid.Dispatcher.BeginInvoke(
                    new Action(this.SyncDataGridFromSelectionCollection),
                    DispatcherPriority.Loaded);
            }

            private void SubscribeToSelectionCollection()
            {
                if (this.selectionCollectionNotifier != null)
                {
                    this.selectionCollectionNotifier.CollectionChanged += this.OnSelectionCollectionChanged;
                }
            }

            private void OnSelectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Edits this controller makes from grid deltas are skipped; otherwise each added
                // item would cause a full rebuild of the grid selection.
                if (this.isUpdateFromDataGrid)
                {
                    return;
                }

                this.SyncDataGridFromSelectionCollection();
            }

            private void SyncDataGridFromSelectionCollection()
            {
                if (this.selectionCollection == null || this.isUpdateFromDataGrid)
                {
                    return;
                }

                try
                {
                    // Set before Clear, because clearing raises SelectionChanged for every removed
                    // item. Without the flag, that handler would remove those items from the same
                    // list being enumerated below.
                    this.isUpdateFromCollection = true;

                    this.dataGrid.SelectedItems.Clear();
                    // Example: with list [A, X] and grid items [A, B], the grid selection becomes
                    // just A, because X is not among the grid's Items.
                    foreach (var item in this.selectionCollection)
                    {
                        if (this.ItemExistsInDataGrid(item))
                        {
                            this.dataGrid.SelectedItems.Add(item);
                        }
                    }
                }
                finally
                {
                    this.isUpdateFromCollection = false;
                }
            }

            /// <summary>
            /// Scans the grid's Items linearly, matching by reference or Equals, so a rebuild costs
            /// the number of grid items times the number of list items.
            /// </summary>
            private bool ItemExistsInDataGrid(object item)
            {
                foreach (var itemInGrid in this.dataGrid.Items)
                {
                    if (ReferenceEquals(itemInGrid, item) || object.Equals(itemInGrid, item))
                    {
                        return true;
                    }
                }

                return false;
            }

            private void UnsubscribeFromSelectionCollection()
            {
                if (this.selectionCollectionNotifier != null)
                {
                    this.selectionCollectionNotifier.CollectionChanged -= this.OnSelectionCollectionChanged;
                }
            }

            private void Attach()
            {
                // The isAttached guard keeps repeated Attach calls from subscribing to the grid's
                // events more than once.
                if (this.isAttached)
                {
                    return;
                }

                this.dataGrid.SelectionChanged += this.OnDataGridSelectionChanged;
                this.dataGrid.Unloaded += this.OnDataGridUnloaded;

                // DataGrid exposes no public ItemsSource change event, so a
                // DependencyPropertyDescriptor value-changed callback triggers a deferred resync
                // when the source changes.
                DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(DataGrid))
                    ?.AddValueChanged(this.dataGrid, this.OnSourceChanged);

                this.isAttached = true;
            }

            private void Detach()
            {
                if (this.isAttached)
                {
                    return;
                }

                this.dataGrid.SelectionChanged -= this.OnDataGridSelectionChanged;
                this.dataGrid.Unloaded -= this.OnDataGridUnloaded;

                DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(DataGrid))
                    ?.RemoveValueChanged(this.dataGrid, this.OnSourceChanged);

                this.UnsubscribeFromSelectionCollection();

                this.isAttached = false;
            }

            private void OnSourceChanged(object sender, EventArgs e)
            {
                this.SyncDataGridFromSelectionDeferred();
            }

            private void OnDataGridUnloaded(object sender, RoutedEventArgs e)
            {
                this.Detach();
            }

            private void OnDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
            {
                // With a null list there is nothing to update. While the grid is being rebuilt
                // from the list, its own selection events are echoes and are skipped.
                if (this.selectionCollection == null || this.isUpdateFromCollection)
                {
                    return;
                }

                try
                {
                    this.isUpdateFromDataGrid = true;

                    // Removals are applied before additions. Example: with list [A, B], a plain
                    // click on C gives RemovedItems [A, B] and AddedItems [C], leaving [C]; a
                    // Ctrl-click on D afterwards only appends D.
                    foreach (var removedItem in e.RemovedItems)
                    {
                        this.RemoveIfExists(removedItem);
                    }

                    foreach (var addedItem in e.AddedItems)
                    {
                        this.AddIfMissing(addedItem);
                    }
                }
                finally
                {
                    this.isUpdateFromDataGrid = false;
                }
            }

            /// <summary>
            /// Items already present, by reference or Equals, are not added again, so the grid
            /// never puts duplicates into the list.
            /// </summary>
            private void AddIfMissing(object addedItem)
            {
                if (this.Contains(addedItem))
                {
                    return;
                }

                this.selectionCollection?.Add(addedItem);
            }

            /// <summary>
            /// The caller must make sure the list is not null. Matching follows the same rule as
            /// ItemExistsInDataGrid.
            /// </summary>
            private bool Contains(object item)
            {
                foreach (var collectionItem in this.selectionCollection)
                {
                    if (ReferenceEquals(collectionItem, item) || object.Equals(collectionItem, item))
                    {
                        return true;
                    }
                }

                return false;
            }

            private void RemoveIfExists(object removedItem)
            {
                if (!this.Contains(removedItem))
                {
                    return;
                }

                this.selectionCollection?.Remove(removedItem);
            }
        }
    }
}
