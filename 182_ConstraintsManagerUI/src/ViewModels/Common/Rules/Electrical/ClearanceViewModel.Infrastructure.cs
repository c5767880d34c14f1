/*
 * Builds the clearance grid's columns and serves its cells. UpdateTableStructure picks the column
 * set for advanced or simple mode, and AddColumnDefinition records which ObjectClearanceType each
 * column edits. GetCell uses that map when it lazily creates and caches a cell view model per row
 * and column, showing cells above the diagonal as not available so the grid forms a triangular
 * matrix. OnClearanceItemValueChanged drops the cached minimum range and republishes it unless a
 * batch or view update has suspended it.
 */
using System.Linq.Expressions;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public sealed partial class ClearanceViewModel
    {
        /// <summary>
        /// Registers an editable text column of width 140. When the expression resolves to a
        /// member, it maps that member's name to the scope type. The map is not cleared on a
        /// rebuild, so an existing property name keeps its first scope type.
        /// </summary>
        private void AddColumnDefinition<TSource, TProperty>(Expression<System.Func<TSource, TProperty>> expression, string name, ObjectClearanceType scopeType)
        {
            RegisterTextColumn(expression, name, null, 140, null, false);

            if (ExpressionHelper.TryFindMemberExpression(expression, out var memberExpression))
            {
                var propertyName = memberExpression.Member.Name;

                if (!columnToScopeTypeMap.ContainsKey(propertyName))
                {
                    columnToScopeTypeMap.Add(propertyName, scopeType);
                }
            }
        }

        private void UpdateTableStructure()
        {
            // Columns are rebuilt from scratch on each call. The Name column stays at index 0,
            // which GetCell, the frozen-column set and row selection all rely on.
            Columns.Clear();

            // Name is same for advanced and simple rules.
            RegisterReadOnlyColumn<ClearanceItemViewModel>(model => model.Name, string.Empty, null, 150);

            if (IsAdvancedMode)
            {
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Arc, Resources.ViewModel_Clearances_Table_Arc, ObjectClearanceType.Arc);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Track, Resources.ViewModel_Clearances_Table_Track, ObjectClearanceType.Track);

                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.SmdPad, Resources.ViewModel_Clearances_Table_SMDPad, ObjectClearanceType.Pad);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.THPad, Resources.ViewModel_Clearances_Table_THPad, ObjectClearanceType.THPad);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Via, Resources.ViewModel_Clearances_Table_Via, ObjectClearanceType.Via);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Fill, Resources.ViewModel_Clearances_Table_Fill, ObjectClearanceType.Fills);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Poly, Resources.ViewModel_Clearances_Table_Poly, ObjectClearanceType.Polygon);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Region, Resources.ViewModel_Clearances_Table_Region, ObjectClearanceType.Regions);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Text, Resources.ViewModel_Clearances_Table_Text, ObjectClearanceType.Text);
            }
            else
            {
                // Simple mode shows four object columns plus one Copper column, which maps to
                // Fills just like the advanced Fill column.
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Track, Resources.ViewModel_Clearances_Table_Track, ObjectClearanceType.Track);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.SmdPad, Resources.ViewModel_Clearances_Table_SMDPad, ObjectClearanceType.Pad);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.THPad, Resources.ViewModel_Clearances_Table_THPad, ObjectClearanceType.THPad);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Via, Resources.ViewModel_Clearances_Table_Via, ObjectClearanceType.Via);
                AddColumnDefinition<ClearanceItemViewModel, LengthValue>(model => model.Copper, Resources.ViewModel_Clearances_Table_Copper, ObjectClearanceType.Fills);
            }
        }

        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            // Cells are cached by (row, column), and an entry is reused until Cells is cleared by
            // UpdateView or NotifyItemsUpdated.
            var currentCoord = new System.Tuple<int, int>(row, column);
            if (Cells.TryGetValue(currentCoord, out var cachedCell))
            {
                return cachedCell;
            }

            // Rows come from Items, so the row index refers to the advanced or the simple list
            // depending on the current mode.
            var model = Items[row];

            var sourceColumn = (ColumnViewModel)Columns[column];

            if (sourceColumn.FieldName == "Name")
            {
                var nameCell = new ClearancePrimitiveTypeValueCellViewModel(model);
                Cells.Add(currentCoord, nameCell);

                return nameCell;
            }

            // Column 0 is Name, so row r shows value columns 1 through r+1. Example: row 0 gets a
            // value cell in column 1, while column 2 gives 2 > 1 and becomes a not-available cell.
            if (column > row + 1)
            {
                var naCell = new ClearanceNotAvailableValueGridCellViewModel(model);
                Cells.Add(currentCoord, naCell);

                return naCell;
            }

            // The overridden-state callback looks up the column's scope type in
            // columnToScopeTypeMap, so each value column is expected to have been added through
            // AddColumnDefinition.
            var cellViewModel = new ClearanceValueGridCellViewModel<ClearanceItemViewModel>(
                    model,
                    sourceColumn,
                    viewModel => viewModel.GetIsOverriddenState(columnToScopeTypeMap[sourceColumn.FieldName!]))
            {
                IsInheritanceSupported = true
            };

            Cells.Add(currentCoord, cellViewModel);

            return cellViewModel;
        }

        /// <summary>
        /// Marks the simple columns to the right of the given type as unavailable, following the
        /// simple column order Track, SMD pad, TH pad, Via, Copper. Track drops four columns, Pad
        /// three, THPad two and Via one. Types not listed, such as Fills, leave all columns
        /// available.
        /// </summary>
        private void DisableUnusedSimpleValues(ObjectClearanceType fromKey, ClearanceItemViewModel clearanceItem)
        {
            switch (fromKey)
            {
                case ObjectClearanceType.Track:
                    clearanceItem.IsSmdPadValueAvailable = false;
                    clearanceItem.IsTHPadValueAvailable = false;
                    clearanceItem.IsViaValueAvailable = false;
                    clearanceItem.IsCopperValueAvailable = false;
                    break;

                case ObjectClearanceType.Pad:
                    clearanceItem.IsTHPadValueAvailable = false;
                    clearanceItem.IsViaValueAvailable = false;
                    clearanceItem.IsCopperValueAvailable = false;
                    break;

                case ObjectClearanceType.THPad:
                    clearanceItem.IsViaValueAvailable = false;
                    clearanceItem.IsCopperValueAvailable = false;
                    break;

                case ObjectClearanceType.Via:
                    clearanceItem.IsCopperValueAvailable = false;
                    break;
            }
        }

        private void OnClearanceItemValueChanged(object sender, System.EventArgs arg)
        {
            // Suppressed while IsUpdateSuspended is set, which BeginBatchUpdate and UpdateView do.
            if (IsUpdateSuspended)
            {
                return;
            }

            // Clearing the cached bounds makes MinimumFrom and MinimumTo recompute from RuleData
            // on their next read.
            minimumFrom = null;
            minimumTo = null;

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(MinimumFrom));
            OnPropertyChanged(nameof(MinimumTo));
            ValueChanged?.Invoke(this, arg);
        }
    }
}
