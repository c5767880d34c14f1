/*
 * Keeps a DataGrid's column visibility in step with a collection of column view models. The
 * collection arrives through the ColumnsData property, which hands it to Items. Items then listens
 * for collection changes and subscribes to each IColumnViewModel's IsVisibleChanged event,
 * recording every subscription in subscribedColumns. When a view model reports a new visibility,
 * the grid column whose Header is that view model is shown or collapsed. Detaching removes the
 * collection handler and every recorded subscription.
 */
namespace Melnotro.VariantManager.UI.Behaviors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using Melnotro.VariantManager.UI.Controls.Grids;
    using Melnotro.VariantManager.UI.Infrastructure.ViewModels;

    internal class ColumnVisibilityBehavior : Behavior<DataGrid>
    {
        /// <summary>
        /// The property is registered as attached, but the callback forwards a value only when the
        /// target object is a ColumnVisibilityBehavior, so setting it on the DataGrid itself
        /// changes nothing here.
        /// </summary>
        public static readonly DependencyProperty ColumnsDataProperty = DependencyProperty.RegisterAttached(
            "ColumnsData",
            typeof(IEnumerable),
            typeof(ColumnVisibilityBehavior),
            new UIPropertyMetadata(null, PropertyChangedCallback));

        private INotifyCollectionChanged items = null;

        /// <summary>
        /// Holds every view model that currently has this behavior's handler. A Reset event carries
        /// no old items, so this list is the only way to find what to unsubscribe. Subscribing the
        /// same view model twice adds two handlers and two entries, and each unsubscribe removes
        /// one of each.
        /// </summary>
        private readonly List<IColumnViewModel> subscribedColumns = new List<IColumnViewModel>();

        protected override void OnAttached()
        {
            base.OnAttached();
            // Runs the setter again with the current collection, which drops and rebuilds all
            // subscriptions now that AssociatedObject, read by the visibility handler, is set.
            this.Items = this.items;
        }

        protected override void OnDetaching()
        {
            if (this.items != null)
            {
                this.items.CollectionChanged -= this.ItemsOnCollectionChanged;
                // ToList takes a copy because UnsubscribeToVisibleChanged removes from
                // subscribedColumns while it loops; enumerating the live list would throw
                // InvalidOperationException.
                this.UnsubscribeToVisibleChanged(this.subscribedColumns.ToList());
            }

            base.OnDetaching();
        }

        public static IEnumerable GetColumnsData(DependencyObject dataGrid)
        {
            return (IEnumerable)dataGrid.GetValue(ColumnsDataProperty);
        }

        public static void SetColumnsData(DependencyObject dataGrid, IEnumerable value)
        {
            dataGrid.SetValue(ColumnsDataProperty, value);
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // A null or non-notifying value fails this cast, so the current Items and its
            // subscriptions stay in place.
            var items = e.NewValue as INotifyCollectionChanged;
            if (items != null)
            {
                var behavior = dependencyObject as ColumnVisibilityBehavior;
                if (behavior != null)
                {
                    behavior.Items = items;
                }
            }
        }

        public INotifyCollectionChanged Items
        {
            get { return this.items; }
            set
            {
                if (this.items != null)
                {
                    this.items.CollectionChanged -= this.ItemsOnCollectionChanged;
                    this.UnsubscribeToVisibleChanged(this.subscribedColumns.ToList());
                }

                this.items = value;

                if (this.items != null)
                {
                    this.items.CollectionChanged += this.ItemsOnCollectionChanged;
                }

                // By covariance, the cast succeeds for a collection typed as IEnumerable of a
                // reference type that implements IColumnViewModel. For other collections it gives
                // null, so existing items are not subscribed, although later Add events still
                // subscribe through OfType.
                this.SubscribeToVisibleChanged(this.items as IEnumerable<IColumnViewModel>);
            }
        }

        private void ItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add, Remove, Replace and Reset change subscriptions; Move leaves them as they are.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    var viewModels = e.NewItems.OfType<IColumnViewModel>();
                    this.SubscribeToVisibleChanged(viewModels);
                    break;
                }
                case NotifyCollectionChangedAction.Remove:
                {
                    var viewModels = e.OldItems.OfType<IColumnViewModel>();
                    this.UnsubscribeToVisibleChanged(viewModels);
                    break;
                }
                case NotifyCollectionChangedAction.Replace:
                {
                    this.UnsubscribeToVisibleChanged(e.OldItems.OfType<IColumnViewModel>());
                    this.SubscribeToVisibleChanged(e.NewItems.OfType<IColumnViewModel>());
                    break;
                }
                case NotifyCollectionChangedAction.Reset:
                {
                    this.UnsubscribeToVisibleChanged(this.subscribedColumns.ToList());
                    // Rebuilds from scratch; after a Clear the collection is empty, so only the
                    // unsubscribe has any effect.
                    this.SubscribeToVisibleChanged(this.items as IEnumerable<IColumnViewModel>);
                    break;
                }
            }
        }

        private void SubscribeToVisibleChanged(IEnumerable<IColumnViewModel> columns)
        {
            if (columns == null)
            {
                return;
            }

            foreach (var column in columns)
            {
                column.IsVisibleChanged += this.ColumnViewModelOnIsVisibleChanged;
                this.subscribedColumns.Add(column);
            }
        }

        private void UnsubscribeToVisibleChanged(IEnumerable<IColumnViewModel> columns)
        {
            if (columns == null)
            {
                return;
            }

            foreach (var column in columns)
            {
                column.IsVisibleChanged -= this.ColumnViewModelOnIsVisibleChanged;
                this.subscribedColumns.Remove(column);
            }
        }

        private void ColumnViewModelOnIsVisibleChanged(object sender, bool value)
        {
            // Only CustomBoundColumn instances are checked, and a column matches when its Header
            // equals the view model that raised the event; if none matches, the event is ignored.
            var column = this.AssociatedObject.Columns
                .OfType<CustomBoundColumn>()
                .FirstOrDefault(r => Equals(r.Header, sender));

            if (column != null)
            {
                column.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
