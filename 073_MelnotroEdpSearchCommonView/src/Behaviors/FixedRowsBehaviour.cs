/*
 * Adds a block of pinned rows above a DevExpress GridControl's regular rows. A plain WPF DataGrid
 * showing TopFixedItems sits between two header content controls, and all three are added to the
 * grid's additional-row items control once the grid loads or its data context changes while fixed
 * items are set. The fixed grid's columns are rebuilt from the main grid's visible, ungrouped
 * columns and follow their widths, and its horizontal offset follows the main grid's scroll
 * viewer. Without Shift or Ctrl, a pick in one grid clears the other. The optional
 * SelectedItemsIncludeFixed list is kept as the union of both grids' selections, and outside edits
 * to it are pushed back to the main grid. Two flags stop these handlers from re-entering each
 * other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using ScrollViewer = System.Windows.Controls.ScrollViewer;
namespace Melnotro.Edp.Search.Common.View.Behaviors
{
    public class FixedRowsBehaviour : Behavior<GridControl>
    {
        public static readonly DependencyProperty TopFixedItemsProperty;
        public static readonly DependencyProperty FixedItemsGridStyleProperty;
        public static readonly DependencyProperty FixedAreaHeaderTemplateProperty;
        public static readonly DependencyProperty HeadersContentProperty;
        public static readonly DependencyProperty MainAreaHeaderTemplateProperty;
        public static readonly DependencyProperty SelectedFixedItemProperty;
        static FixedRowsBehaviour()
        {
            // Registered as IEnumerable with AffectsMeasure, so a new value invalidates layout
            // measurement; OnPropertyChanged also reacts to it once the fixed grid exists.
            TopFixedItemsProperty = DependencyProperty.Register("TopFixedItems", typeof(IEnumerable), typeof(FixedRowsBehaviour), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Journal));
            FixedItemsGridStyleProperty = DependencyProperty.Register("FixedItemsGridStyle", typeof(Style), typeof(FixedRowsBehaviour), new FrameworkPropertyMetadata());
            FixedAreaHeaderTemplateProperty = DependencyProperty.Register("FixedAreaHeaderTemplate", typeof(DataTemplate), typeof(FixedRowsBehaviour), new FrameworkPropertyMetadata());
            MainAreaHeaderTemplateProperty = DependencyProperty.Register("MainAreaHeaderTemplate", typeof(DataTemplate), typeof(FixedRowsBehaviour), new FrameworkPropertyMetadata());
            HeadersContentProperty = DependencyProperty.Register("HeadersContent", typeof(object), typeof(FixedRowsBehaviour), new FrameworkPropertyMetadata());
            // Two-way by default with a PropertyChanged trigger, so a binding to SelectedFixedItem
            // passes the value set in FixedRows_SelectionChanged to its source at once.
            SelectedFixedItemProperty = DependencyProperty.Register("SelectedFixedItem", typeof(object), typeof(FixedRowsBehaviour), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, null, true, UpdateSourceTrigger.PropertyChanged));
            // Only this property has a change callback; it hooks the assigned collection so that
            // edits made to it from outside reach the main grid's selection.
            SelectedItemsIncludeFixedProperty = DependencyProperty.Register("SelectedItemsIncludeFixed",
                typeof (INotifyCollectionChanged), typeof (FixedRowsBehaviour),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                    SelectedItemsPropertyChangedCallback, null, true, UpdateSourceTrigger.PropertyChanged));
        }

        /// <summary>
        /// Removes each old item from the main grid's selection; a null list does nothing.
        /// </summary>
        private static void RemoveOldSelected(GridControl grid, IList oldItems)
        {
            if (oldItems != null)
            {
                foreach (var oldItem in oldItems)
                {
                    grid.SelectedItems.Remove(oldItem);
                }
            }
        }

        /// <summary>
        /// Adds each new item to the main grid's selection, skipping items already there, so no
        /// item is added twice.
        /// </summary>
        private static void AddNewSelected(GridControl grid, IList newItems)
        {
            if (newItems != null)
            {
                foreach (var newItem in newItems)
                {
                    if (!grid.SelectedItems.Contains(newItem))
                    {
                        grid.SelectedItems.Add(newItem);
                    }
                }
            }
        }
        /// <summary>
        /// Runs whenever SelectedItemsIncludeFixed is assigned: it builds a handler closure for
        /// this behavior and hooks it to the new collection's CollectionChanged.
        /// </summary>
        private static void SelectedItemsPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FixedRowsBehaviour behavior)
            {
                // Translates edits of the bound list into the main grid's selection. Example: an
                // Add of item A has OldItems null and NewItems [A], so nothing is removed and A is
                // selected in the grid unless it already is.
                NotifyCollectionChangedEventHandler collectionChangedCallback = (sender, ea) =>
                {
                    // The flag is set while this behavior itself edits the bound list or the grid
                    // selection, so the echo of its own edit is ignored rather than fed back.
                    if (behavior.isChangingSelection)
                    {
                        return;
                    }

                    try
                    {
                        behavior.isChangingSelection = true;
                        switch (ea.Action)
                        {
                            case NotifyCollectionChangedAction.Add:
                                RemoveOldSelected(behavior.devExpressGrid, ea.OldItems);
                                AddNewSelected(behavior.devExpressGrid, ea.NewItems);
                                break;
                            case NotifyCollectionChangedAction.Remove:
                                RemoveOldSelected(behavior.devExpressGrid, ea.OldItems);
                                AddNewSelected(behavior.devExpressGrid, ea.NewItems);
                                break;
                            case NotifyCollectionChangedAction.Replace:
                                RemoveOldSelected(behavior.devExpressGrid, ea.OldItems);
                                AddNewSelected(behavior.devExpressGrid, ea.NewItems);
                                break;
                            // Reset carries no item lists, so the whole main-grid selection is
                            // cleared instead.
                            case NotifyCollectionChangedAction.Reset:
                                behavior.devExpressGrid.SelectedItems.Clear();
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                    finally
                    {
                        // Cleared in finally so that the throw in the default branch cannot leave
                        // the flag stuck on.
                        behavior.isChangingSelection = false;
                    }
                };

                // A handler is attached only when the new value is non-null.
                if (behavior.SelectedItemsIncludeFixed != null)
                {
                    behavior.SelectedItemsIncludeFixed.CollectionChanged -= collectionChangedCallback;
                    behavior.SelectedItemsIncludeFixed.CollectionChanged += collectionChangedCallback;
                }
            }
        }

        public Style FixedItemsGridStyle
        {
            get { return (Style)GetValue(FixedItemsGridStyleProperty); }
            set { SetValue(FixedItemsGridStyleProperty, value); }
        }

        public IEnumerable TopFixedItems
        {
            get { return (IEnumerable)GetValue(TopFixedItemsProperty); }
            set { SetValue(TopFixedItemsProperty, value); }
        }

        public DataTemplate FixedAreaHeaderTemplate
        {
            get { return (DataTemplate)GetValue(FixedAreaHeaderTemplateProperty); }
            set { SetValue(FixedAreaHeaderTemplateProperty, value); }
        }

        public DataTemplate MainAreaHeaderTemplate
        {
            get { return (DataTemplate)GetValue(MainAreaHeaderTemplateProperty); }
            set { SetValue(MainAreaHeaderTemplateProperty, value); }
        }

        public object HeadersContent
        {
            get { return GetValue(HeadersContentProperty); }
            set { SetValue(HeadersContentProperty, value); }
        }

        public object SelectedFixedItem
        {
            get { return GetValue(SelectedFixedItemProperty); }
            set { SetValue(SelectedFixedItemProperty, value); }
        }
        private static readonly DependencyProperty SelectedItemsIncludeFixedProperty;

        /// <summary>
        /// Read as IList wherever it is written; a collection that is not an IList still gets the
        /// change handler but is never updated by this behavior.
        /// </summary>
        public INotifyCollectionChanged SelectedItemsIncludeFixed
        {
            get { return (INotifyCollectionChanged)GetValue(SelectedItemsIncludeFixedProperty); }
            set { SetValue(SelectedItemsIncludeFixedProperty, value); }
        }

        private GridControl devExpressGrid;
        private DataGrid fixedItemsDataGrid;
        /// <summary>
        /// These setup flags let SetupFixedItemsControls run many times (on Loaded,
        /// DataContextChanged and TopFixedItems changes) while each step runs until it has
        /// succeeded.
        /// </summary>
        private bool controlsCreated;
        private bool columnsSetup;
        private bool columnsCollectionSynchronizationSetup;
        private bool horizontalScrollingSynchronizationSetup;
        /// <summary>
        /// Guards the cross-clearing between the two grids: while one handler clears the other
        /// grid's selection, the other handler sees the flag and does not clear back.
        /// </summary>
        private bool isSelectionChanging;
        private ContentControl fixedAreaHeaderControl;
        private ContentControl mainGridAreaHeaderControl;
        /// <summary>
        /// A separate guard for syncing between the grids and the SelectedItemsIncludeFixed list.
        /// </summary>
        private bool isChangingSelection;

        /// <summary>
        /// Turns on layout rounding and pixel snapping for the grid. Setup itself happens later, on
        /// Loaded or DataContextChanged, because SetupFixedItemsControls looks up parts inside the
        /// grid.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            devExpressGrid = AssociatedObject;
            devExpressGrid.UseLayoutRounding = true;
            devExpressGrid.SnapsToDevicePixels = true;
            devExpressGrid.Loaded += DevexpressGridLoaded;
            devExpressGrid.DataContextChanged += DevExpressGridOnDataContextChanged;
            devExpressGrid.SelectionChanged += DevExpressGrid_SelectionChanged;
        }

        private void DevExpressGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            if (fixedItemsDataGrid != null && fixedItemsDataGrid.IsLoaded)
            {
                // With Shift or Ctrl held, the fixed-row selection is kept, so one selection can
                // span both grids.
                if (!IsShiftOrCtrlPressed)
                {
                    if (!isSelectionChanging)
                    {
                        isSelectionChanging = true;
                        // Setting SelectedIndex to -1 raises FixedRows_SelectionChanged;
                        // isSelectionChanging makes that handler skip clearing the main grid in
                        // return.
                        fixedItemsDataGrid.SelectedIndex = -1;
                        isSelectionChanging = false;
                    }
                }
            }

            // Only an IList-valued SelectedItemsIncludeFixed is kept in sync.
            if (SelectedItemsIncludeFixed is IList selectedItems)
            {
                SynchronizeMainGridSelectionWithCommonSelected(e, selectedItems);
            }
        }

        /// <summary>
        /// Mirrors a main-grid selection change into the shared list, under isChangingSelection so
        /// the list's own CollectionChanged handler does not push it back to the grid.
        /// </summary>
        private void SynchronizeMainGridSelectionWithCommonSelected(GridSelectionChangedEventArgs e, IList selectedItems)
        {
            if (isChangingSelection)
            {
                return;
            }
            isChangingSelection = true;
            // e.Action is a CollectionChangeAction (Add, Remove, Refresh), not the
            // NotifyCollectionChangedAction used by the list handler.
            switch (e.Action)
            {
                case CollectionChangeAction.Add:
                    // On Add, every currently selected main-grid item is offered, not only the new
                    // one; TryAddToSelectedItemsIncludeFixed skips any already listed.
                    foreach (var addedItem in devExpressGrid.SelectedItems)
                    {
                        TryAddToSelectedItemsIncludeFixed(addedItem, selectedItems);
                    }
                    break;
                case CollectionChangeAction.Remove:
                    // Iterates a copy because items are removed from selectedItems inside the
                    // loop. An item stays if the fixed grid or the main grid still selects it;
                    // e.g. [F, A, B] with F fixed-selected and only A main-selected becomes [F,
                    // A].
                    foreach (var removedItem in new ArrayList(selectedItems))
                    {
                        if (fixedItemsDataGrid?.SelectedItems?.Contains(removedItem) != true)
                        {
                            TryRemoveFromSelectedItemsIncludeFixed(removedItem, selectedItems);
                        }
                    }
                    break;
                case CollectionChangeAction.Refresh:
                    RefreshSelectedItemsIncludeFixed(selectedItems);
                    break;
                default:
                    // This method has no finally block, so the flag is cleared by hand before
                    // throwing.
                    isChangingSelection = false;
                    throw new ArgumentOutOfRangeException();
            }
            isChangingSelection = false;
        }

        /// <summary>
        /// Handles a selection change in the fixed DataGrid: it publishes SelectedFixedItem, clears
        /// the main grid unless Shift or Ctrl is held, and updates the shared list.
        /// </summary>
        private void FixedRows_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isChangingSelection)
            {
                return;
            }
            // The DataGrid's SelectedItem is the first selected fixed item, or null.
            SelectedFixedItem = fixedItemsDataGrid.SelectedItem;
            if (!IsShiftOrCtrlPressed)
            {
                if (!isSelectionChanging)
                {
                    isSelectionChanging = true;
                    // The main grid's selected item, focused row handle and current item are all
                    // reset together; the flag stops DevExpressGrid_SelectionChanged from clearing
                    // the fixed grid in return.
                    devExpressGrid.SelectedItem = null;
                    devExpressGrid.View.FocusedRowHandle = -1;
                    devExpressGrid.CurrentItem = null;
                    isSelectionChanging = false;
                }
            }
            // Added fixed items join the list; removed ones leave it only if the main grid does
            // not also select the same object.
            if (SelectedItemsIncludeFixed is IList selectedItems)
            {
                foreach (var addedItem in e.AddedItems)
                {
                    TryAddToSelectedItemsIncludeFixed(addedItem, selectedItems);
                }
                foreach (var removedItem in e.RemovedItems)
                {
                    TryRemoveFromSelectedItemsIncludeFixed(removedItem, selectedItems);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole list from EnumerateSelectedItems. A list implementing
        /// ICollectionWithSuppressChangeEvents gets every item in one ReplaceAll call; any other
        /// list is cleared and then refilled one Add at a time.
        /// </summary>
        private void RefreshSelectedItemsIncludeFixed(IList list)
        {
            if (list is ICollectionWithSuppressChangeEvents listWithSuppressChangeEvents)
            {
                listWithSuppressChangeEvents.ReplaceAll(EnumerateSelectedItems());
            }
            else
            {
                list.Clear();
                foreach (var item in EnumerateSelectedItems())
                {
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Lazily yields the fixed grid's selection first, then the main grid's; a grid that is
        /// null or has no selection is skipped.
        /// </summary>
        private IEnumerable EnumerateSelectedItems()
        {
            if (fixedItemsDataGrid?.SelectedItems?.Count > 0)
            {
                foreach (var item in fixedItemsDataGrid.SelectedItems)
                {
                    yield return item;
                }
            }
            if (devExpressGrid?.SelectedItems?.Count > 0)
            {
                foreach (var item in devExpressGrid.SelectedItems)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Reads the keyboard state at the moment a selection handler runs.
        /// </summary>
        private static bool IsShiftOrCtrlPressed => Keyboard.IsKeyDown(Key.LeftShift) ||
               Keyboard.IsKeyDown(Key.RightShift) ||
               Keyboard.IsKeyDown(Key.LeftCtrl) ||
               Keyboard.IsKeyDown(Key.RightCtrl);
        /// <summary>
        /// Removes the item only when the main grid no longer selects it.
        /// </summary>
        private void TryRemoveFromSelectedItemsIncludeFixed(object item, IList selectedItems)
        {
            if (!devExpressGrid.SelectedItems.Contains(item))
            {
                selectedItems.Remove(item);
            }
        }

        /// <summary>
        /// Adds the item only when it is absent, so this path never lists an item twice.
        /// </summary>
        private void TryAddToSelectedItemsIncludeFixed(object item, IList selectedItems)
        {
            if (!selectedItems.Contains(item))
            {
                selectedItems.Add(item);
            }
        }

        private void DevExpressGridOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // With a null TopFixedItems, no fixed controls are created.
            if (TopFixedItems != null)
            {
                SetupFixedItemsControls();
            }
        }

        private void DevexpressGridLoaded(object sender, RoutedEventArgs e)
        {
            if (TopFixedItems != null)
            {
                SetupFixedItemsControls();
            }
        }

        /// <summary>
        /// Order matters: the controls are created first, because SetupColumns and
        /// SetupColumnsCollectionSynchronization return early until controlsCreated is true. The
        /// scrolling step is retried on each call until the main grid's scroll viewer is found.
        /// Binding and visibility are refreshed on every call.
        /// </summary>
        private void SetupFixedItemsControls()
        {
            if (!controlsCreated)
            {
                CreateFixedItemsControls();
            }
            if (!columnsSetup)
            {
                SetupColumns();
            }
            if (!columnsCollectionSynchronizationSetup)
            {
                SetupColumnsCollectionSynchronization();
            }
            if (!horizontalScrollingSynchronizationSetup)
            {
                SetupHorizontalScrollingSynchronization();
            }
            SetupBinding();
            SetupVisibility();
        }

        /// <summary>
        /// Points the fixed grid at the current TopFixedItems and, when that source is observable,
        /// re-checks visibility on every change to it.
        /// </summary>
        private void SetupBinding()
        {
            if (fixedItemsDataGrid != null)
            {
                fixedItemsDataGrid.ItemsSource = TopFixedItems;
                if (TopFixedItems is INotifyCollectionChanged notify)
                {
                    notify.CollectionChanged += FixedItemsSource_CollectionChanged;
                }
            }
        }

        private void FixedItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetupVisibility();
        }

        /// <summary>
        /// Shows or collapses the fixed grid and both header controls together, depending on
        /// whether TopFixedItems has at least one item.
        /// </summary>
        private void SetupVisibility()
        {
            if (fixedItemsDataGrid == null)
            {
                return;
            }
            if (IsAnyItem())
            {
                fixedItemsDataGrid.Visibility = Visibility.Visible;
                fixedAreaHeaderControl.Visibility = Visibility.Visible;
                mainGridAreaHeaderControl.Visibility = Visibility.Visible;
            }
            else
            {
                fixedItemsDataGrid.Visibility = Visibility.Collapsed;
                fixedAreaHeaderControl.Visibility = Visibility.Collapsed;
                mainGridAreaHeaderControl.Visibility = Visibility.Collapsed;
            }
        }

        private bool IsAnyItem()
        {
            if (TopFixedItems == null)
            {
                return false;
            }
            // Any stops at the first element, so the source is not enumerated in full.
            return Enumerable.Any(TopFixedItems.Cast<object>());
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Before the fixed grid exists, a new TopFixedItems value is picked up by the Loaded
            // or DataContextChanged handlers instead.
            if (e.Property == TopFixedItemsProperty && fixedItemsDataGrid != null)
            {
                SetupFixedItemsControls();
                SetupBinding();
            }
        }

        /// <summary>
        /// Builds the fixed grid and the two header controls and appends them to the grid's
        /// AdditionalRowItemsControl, which LayoutHelper finds inside the grid.
        /// </summary>
        private void CreateFixedItemsControls()
        {
            fixedItemsDataGrid = CreateFixedItemsDataGrid();
            var mainGrid = (ItemsControl)LayoutHelper.FindElementByType<AdditionalRowItemsControl>(devExpressGrid);

            fixedAreaHeaderControl = new ContentControl
            {
                ContentTemplate = FixedAreaHeaderTemplate,
                Content = HeadersContent
            };
            // The initializer gives the first Content; this binding then ties Content to the
            // behavior's HeadersContent.
            fixedAreaHeaderControl.SetBinding(this, "HeadersContent", ContentControl.ContentProperty);

            mainGridAreaHeaderControl = new ContentControl
            {
                ContentTemplate = MainAreaHeaderTemplate,
                Content = HeadersContent
            };
            mainGridAreaHeaderControl.SetBinding(this, "HeadersContent", ContentControl.ContentProperty);

            // Appended in this order, so they stack as fixed-area header, fixed rows, then
            // main-area header.
            mainGrid.Items.Add(fixedAreaHeaderControl);
            mainGrid.Items.Add(fixedItemsDataGrid);
            mainGrid.Items.Add(mainGridAreaHeaderControl);
            controlsCreated = true;
        }

        private DataGrid CreateFixedItemsDataGrid()
        {
            // The grid has no headers, grid lines, border, new-row placeholder or generated
            // columns, because SetupColumns supplies columns that mirror the main grid.
            // Virtualization is off, so every fixed row is realized, and its horizontal bar is
            // hidden because the offset is driven by the main grid.
            var fixedItemsGrid = new DataGrid
            {
                HeadersVisibility = DataGridHeadersVisibility.None,
                GridLinesVisibility = DataGridGridLinesVisibility.None,
                BorderThickness = new Thickness(0),
                AutoGenerateColumns = false,
                CanUserAddRows = false,
                ItemsSource = TopFixedItems,
                EnableRowVirtualization = false,
                EnableColumnVirtualization = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden,
                SelectedIndex = -1
            };
            // The style is read only here, so a later change to FixedItemsGridStyle does not reach
            // the existing grid.
            if (FixedItemsGridStyle != null)
            {
                fixedItemsGrid.Style = FixedItemsGridStyle;
            }
            fixedItemsGrid.SelectionChanged += FixedRows_SelectionChanged;
            return fixedItemsGrid;
        }

        /// <summary>
        /// Clears and rebuilds the fixed columns, and does nothing until the controls exist.
        /// </summary>
        private void SetupColumns()
        {
            if (!controlsCreated)
            {
                return;
            }
            fixedItemsDataGrid.Columns.Clear();
            // Takes columns in VisibleIndex order, and only those that are visible and not
            // grouped, so the fixed columns line up with the main grid's displayed ones.
            foreach (var devExpressColumn in devExpressGrid.Columns.OrderBy(x => x.VisibleIndex))
            {
                if (!devExpressColumn.IsGrouped && devExpressColumn.Visible)
                {
                    // Each cell reads the item's Parameters indexer with the main column's
                    // FieldName; e.g. FieldName Price gives the path Parameters[Price]. Read-only,
                    // with the width starting at the main column's ActualHeaderWidth.
                    var fixedItemColumn = new DataGridTextColumn()
                    {
                        Header = devExpressColumn.Header,
                        Width = devExpressColumn.ActualHeaderWidth,
                        Binding = new Binding($"Parameters[{devExpressColumn.FieldName}]"),
                        IsReadOnly = true,
                    };
                    fixedItemsDataGrid.Columns.Add(fixedItemColumn);
                    // Keeps this column's width in step whenever the main column reports a change
                    // to ActualHeaderWidth.
                    devExpressColumn.ContentChanged += (o, eventArgs) =>
                    {
                        if (eventArgs.Property?.Name == "ActualHeaderWidth")
                        {
                            fixedItemColumn.Width = devExpressColumn.ActualHeaderWidth;
                        }
                    };
                }
            }
            columnsSetup = true;
        }

        private void SetupColumnsCollectionSynchronization()
        {
            if (!controlsCreated)
            {
                return;
            }
            // Every kind of change to the main grid's column list rebuilds the fixed columns from
            // scratch; a change that leaves the list empty is ignored, so the fixed columns stay
            // as they were.
            devExpressGrid.Columns.CollectionChanged += (sender, args) =>
            {
                if (!devExpressGrid.Columns.Any())
                {
                    return;
                }
                switch (args.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        SetupColumns();
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        SetupColumns();
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        SetupColumns();
                        break;
                    case NotifyCollectionChangedAction.Move:
                        SetupColumns();
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        SetupColumns();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            };
            columnsCollectionSynchronizationSetup = true;
        }

        private void SetupHorizontalScrollingSynchronization()
        {
            // Looks for the main grid's scroll viewer by that name inside its view; if none is
            // found, the flag stays false and a later SetupFixedItemsControls call tries again.
            var mainGridScrollViewer = (ScrollViewer)LayoutHelper.FindElement(devExpressGrid.View, x => x.Name == "scr");
            if (mainGridScrollViewer == null)
            {
                horizontalScrollingSynchronizationSetup = false;
                return;
            }
            mainGridScrollViewer.ScrollChanged += (sender, args) =>
            {
                // The fixed grid's scroll viewer is looked up on every scroll event, so it need
                // not exist yet when the hook is attached.
                var fixedItemsScrollViewer = GetFixedItemsScrollViewer();
                if (fixedItemsScrollViewer == null)
                {
                    return;
                }
                fixedItemsScrollViewer.ScrollToHorizontalOffset(args.HorizontalOffset);
            };
            horizontalScrollingSynchronizationSetup = true;
        }

        private ScrollViewer GetFixedItemsScrollViewer()
        {
            // Returns the first ScrollViewer found inside the fixed DataGrid, or null.
            return LayoutHelper.FindElementByType<ScrollViewer>(fixedItemsDataGrid);
        }
    }
}
