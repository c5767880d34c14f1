using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    /// <summary>
    /// What the grid models of this part share: their registered columns, the cells built so far
    /// (cached by row and column until cleared), the views showing them, and the selection they
    /// ask those views to make.
    /// </summary>
    internal sealed class GridModelState
    {
        private readonly List<IFastGridView> views = new List<IFastGridView>();

        public List<ColumnViewModel> Columns { get; } = new List<ColumnViewModel>();

        public Dictionary<Tuple<int, int>, IFastGridCell> Cells { get; } = new Dictionary<Tuple<int, int>, IFastGridCell>();

        public int UpdateSuspendCount { get; set; }

        public void AttachView(IFastGridView view)
        {
            if (!views.Contains(view))
            {
                views.Add(view);
            }
        }

        public void DetachView(IFastGridView view) => views.Remove(view);

        /// <summary>
        /// Redraws every view, unless a grid update is running (it redraws once at its end).
        /// </summary>
        public void InvalidateViews()
        {
            if (UpdateSuspendCount > 0)
            {
                return;
            }

            foreach (var view in views.ToArray())
            {
                view.InvalidateAll();
            }
        }

        /// <summary>
        /// Adds a column at the end; its header block learns its place in the header row.
        /// </summary>
        public ColumnViewModel AddColumn(ColumnViewModel column)
        {
            column.SetPosition(0, Columns.Count);
            Columns.Add(column);
            return column;
        }

        public void ClearColumns()
        {
            Columns.Clear();
            Cells.Clear();
        }

        /// <summary>
        /// A combo box column over a property, its choices from a list each row gives.
        /// </summary>
        public static ColumnViewModel CreateListColumn<TEntity, TProperty>(
            Expression<Func<TEntity, TProperty>> expression,
            Expression<Func<TEntity, List<TProperty>>> sourceListExpression,
            string displayName,
            IGridCellValueConverter converter,
            int? defaultWidth,
            Expression<Func<TEntity, bool>> isReadonlyCondition)
        {
            return new ColumnViewModel<TEntity, TProperty>(expression, sourceListExpression, displayName, GridCellEditorType.ComboBox, defaultWidth, converter,
                isReadonlyCondition ?? (Expression<Func<TEntity, bool>>)(item => false));
        }

        public static ColumnViewModel CreateColumn<TEntity, TProperty>(
            Expression<Func<TEntity, TProperty>> expression,
            string displayName,
            GridCellEditorType editorType,
            IGridCellValueConverter converter,
            int? defaultWidth,
            Expression<Func<TEntity, bool>> isReadonlyCondition,
            bool isHighlighted = false,
            bool isBestFit = true,
            bool isUpdateSourceOnEveryChange = true)
        {
            return new ColumnViewModel<TEntity, TProperty>(expression, null, displayName, editorType, defaultWidth, converter, isReadonlyCondition)
            {
                IsContentHighlighted = isHighlighted,
                IsBestFit = isBestFit,
                IsUpdateSourceOnEveryChange = isUpdateSourceOnEveryChange
            };
        }

        /// <summary>
        /// The cell of a row item in a column, made for the column's editor: text, check box
        /// (nullable or not), enum combo box or read-only text.
        /// </summary>
        public static IFastGridCell CreateCell(ColumnViewModel columnViewModel, object item)
        {
            Type cellType;
            var typeArguments = new[] { columnViewModel.SourceType, columnViewModel.PropertyType };
            if (columnViewModel.SourceListExpression != null)
            {
                return (IFastGridCell)Activator.CreateInstance(
                    typeof(GridListComboBoxCellSourceViewModel<,>).MakeGenericType(typeArguments),
                    columnViewModel.Expression,
                    columnViewModel.SourceListExpression,
                    item,
                    columnViewModel.Converter,
                    columnViewModel.IsReadonlyCondition,
                    columnViewModel.IsContentHighlighted);
            }

            switch (columnViewModel.GirdCellEditorType)
            {
                case GridCellEditorType.Text:
                    cellType = typeof(GridTextCellSourceViewModel<,>);
                    break;
                case GridCellEditorType.ComboBox:
                    cellType = typeof(GridEnumComboBoxCellSourceViewModel<,>);
                    break;
                case GridCellEditorType.CheckBox:
                    cellType = columnViewModel.PropertyType == typeof(bool?)
                        ? typeof(NullableGridCheckBoxCellSourceViewModel<>)
                        : typeof(GridCheckBoxCellSourceViewModel<>);
                    typeArguments = new[] { columnViewModel.SourceType };
                    break;
                default:
                    cellType = typeof(GridTextReadOnlyCellSourceViewModel<,>);
                    break;
            }

            return (IFastGridCell)Activator.CreateInstance(
                cellType.MakeGenericType(typeArguments),
                columnViewModel.Expression,
                item,
                columnViewModel.Converter,
                columnViewModel.IsReadonlyCondition,
                columnViewModel.IsContentHighlighted);
        }

        /// <summary>
        /// The cached cell at (row, column), built on first use.
        /// </summary>
        public IFastGridCell GetOrCreateCell(int row, int column, object item)
        {
            var key = new Tuple<int, int>(row, column);
            if (Cells.TryGetValue(key, out var cell))
            {
                return cell;
            }

            cell = CreateCell(Columns[column], item);
            (cell as BaseGridCellViewModel)?.SetPosition(row, column);
            Cells.Add(key, cell);
            return cell;
        }

        public bool IsCellInRange(IFastGridCellAddress address, int rowCount)
        {
            return address?.Row != null && address.Column != null
                   && address.Row.Value >= 0 && address.Row.Value < rowCount
                   && address.Column.Value >= 0 && address.Column.Value < Columns.Count;
        }

        /// <summary>
        /// Column widths the user set, by column index, from the visual state of a data domain.
        /// </summary>
        public IReadOnlyDictionary<int, int> GetColumnSizes(Contracts.DataModels.DataDomain domain, Contracts.Services.IVisualStateService visualStateService)
        {
            var sizes = new Dictionary<int, int>();
            if (visualStateService == null)
            {
                return sizes;
            }

            for (var i = 0; i < Columns.Count; i++)
            {
                var size = visualStateService.GetColumnSizeState(domain, Columns[i].ConfigurationName);
                if (size > 0)
                {
                    sizes[i] = size;
                }
            }

            return sizes;
        }

        public void SaveColumnSize(Contracts.DataModels.DataDomain domain, IFastGridCellAddress address, int size, Contracts.Services.IVisualStateService visualStateService)
        {
            if (visualStateService == null || address?.Column == null || address.Column.Value >= Columns.Count)
            {
                return;
            }

            visualStateService.SetColumnSizeState(domain, Columns[address.Column.Value].ConfigurationName, size);
        }

        /// <summary>
        /// Starts the columns at the widths the user left them at.
        /// </summary>
        public void InitializeColumnSizes(Contracts.DataModels.DataDomain domain, Contracts.Services.IVisualStateService visualStateService)
        {
            foreach (var size in GetColumnSizes(domain, visualStateService))
            {
                Columns[size.Key].DefaultWidth = size.Value;
            }
        }
    }
}
