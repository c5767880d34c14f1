/*
 * Serves a fast WPF grid from a list of row items. The grid asks for row and column counts and for
 * cells, and the shared GridModelState builds each cell from a registered column and that row's
 * item, caches it by row and column, and redraws the attached views. Columns keep their
 * registration order, so a column's position in Columns is its grid column index. Code that
 * changes the rows must call NotifyRowsChanged, and an edit of several cells goes between
 * BeginBatchUpdate and EndBatchUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Common
{
    /// <summary>
    /// A rule shown as a table: one row item per row (Items), the columns registered on it, the
    /// cells built from them (cached by row and column until Cells is cleared), and a batch edit of
    /// several cells run as one undo step.
    /// </summary>
    public abstract class TableStyleBaseRuleViewModel<TData, TItem> : BaseRuleViewModel<TData>, IFastGridModel, IGridColumnSource
        where TData : IRuleData
    {
        /// <summary>
        /// Width that every Register method passes unless the caller gives another value, null
        /// included.
        /// </summary>
        private const int DefaultColumnWidth = 150;

        /// <summary>
        /// Holds the columns, the cell cache and the attached views; every grid call below
        /// delegates to it.
        /// </summary>
        private readonly GridModelState state = new GridModelState();
        private readonly ObservableCollectionEx<TItem> items = new ObservableCollectionEx<TItem>();
        /// <summary>
        /// Set only between BeginBatchUpdate and EndBatchUpdate, and only when both a context and
        /// an undo manager were available; null otherwise.
        /// </summary>
        private IUndoTransactionScope batchTransaction;

        protected TableStyleBaseRuleViewModel(TData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager,
            IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// Asks the views to select several cells at once.
        /// </summary>
        public event EventHandler<IFastGridCellAddress[]> NavigateToCells;

        public virtual ObservableCollectionEx<TItem> Items => items;

        public List<ColumnViewModel> Columns => state.Columns;

        protected Dictionary<Tuple<int, int>, IFastGridCell> Cells => state.Cells;

        #region IFastGridModel

        public virtual int RowCount => Items.Count;

        public virtual int ColumnCount => Columns.Count;

        /// <summary>
        /// The row is used to index Items directly, so it must be below RowCount. Because cells are
        /// cached, replacing the item at a row still shows the old cell until NotifyRowsChanged
        /// clears the cache.
        /// </summary>
        public virtual IFastGridCell GetCell(IFastGridView view, int row, int column)
        {
            return state.GetOrCreateCell(row, column, Items[row]);
        }

        /// <summary>
        /// This and GetMergedRows return a new empty set on each call, so by default no column is
        /// frozen and no row is merged.
        /// </summary>
        public virtual HashSet<int> GetFrozenColumns(IFastGridView view) => new HashSet<int>();

        public virtual HashSet<int> GetMergedRows(IFastGridView view) => new HashSet<int>();

        public virtual void HandleCommand(IFastGridView view, IFastGridCellAddress address, object commandParameter, ref bool handled)
        {
        }

        public virtual void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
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

        /// <summary>
        /// Disposing the transaction closes the undo step opened in BeginBatchUpdate; when none was
        /// opened, this only clears the field and refreshes. The refresh redraws from the cached
        /// cells and does not rebuild them.
        /// </summary>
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
        public virtual void NotifyRefresh() => state.InvalidateViews();

        /// <summary>
        /// The rows changed: cells are built anew and the row count is read again.
        /// </summary>
        public void NotifyRowsChanged()
        {
            // The cache is emptied first so that, when the views redraw and read RowCount again,
            // every cell is rebuilt from the current Items. For example, after row 2 is removed,
            // the old row 3 moves to row 2; without this step, row 2 would still show the cell
            // built for the removed item.
            Cells.Clear();
            OnPropertyChanged(nameof(RowCount));
            state.InvalidateViews();
        }

        /// <summary>
        /// Checks against the current RowCount, so an address saved before a row change may now be
        /// out of range.
        /// </summary>
        protected bool IsCellInRange(IFastGridCellAddress address) => state.IsCellInRange(address, RowCount);

        /// <summary>
        /// The model's selection is set before the event is raised, so an override of
        /// SetSelectedCells has already run when NavigateToCells handlers see the cells.
        /// </summary>
        protected void SelectCells(IFastGridCellAddress[] cells)
        {
            SetSelectedCells(cells);
            NavigateToCells?.Invoke(this, cells);
        }

        #region Columns

        public ColumnViewModel AddColumn(ColumnViewModel column) => state.AddColumn(column);

        protected void ClearColumns() => state.ClearColumns();

        /// <summary>
        /// Each Register method builds its column with GridModelState.CreateColumn, choosing the
        /// editor (text, check box, combo box or read-only), appends it to Columns and returns the
        /// added column.
        /// </summary>
        public IGridColumn RegisterTextColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth,
            Expression<Func<TSource, bool>> isReadonlyCondition = null, bool isHighlighted = false)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.Text, converter, width, isReadonlyCondition, isHighlighted));
        }

        public IGridColumn RegisterBoolColumn<TSource>(Expression<Func<TSource, bool>> expression, string displayName,
            int? width = DefaultColumnWidth, Expression<Func<TSource, bool>> isReadonlyCondition = null)
        {
            return AddColumn(GridModelState.CreateColumn(expression, displayName, GridCellEditorType.CheckBox, null, width, isReadonlyCondition));
        }

        /// <summary>
        /// Overload for bool? properties; it differs from the one above only in the type of the
        /// expression.
        /// </summary>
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

        /// <summary>
        /// Takes a second expression giving a List of TProperty from the same row item, and builds
        /// the column with CreateListColumn instead of CreateColumn.
        /// </summary>
        public IGridColumn RegisterListColumn<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression,
            Expression<Func<TSource, List<TProperty>>> sourceListExpression, string displayName, IGridCellValueConverter converter = null,
            int? width = DefaultColumnWidth, Expression<Func<TSource, bool>> isReadonlyCondition = null)
        {
            return AddColumn(GridModelState.CreateListColumn(expression, sourceListExpression, displayName, converter, width, isReadonlyCondition));
        }

        /// <summary>
        /// Always a string property with the ReadOnly editor, so it takes no read-only condition.
        /// </summary>
        public IGridColumn RegisterReadOnlyColumn<TSource>(Expression<Func<TSource, string>> expression, string displayName,
            IGridCellValueConverter converter = null, int? width = DefaultColumnWidth)
        {
            return AddColumn(GridModelState.CreateColumn<TSource, string>(expression, displayName, GridCellEditorType.ReadOnly, converter, width, null));
        }

        #endregion
    }
}
