using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.ConstraintSets;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.ViewModels
{
    /// <summary>
    /// A domain tab that shows the document's scopes as a tree grid: one row per visible scope item
    /// (collapsed and filtered-out rows are skipped), a column per rule kind (ColumnToRuleTypeMap
    /// and RuleTypeToColumnMap name them both ways), the current cell and the rule in it, the
    /// selected rows, the search over the scope names, and an edit of several cells run as one undo
    /// step. Cells are cached by row and column until Cells is cleared.
    /// </summary>
    public abstract class BaseHierarchicalConstraintsViewModel<TItem> : BaseItemsViewModel<TItem>, IFastGridModel, IChildViewModel
        where TItem : BaseHierarchicalConstraintItemViewModel
    {
        private const int DefaultColumnWidth = 150;

        private readonly GridModelState state = new GridModelState();
        private readonly SearchState searchState = new SearchState();
        private readonly List<TItem> selectedItems = new List<TItem>();
        private IUndoTransactionScope batchTransaction;
        private string searchString = string.Empty;
        private BaseRuleViewModel currentRule;

        protected BaseHierarchicalConstraintsViewModel(IConstraintDocument document, IViewModelBaseServices baseServices)
            : base(baseServices.Messenger, baseServices.UndoManager)
        {
            Document = document;
            BaseServices = baseServices;
        }

        /// <summary>
        /// Asks the views to select one cell.
        /// </summary>
        public event EventHandler<(int row, int column)> NavigateToCell;

        /// <summary>
        /// The name of the row number column.
        /// </summary>
        protected const string RowNumber = RowNumberColumnViewModel.RowNumberColumnName;

        private CreateConstraintSetViewModel createConstraintSetViewModel;

        public abstract DataDomain Domain { get; }

        /// <summary>
        /// The constraint set being made from the current row's rules (null while none is).
        /// </summary>
        public CreateConstraintSetViewModel CreateConstraintSetViewModel
        {
            get => createConstraintSetViewModel;
            set => Set(ref createConstraintSetViewModel, value);
        }

        protected IConstraintDocument Document { get; }

        protected IViewModelBaseServices BaseServices { get; }

        protected IRepository Repository => BaseServices.Repository;

        public bool IsReadOnly => BaseServices.FeatureSupportInfoProvider?.IsReadOnlyMode() ?? false;

        public bool IsLoaded { get; private set; }

        public virtual bool IsShowDefaultValues => true;

        public virtual bool IsShowCustomValueSupported => true;

        /// <summary>
        /// Only the scopes that hold their own values are listed.
        /// </summary>
        protected bool ShowOnlyCustomValues => Repository.Settings.GetShowOnlyObjectsCustomValues();

        /// <summary>
        /// Each scope and the scopes it inherits rules from, as the hierarchy was last built.
        /// </summary>
        protected Dictionary<IScopeData, HashSet<IScopeData>> LogicalHierarchy { get; set; } = new Dictionary<IScopeData, HashSet<IScopeData>>();

        public Dictionary<string, RuleType> ColumnToRuleTypeMap { get; } = new Dictionary<string, RuleType>();

        protected Dictionary<RuleType, string> RuleTypeToColumnMap { get; } = new Dictionary<RuleType, string>();

        public List<ColumnViewModel> Columns { get; } = new List<ColumnViewModel>();

        protected Dictionary<Tuple<int, int>, IFastGridCell> Cells => state.Cells;

        protected IReadOnlyList<TItem> VisibleItems => Items.Where(item => item.IsVisible).ToList();

        public IReadOnlyList<TItem> SelectedItems => selectedItems;

        public int? CurrentRow { get; private set; }

        public int? CurrentColumn { get; private set; }

        /// <summary>
        /// The rule shown in the current cell; null in a cell of no rule kind.
        /// </summary>
        public BaseRuleViewModel CurrentRule
        {
            get => currentRule;
            private set => Set(ref currentRule, value);
        }

        public string SearchString
        {
            get => searchString;
            set
            {
                if (Set(ref searchString, value))
                {
                    searchState.ApplySearchString<BaseHierarchicalConstraintItemViewModel>(value, Items.Cast<BaseHierarchicalConstraintItemViewModel>().ToList(), false);
                    NotifyRowsChanged();
                }
            }
        }

        #region IChildViewModel

        /// <summary>
        /// Builds the tab the first time it is shown.
        /// </summary>
        public void LoadData()
        {
            if (IsLoaded)
            {
                return;
            }

            Initialize();
            IsLoaded = true;
        }

        public abstract void Refresh();

        /// <summary>
        /// Rebuilds the rows from the document's scopes.
        /// </summary>
        public virtual void Update()
        {
            RefreshViewAfterScopesModified();
        }

        public virtual void UpdateView()
        {
            foreach (var item in Items)
            {
                item.UpdateView();
            }

            RefreshCellsData();
        }

        public abstract void UpdateConstraintSetsIfNeeded();

        public abstract void UpdateProperties();

        #endregion

        #region IFastGridModel

        public virtual int RowCount => VisibleItems.Count;

        public virtual int ColumnCount => Columns.Count;

        public abstract IFastGridCell GetCell(IFastGridView view, int row, int column);

        /// <summary>
        /// The row number and scope name stay in view.
        /// </summary>
        public virtual HashSet<int> GetFrozenColumns(IFastGridView view) =>
            new HashSet<int>(Columns.Select((column, index) => (column, index))
                .Where(c => c.column.FieldName == RowNumberColumnViewModel.RowNumberColumnName || c.column.FieldName == "Name")
                .Select(c => c.index));

        public virtual HashSet<int> GetMergedRows(IFastGridView view) => new HashSet<int>();

        public virtual void HandleCommand(IFastGridView view, IFastGridCellAddress address, object commandParameter, ref bool handled)
        {
        }

        /// <summary>
        /// The current cell gives the current scope item and, in a rule column, the rule it shows
        /// for that scope (inherited or its own).
        /// </summary>
        public virtual void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
            if (!state.IsCellInRange(selectedCell, RowCount))
            {
                CurrentRow = null;
                CurrentColumn = null;
                CurrentItem = null;
                CurrentRule = null;
                return;
            }

            CurrentRow = selectedCell.Row;
            CurrentColumn = selectedCell.Column;
            CurrentItem = VisibleItems[selectedCell.Row.Value];

            var fieldName = Columns[selectedCell.Column.Value].FieldName;
            CurrentRule = fieldName != null && ColumnToRuleTypeMap.TryGetValue(fieldName, out var ruleType)
                ? CurrentItem.GetRuleWithHierarchyByType(ruleType)
                : null;
        }

        public virtual void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
            var rows = VisibleItems;
            selectedItems.Clear();
            selectedItems.AddRange(selectedCells
                .Where(cell => state.IsCellInRange(cell, rows.Count))
                .Select(cell => rows[cell.Row.Value])
                .Distinct());
        }

        public virtual void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            var context = GetBatchModificationContext();
            if (context != null && UndoManager != null)
            {
                batchTransaction = UndoManager.StartTransaction(context);
            }
        }

        public virtual void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            batchTransaction?.Dispose();
            batchTransaction = null;
            NotifyRefresh();
        }

        public void AttachView(IFastGridView view) => state.AttachView(view);

        public void DetachView(IFastGridView view) => state.DetachView(view);

        #endregion

        protected virtual ModificationContext GetBatchModificationContext() => null;

        /// <summary>
        /// Builds the rows (Items and LogicalHierarchy) from the document's scopes.
        /// </summary>
        protected abstract void FillHierarchy();

        protected abstract bool HasConstraint(IScopeData scope);

        protected abstract bool HasConstraintsWithRules(IScopeData scope);

        /// <summary>
        /// Whether a row's scope is selected on the board when the row is selected.
        /// </summary>
        protected abstract bool CanSelectItemByFastCross(TItem item);

        protected virtual void SubscribeMessenger()
        {
        }

        public void NotifyRefresh() => state.InvalidateViews();

        /// <summary>
        /// The rows changed: cells are built anew and the row count is read again.
        /// </summary>
        public void NotifyRowsChanged()
        {
            Cells.Clear();
            OnPropertyChanged(nameof(RowCount));
            state.InvalidateViews();
        }

        /// <summary>
        /// The values changed: cells are built anew.
        /// </summary>
        protected void RefreshCellsData()
        {
            Cells.Clear();
            NotifyRefresh();
        }

        /// <summary>
        /// Marks the rows whose scope shares members with another scope that has a constraint.
        /// </summary>
        protected void UpdateIntersectionObjectList()
        {
            var scopesWithConstraints = new HashSet<IScopeData>(Items.Select(item => item.Scope).Where(HasConstraintsWithRules));
            foreach (var item in Items)
            {
                item.HasIntersection = HasConstraint(item.Scope) && Document.HasIntersection(item.Scope, scopesWithConstraints);
            }
        }

        /// <summary>
        /// The scopes were added, removed or renamed: the rows are built anew.
        /// </summary>
        protected void RefreshViewAfterScopesModified()
        {
            FillHierarchy();
            UpdateIntersectionObjectList();
            NotifyRowsChanged();
        }

        /// <summary>
        /// A node's place in the tree changed: the rows are built anew and the node stays current.
        /// </summary>
        protected void InvalidateElectricalObjectHierarchy(TItem visualNode)
        {
            var scope = visualNode?.Scope;
            RefreshViewAfterScopesModified();
            if (scope != null)
            {
                CurrentItem = Items.FirstOrDefault(item => Equals(item.Scope, scope));
            }
        }

        /// <summary>
        /// Shows the cell of a scope's rule: the row is made visible (its parents expanded) and selected.
        /// </summary>
        protected void OnCellNavigationMessageInternal(BaseCellNavigationMessage message)
        {
            var item = Items.FirstOrDefault(i => Equals(i.Scope, message.ScopeData));
            if (item == null)
            {
                return;
            }

            for (var parent = item.VisualParent; parent != null; parent = parent.VisualParent)
            {
                parent.IsExpanded = true;
            }

            NotifyRowsChanged();

            var row = VisibleItems.ToList().IndexOf(item);
            var column = RuleTypeToColumnMap.TryGetValue(message.RuleType, out var fieldName)
                ? Columns.FindIndex(c => c.FieldName == fieldName)
                : -1;
            if (row >= 0)
            {
                SelectCell(row, Math.Max(column, 0));
            }
        }

        /// <summary>
        /// The net row above a scope's row in the tree; null when there is none.
        /// </summary>
        protected IScopeData GetNetBaseObject(IScopeData scope)
        {
            var item = Items.FirstOrDefault(i => Equals(i.Scope, scope));
            for (var parent = item?.VisualParent; parent != null; parent = parent.VisualParent)
            {
                if (parent.ScopeType == ScopeType.Net && !parent.IsClass)
                {
                    return parent.Scope;
                }
            }

            return null;
        }

        /// <summary>
        /// Closes a cell editor left open: the views are redrawn (with the cells built anew from
        /// the values when refreshState is set).
        /// </summary>
        protected void HideInlineEditor(bool refreshState = true)
        {
            if (refreshState)
            {
                Cells.Clear();
            }

            NotifyRefresh();
        }

        /// <summary>
        /// Rebuilds the rows and redraws them.
        /// </summary>
        public void ForceRefresh() => RefreshViewAfterScopesModified();

        /// <summary>
        /// The text a cell shows; empty outside the grid.
        /// </summary>
        protected string GetCellText(int? row, int? column)
        {
            if (row == null || column == null || row.Value >= RowCount || column.Value >= ColumnCount)
            {
                return string.Empty;
            }

            return GetCell(null, row.Value, column.Value)?.GetValue()?.ToString() ?? string.Empty;
        }

        protected void OnExpandedStateChanged(object sender, EventArgs e)
        {
            if (sender is ScopeGridCellSourceViewModel { SourceObject: BaseHierarchicalConstraintItemViewModel item })
            {
                BaseServices.VisualStateService?.SetNodeExpandedState(Domain, item.Scope, item.IsExpanded);
            }

            NotifyRowsChanged();
        }

        public void SelectCell(int row, int column)
        {
            NavigateToCell?.Invoke(this, (row, column));
        }

        public void StoreHeaderSize(IFastGridCellAddress address, int size) =>
            state.SaveColumnSize(Domain, address, size, BaseServices.VisualStateService);

        public IReadOnlyDictionary<int, int> GetHeaderSizes()
        {
            state.Columns.Clear();
            state.Columns.AddRange(Columns);
            return state.GetColumnSizes(Domain, BaseServices.VisualStateService);
        }

        protected void InitializeColumSizes(DataDomain domain, Contracts.Services.IVisualStateService visualStateService)
        {
            state.Columns.Clear();
            state.Columns.AddRange(Columns);
            state.InitializeColumnSizes(domain, visualStateService);
        }

        protected RowNumberCellViewModel GetRowNumberCellViewModel(TItem item) => new RowNumberCellViewModel(item);

        #region Columns

        private ColumnViewModel AddColumn(ColumnViewModel column)
        {
            column.SetPosition(0, Columns.Count);
            Columns.Add(column);
            return column;
        }

        protected void RegisterRowNumberColumn() => AddColumn(new RowNumberColumnViewModel());

        protected ColumnViewModel RegisterTextColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth, Expression<Func<TSource, bool>> isReadonlyCondition = null,
            bool isBestFit = true)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.Text, converter, width, isReadonlyCondition, isBestFit: isBestFit));
        }

        protected ColumnViewModel RegisterEnumColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth, Expression<Func<TSource, bool>> isReadonlyCondition = null)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.ComboBox, converter, width, isReadonlyCondition));
        }

        protected ColumnViewModel RegisterReadOnlyColumn<TSource>(Expression<Func<TSource, string>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth)
        {
            return AddColumn(GridModelState.CreateColumn<TSource, string>(expression, displayName, GridCellEditorType.ReadOnly, converter, width, null));
        }

        #endregion
    }
}
