/*
 * Extends the DevExpress tree view with a flag for whether any root node has children and a cached
 * count of unfiltered root nodes. It keeps the current item after a sort, can sort ordered items
 * by collection position instead of column values, and can block the drop target that removes
 * bands. The count is reset to -1 when nodes expand, collapse or rows update, and the next read
 * computes it again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;

using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.BOM.Common.UI.Controls
{
    public class TreeListViewEx : GridTreeView
    {
        public bool IgnoreVisualSorting { get; set; }

        public bool DisableDragRemovingBands { get; set; }

        bool actualHierarchyExists;
        public bool ActualHierarchyExists
        {
            get
            {
                return actualHierarchyExists;
            }
            private set
            {
                actualHierarchyExists = value;
                RaisePropertyChanged("ActualHierarchyExists");
            }
        }

        /// <summary>
        /// A value of -1 means not computed, and the getter counts once and caches the result until
        /// the next reset. Each reset raises PropertyChanged, so bound readers fetch a fresh count.
        /// </summary>
        int visibleRootItemsCount = -1;
        public int VisibleRootItemsCount
        {
            get
            {
                if (visibleRootItemsCount >= 0)
                    return visibleRootItemsCount;

                visibleRootItemsCount = Nodes.Count(n => !n.IsFiltered);
                return visibleRootItemsCount;
            }
            private set
            {
                visibleRootItemsCount = value;
                RaisePropertyChanged("VisibleRootItemsCount");
            }
        }

        private object currentItemToRestore;

        public TreeListViewEx() : base()
        {
            NodeExpanded += (a, c) =>
            {
                VisibleRootItemsCount = -1;
            };

            NodeCollapsed += (a, c) =>
            {
                VisibleRootItemsCount = -1;
            };

            CustomColumnSort += TreeListViewEx_CustomColumnSort;
            StartSorting += TreeListViewEx_StartSorting;
        }

        private void TreeListViewEx_StartSorting(object sender, RoutedEventArgs e)
        {
            // Only one restore is queued at a time, and StartSorting events raised before it runs
            // are ignored.
            if (currentItemToRestore != null)
            {
                // there's a restore request already
                return;
            }

            // remember the current item to restore it once the sorting is applied
            currentItemToRestore = DataControl.CurrentItem;
            if (currentItemToRestore != null)
            {
                // queues up an action for restoring the current item
                Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    ScrollIntoView(currentItemToRestore);
                    DataControl.CurrentItem = currentItemToRestore;
                    currentItemToRestore = null;
                }, DispatcherPriority.Background);
            }
        }

        private void TreeListViewEx_CustomColumnSort(object sender, TreeListCustomColumnSortEventArgs e)
        {
            if (IgnoreVisualSorting)
            {
                var model1 = ((TreeListNode)e.Node1).Content as IOrderedItemViewModel;

                if (model1 != null)
                {
                    var model2 = ((TreeListNode)e.Node2).Content as IOrderedItemViewModel;

                    if (model2 != null && e.Column.SortOrder != DevExpress.Data.ColumnSortOrder.None)
                    {
                        switch (e.Column.SortOrder)
                        {
                            case DevExpress.Data.ColumnSortOrder.Ascending:
                                // Ascending order compares collection indexes. For example,
                                // indexes 2 and 5 give -3, so item 2 comes first, and column
                                // values are never compared.
                                e.Result = model1.CollectionIndex - model2.CollectionIndex;
                                break;
                            case DevExpress.Data.ColumnSortOrder.Descending:
                                e.Result = model2.CollectionIndex - model1.CollectionIndex;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                    else
                    {
                        e.Result = 0;
                    }
                }
                else
                {
                    e.Result = 0;
                }

                // Handled is set on every path while IgnoreVisualSorting is on, so the grid's
                // value comparison never runs. Nodes without an ordered view model, or compared
                // under an unsorted column, count as equal.
                e.Handled = true;
            }
        }

        protected override DataViewBehavior CreateViewBehavior()
        {
            return new GridTableViewBehaviorEx(this);
        }

        protected override void UpdateRows()
        {
            base.UpdateRows();

            //Update indicator that there's at least one child
            ActualHierarchyExists = Nodes.Any(n => n.HasChildren);
            VisibleRootItemsCount = -1;
        }

        protected override IDropTarget CreateEmptyBandDropTarget()
        {
            var dt = base.CreateEmptyBandDropTarget();
            // With DisableDragRemovingBands set, a band-removing drop target becomes null, so
            // bands cannot be dragged off the view.
            return DisableDragRemovingBands && dt is RemoveBandDropTarget ? null : dt;
        }
    }
}
