/*
 * Builds a grid model for the clearance matrix from the document's clearance constraints, with the
 * default constraint first, and caches grid cells by row and column until RefreshCells clears the
 * cache and invalidates the attached views. Rows are the visible items and the scope columns are
 * built from the same constraint order. Cell edits reach the repository through the cell view
 * models. Batch edits and the keepout switch are grouped into single undo steps by transactions
 * opened on the undo manager. Undo refreshes only the rows of the scopes a clearance edit touched,
 * and otherwise rebuilds everything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Messages;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Clearances.CellPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    /// <summary>
    /// The clearance matrix tab: one row per scope that has a clearance constraint, and a column
    /// per such scope after the row number and name columns. A cell holds the clearance between
    /// its row's scope and its column's scope; the matrix is symmetric, so only the cells on and
    /// below the diagonal hold values. An edit of several cells at once is one undo step.
    /// </summary>
    public sealed class ClearancesViewModel : BaseItemsViewModel<ClearanceItemViewModel>, IFastGridModel, IClearancesViewModel, IChildViewModel
    {
        /// <summary>
        /// Column 0 shows the row number and column 1 the scope name. Column c holds the scope at
        /// index c - 2 of the constraint order, so column 2 is the first constraint's scope.
        /// </summary>
        private const int FirstScopeColumn = 2;

        private readonly IConstraintDocument document;
        private readonly IViewModelBaseServices baseServices;
        /// <summary>
        /// Holds the columns, the cache of cells already created and the attached views.
        /// </summary>
        private readonly GridModelState state = new GridModelState();
        private readonly List<IScopeData> scopesToAdd = new List<IScopeData>();
        /// <summary>
        /// The scope that is open between BeginBatchUpdate and EndBatchUpdate, null otherwise.
        /// </summary>
        private IUndoTransactionScope batchTransaction;

        public ClearancesViewModel(IConstraintDocument document, IViewModelBaseServices baseServices)
            : base(baseServices.Messenger, baseServices.UndoManager)
        {
            this.document = document;
            this.baseServices = baseServices;
        }

        public event EventHandler<(int row, int column)> NavigateToCell;

        public event EventHandler<List<(int row, int column)>> NavigateToCells;

        public DataDomain Domain => DataDomain.Clearance;

        public override string Title => Resources.ViewModel_Clearances_Title;

        public string SearchString { get; set; }

        public bool IsLoaded { get; private set; }

        public bool IsShowDefaultValues => true;

        public bool IsShowCustomValueSupported => false;

        public int? CurrentRow { get; private set; }

        public int? CurrentColumn { get; private set; }

        public List<ColumnViewModel> Columns => state.Columns;

        public ObservableCollection<ClearanceConstraintSetViewModel> ConstraintSets { get; } = new ObservableCollection<ClearanceConstraintSetViewModel>();

        /// <summary>
        /// The scopes selected in the list of scopes that may be added to the matrix.
        /// </summary>
        public IReadOnlyList<IScopeData> ScopesToAdd => scopesToAdd;

        public bool IgnorePadToPadClearanceWithinFootprint
        {
            get => baseServices.Repository.Rules.ClearanceGetIgnorePadToPadClearance(document);
            // Passed straight to the repository; no transaction is opened here.
            set => baseServices.Repository.Rules.ClearanceSetIgnorePadToPadClearance(document, value, baseServices.Repository);
        }

        /// <summary>
        /// Whether keepout primitives are cleared at zero: the default KeepOut clearance rule is in
        /// the document. Switching it adds or removes that rule as one undo step.
        /// </summary>
        public bool IgnoreKeepoutPrimitivesClearance
        {
            get => baseServices.Repository.Rules.IsDefaultKeepOutRuleApplied(document);
            set
            {
                // Setting the current value does nothing, so no repository call and no step is
                // made.
                if (value == IgnoreKeepoutPrimitivesClearance)
                {
                    return;
                }

                var context = ModificationContext.Create(value
                    ? Resources.UndoCmdDesc_EnableApplyZeroKeepoutClearance
                    : Resources.UndoCmdDesc_DisableApplyZeroKeepoutClearance, Domain, true);
                // With no undo manager the using statement receives null and the rule is still
                // changed, with nothing recorded.
                using (UndoManager?.StartTransaction(context))
                {
                    baseServices.Repository.Rules.AddOrRemoveDefaultKeepOutRule(document, value);
                }
            }
        }

        #region IChildViewModel

        public void LoadData()
        {
            if (IsLoaded)
            {
                return;
            }

            // Initialize runs before the rows and columns are built, and only on the first load.
            Initialize();
            FillItems();
            IsLoaded = true;
        }

        /// <summary>
        /// Both rebuild the rows, the columns and the cell cache from the document.
        /// </summary>
        public void Refresh() => FillItems();

        public void Update() => FillItems();

        public void UpdateView()
        {
            foreach (var item in Items)
            {
                // Stale values are invalidated and the cell cache is cleared, so every cell is
                // created again on the next request.
                item.TryInvalidateValues();
            }

            RefreshCells();
        }

        public void UpdateConstraintSetsIfNeeded()
        {
            // ConstraintSets always starts with the Empty entry, hence the + 1. Example: 3 sets in
            // the document should give 4 entries, and any other count rebuilds the list.
            if (ConstraintSets.Count != document.ClearanceConstraintSets.Count + 1)
            {
                UpdateConstraintSets();
            }
        }

        public void UpdateProperties()
        {
        }

        #endregion

        public void SendViewLoadedMessage(LoadedViewType loadedViewType)
        {
            Messenger?.Send(new LoadedViewMessage(this, LoadedViewType.ClearanceMatrix));
        }

        public double? GetSplitterPosition() => baseServices.VisualStateService?.SplitterPosition;

        public void UpdateScopesToAddSelection(IList collection)
        {
            scopesToAdd.Clear();
            if (collection != null)
            {
                // Entries that are not IScopeData are ignored, and a null collection simply clears
                // the selection.
                scopesToAdd.AddRange(collection.OfType<IScopeData>());
            }
        }

        public void StoreHeaderSize(IFastGridCellAddress address, int size) =>
            state.SaveColumnSize(Domain, address, size, baseServices.VisualStateService);

        public IReadOnlyDictionary<int, int> GetHeaderSizes() => state.GetColumnSizes(Domain, baseServices.VisualStateService);

        public void SelectCell(int row, int column)
        {
            NavigateToCell?.Invoke(this, (row, column));
        }

        /// <summary>
        /// Takes the current row again from the rows as they are now.
        /// </summary>
        public void RefreshSelection()
        {
            var scope = CurrentItem?.Scope;
            // Rows are matched by scope with Equals, so the selection follows its scope across a
            // rebuild. It becomes null when that scope has no row any more.
            CurrentItem = scope == null ? null : Items.FirstOrDefault(item => Equals(item.Scope, scope));
        }

        /// <summary>
        /// Refreshes the cells the undone edit touched (all of them for other kinds of edit).
        /// </summary>
        public void RefreshAfterUndo(IModificationContext context)
        {
            if (context is ClearanceModificationContext clearanceContext)
            {
                // Only the rows of the scopes named in the context refresh their values for the
                // given rule scope. The cache is then dropped so the cells show them.
                foreach (var (scope, ruleScope) in clearanceContext.Scopes)
                {
                    Items.FirstOrDefault(item => Equals(item.Scope, scope))?.UpdateViewForRuleType(ruleScope, true);
                }

                RefreshCells();
                return;
            }

            FillItems();
        }

        public void RemoveConstraintSet(IClearanceConstraintSetData constraintSet)
        {
            // The set is removed from the document, then from every row, and then the list of sets
            // is rebuilt.
            baseServices.Repository.ClearanceDomain.RemoveClearanceConstraintSet(document, constraintSet);
            foreach (var item in Items)
            {
                item.TryRemoveConstraintSet(constraintSet);
            }

            UpdateConstraintSets();
        }

        #region IFastGridModel

        /// <summary>
        /// Only visible rows count, and grid row indexes are positions in the sequence of visible
        /// items.
        /// </summary>
        public int RowCount => Items.Count(item => item.IsVisible);

        public int ColumnCount => Columns.Count;

        public IFastGridCell GetCell(IFastGridView view, int row, int column)
        {
            var key = new Tuple<int, int>(row, column);
            // A cell is created once per address and reused until RefreshCells clears the cache.
            if (state.Cells.TryGetValue(key, out var cached))
            {
                return cached;
            }

            // The row must be below RowCount, or ElementAt throws.
            var item = Items.Where(i => i.IsVisible).ElementAt(row);
            IFastGridCell cell;
            if (column == 0)
            {
                var rowNumber = new RowNumberCellViewModel(item);
                // Grid rows start at 0, so the number shown starts at 1.
                rowNumber.RegisterRowNumber(row + 1);
                cell = rowNumber;
            }
            else if (column == 1)
            {
                cell = new ScopeGridCellViewModel(item);
            }
            else if (column - FirstScopeColumn > row)
            {
                cell = new NotAvailableGridCellSourceViewModel(item);
            }
            else
            {
                // The column's Tag holds the scope that FillItems stored for that column.
                cell = new ClearanceGridCellViewModel(item, (IScopeData)Columns[column].Tag, document, baseServices);
            }

            state.Cells.Add(key, cell);
            return cell;
        }

        /// <summary>
        /// The row number and scope name columns stay in view while the grid scrolls sideways.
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
            // The current row is taken from the visible rows only when the address lies inside
            // them; otherwise it is cleared.
            CurrentItem = state.IsCellInRange(selectedCell, RowCount) ? Items.Where(i => i.IsVisible).ElementAt(selectedCell.Row.Value) : null;
        }

        public void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
        }

        public void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            // Every cell edit until EndBatchUpdate joins this one undo step. While the step is
            // open the undo manager refuses to undo or redo.
            batchTransaction = UndoManager?.StartTransaction(BatchModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_Clearance, DataDomain.Clearance));
        }

        public void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            // Disposing the scope finishes the transaction and commits the step, unless an outer
            // transaction is still open.
            batchTransaction?.Dispose();
            batchTransaction = null;
            RefreshCells();
        }

        public void AttachView(IFastGridView view) => state.AttachView(view);

        public void DetachView(IFastGridView view) => state.DetachView(view);

        #endregion

        /// <summary>
        /// One row and one column per scope with a clearance constraint, the default one first.
        /// </summary>
        private void FillItems()
        {
            var currentScope = CurrentItem?.Scope;
            Items.Clear();
            // The columns are rebuilt together with the rows, so the two stay in the same
            // constraint order.
            state.ClearColumns();
            state.AddColumn(new RowNumberColumnViewModel());
            state.AddColumn(GridModelState.CreateColumn<ClearanceItemViewModel, string>(model => model.Name, Resources.ViewModel_Rule_Scope, GridCellEditorType.ReadOnly, null, 150, null));

            var constraints = new List<Contracts.DataModels.Constraints.IClearanceConstraintData>();
            // The default constraint goes first, so it takes row 0 and column 2.
            if (document.DefaultClearanceConstraint != null)
            {
                constraints.Add(document.DefaultClearanceConstraint);
            }

            // The default is left out by reference, so it does not appear twice.
            constraints.AddRange(document.ClearanceConstraints.Values.Where(constraint => constraint != document.DefaultClearanceConstraint));
            foreach (var constraint in constraints)
            {
                var item = new ClearanceItemViewModel(constraint, document, baseServices);
                Items.Add(item);
                var column = GridModelState.CreateColumn<ClearanceItemViewModel, string>(model => model.Name, item.Name, GridCellEditorType.Text, null, 100, null);
                // GetCell reads this Tag to find the column's scope.
                column.Tag = constraint.Scope;
                state.AddColumn(column);
            }

            // Saved column sizes are applied only after every column exists.
            state.InitializeColumnSizes(Domain, baseServices.VisualStateService);
            UpdateConstraintSets();
            // The previous selection is matched again by scope; without one, no row is selected.
            CurrentItem = currentScope == null ? null : Items.FirstOrDefault(item => Equals(item.Scope, currentScope));
            // The grid is told that the row count may have changed before the cells are
            // invalidated.
            OnPropertyChanged(nameof(RowCount));
            RefreshCells();
        }

        private void UpdateConstraintSets()
        {
            ConstraintSets.Clear();
            // The Empty entry stays first, as UpdateConstraintSetsIfNeeded expects.
            ConstraintSets.Add(ClearanceConstraintSetViewModel.Empty);
            foreach (var set in document.ClearanceConstraintSets)
            {
                ConstraintSets.Add(new ClearanceConstraintSetViewModel(set, baseServices));
            }

            foreach (var item in Items)
            {
                item.UpdateConstraintSets();
            }
        }

        private void RefreshCells()
        {
            // The cache is cleared before the views are invalidated, so their repaint asks GetCell
            // for new cells.
            state.Cells.Clear();
            state.InvalidateViews();
        }
    }
}
