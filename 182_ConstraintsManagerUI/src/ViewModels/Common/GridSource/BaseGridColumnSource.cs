using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    /// <summary>
    /// A grid model over a list of row items: the columns registered on it (one property of the
    /// row item each), the cells built from them (cached by row and column until Cells is cleared),
    /// the current row item, and a batch edit of several cells run as one undo step. Rows are the
    /// visible items, in list order.
    /// </summary>
    public abstract class BaseGridColumnSource<TEntity> : BaseItemsViewModel<TEntity>, IFastGridModel, IGridColumnSource
    {
        private const int DefaultColumnWidth = 150;

        private readonly GridModelState state = new GridModelState();
        private IUndoTransactionScope batchTransaction;
        private bool isReadOnly;

        protected BaseGridColumnSource(IMessenger messenger, IUndoManager undoManager, IFeatureSupportInfoProvider featureSupportInfoProvider)
            : base(messenger, undoManager)
        {
            FeatureSupportInfoProvider = featureSupportInfoProvider;
        }

        /// <summary>
        /// Asks the views to select one cell.
        /// </summary>
        public event EventHandler<(int row, int column)> NavigateToCell;

        /// <summary>
        /// Asks the views to select several cells at once.
        /// </summary>
        public event EventHandler<List<(int row, int column)>> NavigateToCells;

        protected IFeatureSupportInfoProvider FeatureSupportInfoProvider { get; }

        /// <summary>
        /// While set, value changes of the rows do not update the values gathered from them.
        /// </summary>
        public bool IsUpdateSuspended { get; set; }

        public bool IsReadOnly
        {
            get => isReadOnly;
            set => Set(ref isReadOnly, value);
        }

        /// <summary>
        /// Whether the constraint set of the rows may be changed.
        /// </summary>
        public virtual bool CanChangeConstraintSet => !IsReadOnly;

        public List<ColumnViewModel> Columns => state.Columns;

        protected Dictionary<Tuple<int, int>, IFastGridCell> Cells => state.Cells;

        protected IReadOnlyList<TEntity> VisibleItems =>
            Items.Where(item => !(item is IRowSourceViewModel row) || row.IsVisible).ToList();

        #region IFastGridModel

        public virtual int RowCount => VisibleItems.Count;

        public virtual int ColumnCount => Columns.Count;

        public virtual IFastGridCell GetCell(IFastGridView view, int row, int column)
        {
            return state.GetOrCreateCell(row, column, VisibleItems[row]);
        }

        /// <summary>
        /// The cell of a row item in a column, made for the column's editor (not cached).
        /// </summary>
        protected IFastGridCell CreateCell(int row, int column, TEntity item)
        {
            var cell = GridModelState.CreateCell(Columns[column], item);
            (cell as BaseGridCellViewModel)?.SetPosition(row, column);
            return cell;
        }

        public virtual HashSet<int> GetFrozenColumns(IFastGridView view) => new HashSet<int>();

        public virtual HashSet<int> GetMergedRows(IFastGridView view) => new HashSet<int>();

        public virtual void HandleCommand(IFastGridView view, IFastGridCellAddress address, object commandParameter, ref bool handled)
        {
        }

        public virtual void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
            CurrentItem = selectedCell?.Row != null && selectedCell.Row.Value < RowCount
                ? VisibleItems[selectedCell.Row.Value]
                : default;
        }

        public virtual void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
        }

        /// <summary>
        /// An edit of several cells at once runs in one undo transaction, described by
        /// GetBatchModificationContext (no transaction when it gives none).
        /// </summary>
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
        /// Redraws the views with the cells as they are.
        /// </summary>
        public void NotifyRefresh() => state.InvalidateViews();

        public void InvalidateAll() => state.InvalidateViews();

        /// <summary>
        /// The rows changed: cells are built anew and the row count is read again.
        /// </summary>
        public void NotifyRowsChanged()
        {
            Cells.Clear();
            OnPropertyChanged(nameof(RowCount));
            state.InvalidateViews();
        }

        protected void InvalidateVisibleItems() => state.InvalidateViews();

        /// <summary>
        /// Runs changes that would each redraw the grid, and redraws it once at the end.
        /// </summary>
        protected void RunGridUpdate(Action update)
        {
            state.UpdateSuspendCount++;
            try
            {
                update();
            }
            finally
            {
                state.UpdateSuspendCount--;
            }

            state.InvalidateViews();
        }

        protected bool IsCellInRange(IFastGridCellAddress address) => state.IsCellInRange(address, RowCount);

        public void SelectCell(int row, int column)
        {
            NavigateToCell?.Invoke(this, (row, column));
        }

        /// <summary>
        /// Selects the value cells of a row (every column but the first, which names the row).
        /// </summary>
        protected void SelectRow(int row)
        {
            var cells = new int[Math.Max(Columns.Count - 1, 0), 2];
            for (var column = 1; column < Columns.Count; column++)
            {
                cells[column - 1, 0] = row;
                cells[column - 1, 1] = column;
            }

            SelectCells(cells);
        }

        /// <summary>
        /// Selects the cells given as [i, 0] row and [i, 1] column.
        /// </summary>
        protected void SelectCells(int[,] cells)
        {
            var addresses = new List<(int row, int column)>();
            for (var i = 0; i < cells.GetLength(0); i++)
            {
                addresses.Add((cells[i, 0], cells[i, 1]));
            }

            NavigateToCells?.Invoke(this, addresses);
        }

        #region Columns

        public ColumnViewModel AddColumn(ColumnViewModel column) => state.AddColumn(column);

        protected void ClearColumns() => state.ClearColumns();

        IGridColumn IGridColumnSource.RegisterTextColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression, string displayName,
            IGridCellValueConverter converter, int? width, Expression<Func<TSource, bool>> isReadonlyCondition, bool isHighlighted)
        {
            return RegisterTextColumn(expression, displayName, converter, width, isReadonlyCondition, isHighlighted);
        }

        public IGridColumn RegisterTextColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth,
            Expression<Func<TSource, bool>> isReadonlyCondition = null, bool isHighlighted = false, bool isUpdateSourceOnEveryChange = true)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.Text, converter, width, isReadonlyCondition, isHighlighted,
                isUpdateSourceOnEveryChange: isUpdateSourceOnEveryChange));
        }

        /// <summary>
        /// A text column over a property of the row items.
        /// </summary>
        public IGridColumn RegisterTextColumn<TProperty>(Expression<Func<TEntity, TProperty>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth,
            Expression<Func<TEntity, bool>> isReadonlyCondition = null, bool isHighlighted = false)
        {
            return RegisterTextColumn<TEntity, TProperty>(expression, displayName, converter, width, isReadonlyCondition, isHighlighted);
        }

        /// <summary>
        /// A read-only text column over a property of the row items.
        /// </summary>
        public IGridColumn RegisterReadOnlyColumn(Expression<Func<TEntity, string>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth)
        {
            return RegisterReadOnlyColumn<TEntity>(expression, displayName, converter, width);
        }

        public IGridColumn RegisterBoolColumn<TSource>(Expression<Func<TSource, bool>> expression, string displayName,
            int? width = DefaultColumnWidth, Expression<Func<TSource, bool>> isReadonlyCondition = null)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.CheckBox, null, width, isReadonlyCondition));
        }

        public IGridColumn RegisterBoolColumn<TSource>(Expression<Func<TSource, bool?>> expression, string displayName,
            int? width = DefaultColumnWidth, Expression<Func<TSource, bool>> isReadonlyCondition = null)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.CheckBox, null, width, isReadonlyCondition));
        }

        public IGridColumn RegisterEnumColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth,
            Expression<Func<TSource, bool>> isReadonlyCondition = null)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.ComboBox, converter, width, isReadonlyCondition));
        }

        public IGridColumn RegisterListColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression,
            Expression<Func<TSource, List<TProperty>>> sourceListExpression, string displayName, IGridCellValueConverter converter = null,
            int? width = DefaultColumnWidth, Expression<Func<TSource, bool>> isReadonlyCondition = null)
        {
            return AddColumn(GridModelState.CreateListColumn(expression, sourceListExpression, displayName, converter, width, isReadonlyCondition));
        }

        public IGridColumn RegisterReadOnlyColumn<TSource>(Expression<Func<TSource, string>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth)
        {
            return AddColumn(GridModelState.CreateColumn<TSource, string>(expression, displayName, GridCellEditorType.ReadOnly, converter, width, null));
        }

        protected void InitializeColumSizes(DataDomain domain, IVisualStateService visualStateService) =>
            state.InitializeColumnSizes(domain, visualStateService);

        protected void SaveColumnSize(DataDomain domain, IFastGridCellAddress address, int size, IVisualStateService visualStateService) =>
            state.SaveColumnSize(domain, address, size, visualStateService);

        protected IReadOnlyDictionary<int, int> GetColumnSizes(DataDomain domain, IVisualStateService visualStateService) =>
            state.GetColumnSizes(domain, visualStateService);

        #endregion
    }
}
