/*
 * Drives the fast grid for pin pairs of xSignals and xSignal classes. LoadData runs once: it
 * registers six columns, restores their stored widths, subscribes to navigation and change
 * messages, and builds the rows. Rows are the visible subset of Items, and grid row indices point
 * into that subset. Cells are built on demand in GetCell and cached per row and column in the
 * shared GridModelState. RefreshRows empties that cache and invalidates the attached views
 * whenever rows or values change. Multi-cell edits between BeginBatchUpdate and EndBatchUpdate are
 * grouped into one undo transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Messages;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair.CellPresenters;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair.Helpers;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair.Messages;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair
{
    /// <summary>
    /// The xSignals page of the electrical tab: the pin pairs of the document's xSignals and xSignal
    /// classes as a tree grid, with the matched-length rule of each (tolerance and target) and the
    /// length each has against that target.
    /// </summary>
    public sealed class ElectricalPinPairsViewModel : BaseItemsViewModel<ElectricalPinPairsItemViewModel>, IFastGridModel, IElectricalPinPairsViewModel, IElectricalChildViewModel, ConstraintsManager.Contracts.Views.IChildViewModel
    {
        /// <summary>
        /// The only text-edited column; navigation messages select this column on the target row.
        /// </summary>
        private const int ToleranceColumn = 2;

        private readonly IConstraintDocument document;
        private readonly IViewModelBaseServices baseServices;
        /// <summary>
        /// Holds the columns, the cell cache keyed by (row, column), and the attached grid views.
        /// </summary>
        private readonly GridModelState state = new GridModelState();
        private readonly SearchState searchState = new SearchState();
        /// <summary>
        /// Open only between BeginBatchUpdate and EndBatchUpdate; null otherwise.
        /// </summary>
        private IUndoTransactionScope batchTransaction;
        private string searchString = string.Empty;

        public ElectricalPinPairsViewModel(IConstraintDocument document, IViewModelBaseServices baseServices)
            : base(baseServices.Messenger, baseServices.UndoManager)
        {
            this.document = document;
            this.baseServices = baseServices;
        }

        public event EventHandler<(int row, int column)> NavigateToCell;

        public string Name => Resources.ViewModel_Electrical_xSignals_Title;

        public override string Title => Name;

        public bool IsLoaded { get; private set; }

        public bool IsShowDefaultValues => false;

        public bool IsShowCustomValueSupported => true;

        /// <summary>
        /// The pin pairs' own domain (their column sizes are kept under it).
        /// </summary>
        public DataDomain Domain => DataDomain.PinPairsElectrical;

        public int? CurrentRow { get; private set; }

        public int? CurrentColumn { get; private set; }

        public List<ColumnViewModel> Columns => state.Columns;

        /// <summary>
        /// Rebuilt as a new list on every access. RowCount, GetCell, SetSelectedCell and navigation
        /// all index this same filtered list, so they agree on what a row number means.
        /// </summary>
        private List<ElectricalPinPairsItemViewModel> VisibleItems => Items.Where(item => item.IsVisible).ToList();

        public string SearchString
        {
            get => searchString;
            set
            {
                // Set returns true only when the text actually changed. Only then is the search
                // applied to every item and the rows rebuilt.
                if (Set(ref searchString, value))
                {
                    searchState.ApplySearchString(value, Items.ToList(), false);
                    RefreshRows();
                }
            }
        }

        public void LoadData()
        {
            // Later calls do nothing, so columns and message subscriptions are never added twice.
            if (IsLoaded)
            {
                return;
            }

            Initialize();
            // Column order must match the switch in GetCell: 0 row number, 1 scope, 2 tolerance, 3
            // target, 4 actual value, 5 margin.
            state.AddColumn(new RowNumberColumnViewModel());
            state.AddColumn(GridModelState.CreateColumn<ElectricalPinPairsItemViewModel, string>(model => model.Name, Resources.ViewModel_Rule_Scope, GridCellEditorType.ReadOnly, null, 150, null));
            state.AddColumn(GridModelState.CreateColumn<ElectricalPinPairsItemViewModel, string>(model => model.Tolerance, Resources.ViewModel_Electrical_xSignals_Tolerance, GridCellEditorType.Text, null, 120, null));
            state.AddColumn(GridModelState.CreateColumn<ElectricalPinPairsItemViewModel, string>(model => model.ComputedTarget, Resources.ViewModel_Electrical_xSignals_MatchingTarget, GridCellEditorType.ReadOnly, null, 140, null));
            state.AddColumn(GridModelState.CreateColumn<ElectricalPinPairsItemViewModel, string>(model => model.ActualValue, Resources.ViewModel_Electrical_xSignals_ActualValue, GridCellEditorType.ReadOnly, null, 120, null));
            state.AddColumn(GridModelState.CreateColumn<ElectricalPinPairsItemViewModel, string>(model => model.Margin, Resources.ViewModel_Electrical_xSignals_Margin, GridCellEditorType.ReadOnly, null, 120, null));
            // Stored widths are applied only after every column exists, because sizes are looked
            // up per column.
            state.InitializeColumnSizes(DataDomain.PinPairsElectrical, baseServices.VisualStateService);
            Messenger?.Register<ElectricalPinPairsCellNavigationMessage>(this, OnCellNavigationMessage);
            Messenger?.Register<ElectricalPinPairChangedMessage>(this, _ => RefreshRows());
            // Builds the first rows before IsLoaded is set, so a failure here leaves the view
            // unloaded.
            ForceRefresh();
            IsLoaded = true;
        }

        public void Refresh() => ForceRefresh();

        public void Update() => ForceRefresh();

        public void UpdateView()
        {
            foreach (var item in Items)
            {
                item.UpdateView();
            }

            RefreshRows();
        }

        public void UpdateProperties()
        {
        }

        /// <summary>
        /// Pin pairs take no constraint sets.
        /// </summary>
        public void UpdateConstraintSetsIfNeeded()
        {
        }

        /// <summary>
        /// Rebuilds the rows from the document's pin pairs.
        /// </summary>
        public void ForceRefresh()
        {
            // The current row's scope is remembered because the rebuild replaces the row objects.
            // The row with an equal scope is selected again, or nothing if it is gone.
            var scope = CurrentItem?.Scope;
            ElectricalPinPairsHierarchyBuilder.MakeHierarchy(Items, document, baseServices);
            CurrentItem = scope == null ? null : Items.FirstOrDefault(item => Equals(item.Scope, scope));
            RefreshRows();
        }

        public void RefreshAfterUndo(IModificationContext context)
        {
            // An undo of one scoped rule refreshes only that row for that rule type. Any other
            // context rebuilds the whole tree.
            if (context is ScopedRuleModificationContext ruleContext)
            {
                Items.FirstOrDefault(item => Equals(item.Scope, ruleContext.Scope))?.UpdateViewForRuleType(new[] { ruleContext.RuleType });
                RefreshRows();
                return;
            }

            ForceRefresh();
        }

        public void SelectCell(int row, int column) => NavigateToCell?.Invoke(this, (row, column));

        public void SendViewLoadedMessage(LoadedViewType loadedViewType)
        {
            Messenger?.Send(new LoadedViewMessage(this, LoadedViewType.Electrical));
        }

        public double? GetSplitterPosition() => baseServices.VisualStateService?.SplitterPosition;

        public void StoreHeaderSize(IFastGridCellAddress address, int size) =>
            state.SaveColumnSize(DataDomain.PinPairsElectrical, address, size, baseServices.VisualStateService);

        public IReadOnlyDictionary<int, int> GetHeaderSizes() => state.GetColumnSizes(DataDomain.PinPairsElectrical, baseServices.VisualStateService);

        #region IFastGridModel

        public int RowCount => VisibleItems.Count;

        public int ColumnCount => Columns.Count;

        public IFastGridCell GetCell(IFastGridView view, int row, int column)
        {
            // Cached cells are returned as they are. RefreshRows clears the cache, so a stale row
            // index never maps to the wrong item.
            var key = new Tuple<int, int>(row, column);
            if (state.Cells.TryGetValue(key, out var cached))
            {
                return cached;
            }

            var item = VisibleItems[row];
            IFastGridCell cell;
            switch (column)
            {
                case 0:
                    var rowNumber = new RowNumberCellViewModel(item);
                    // Shown row numbers are 1-based: grid row 0 displays 1.
                    rowNumber.RegisterRowNumber(row + 1);
                    cell = rowNumber;
                    break;
                case 1:
                    cell = new ScopeGridCellSourceViewModel(item);
                    break;
                case ToleranceColumn:
                    cell = new ToleranceSignalValueCellViewModel(Columns[column], item);
                    break;
                case 3:
                    cell = new SignalReadOnlyValueCellViewModel(model => model.ComputedTarget, item, model => true);
                    break;
                case 4:
                    // Actual value and margin add two predicates on LengthMatchState that the
                    // target column lacks: one true when Matched, one true when Violated.
                    cell = new SignalReadOnlyValueCellViewModel(model => model.ActualValue, item, model => true,
                        model => model.LengthMatchState == LengthMatchState.Matched, model => model.LengthMatchState == LengthMatchState.Violated);
                    break;
                // Covers column 5 (margin) and any higher index.
                default:
                    cell = new SignalReadOnlyValueCellViewModel(model => model.Margin, item, model => true,
                        model => model.LengthMatchState == LengthMatchState.Matched, model => model.LengthMatchState == LengthMatchState.Violated);
                    break;
            }

            state.Cells.Add(key, cell);
            return cell;
        }

        /// <summary>
        /// Row number and scope columns stay fixed while scrolling horizontally.
        /// </summary>
        public HashSet<int> GetFrozenColumns(IFastGridView view) => new HashSet<int> { 0, 1 };

        public HashSet<int> GetMergedRows(IFastGridView view) => new HashSet<int>();

        public void HandleCommand(IFastGridView view, IFastGridCellAddress address, object commandParameter, ref bool handled)
        {
        }

        public void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
            CurrentRow = selectedCell?.Row;
            CurrentColumn = selectedCell?.Column;
            // The row and column are kept even when out of range or null. CurrentItem is set only
            // for an address inside the visible rows.
            CurrentItem = state.IsCellInRange(selectedCell, RowCount) ? VisibleItems[selectedCell.Row.Value] : null;
        }

        public void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
        }

        public void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            // Every cell edit until EndBatchUpdate joins this one multi-scope transaction, so one
            // undo reverts them all. With no undo manager, no transaction is opened.
            batchTransaction = UndoManager?.StartTransaction(MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_ElectricalPinPairs, DataDomain.PinPairsElectrical));
        }

        public void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            // Disposing closes the group. Clearing the field makes a second EndBatchUpdate
            // harmless.
            batchTransaction?.Dispose();
            batchTransaction = null;
            RefreshRows();
        }

        public void AttachView(IFastGridView view) => state.AttachView(view);

        public void DetachView(IFastGridView view) => state.DetachView(view);

        #endregion

        private void OnCellNavigationMessage(ElectricalPinPairsCellNavigationMessage message)
        {
            // The target is found by scope equality; an unknown scope is ignored.
            var item = Items.FirstOrDefault(i => Equals(i.Scope, message.ScopeData));
            if (item == null)
            {
                return;
            }

            // The row is made visible and its parent expanded, so it appears in VisibleItems.
            item.IsVisible = true;
            item.ExpandParentIfChildIsVisible();
            RefreshRows();
            // Selection happens after RefreshRows, so the grid already counts the revealed row
            // when asked to show it.
            SelectCell(VisibleItems.IndexOf(item), ToleranceColumn);
        }

        private void RefreshRows()
        {
            // The cache is cleared first, then RowCount is announced, and then the views are
            // redrawn, so redrawing builds fresh cells for the new row set.
            state.Cells.Clear();
            OnPropertyChanged(nameof(RowCount));
            state.InvalidateViews();
        }
    }
}
