/*
 * Tracks the grid selection and freezes the Name column. Clicking a Name cell selects the rest of
 * that row instead, and batch selections are filtered to valid cells before being stored and
 * passed on.
 */
using System.Collections.Generic;
using System.Linq;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public partial class ClearanceViewModel
    {
        private IFastGridCellAddress currentCell;
        private IFastGridCellAddress[] currentCells = [];

        /// <summary>
        /// Holds column index that should be frozen
        /// </summary>
        private readonly HashSet<int> frozenColumnsSet = [0];

        private void SelectRow(int rowIndex)
        {
            var cellIndexes = new List<IFastGridCellAddress>();

            // Starts at 1 so the Name column itself is left out of the row selection.
            for (var i = 1; i < Columns.Count; i++)
            {
                cellIndexes.Add(new FastGridCellAddress(rowIndex, i));
            }

            SelectCells([.. cellIndexes]);
        }

        public override HashSet<int> GetFrozenColumns(IFastGridView view) => frozenColumnsSet;

        public override void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
            currentCell = selectedCell;
            currentCells = [selectedCell];

            // Select row when name column is supposed to be selected                                   
            if (IsCellInRange(selectedCell) &&
                Columns[selectedCell.Column.Value].FieldName == "Name")
            {
                // Returns without calling the base, so the single Name cell is not selected on its
                // own.
                SelectRow(selectedCell.Row.Value);
                return;
            }

            base.SetSelectedCell(selectedCell);
        }

        public override void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
            // Out-of-range addresses are dropped; if none are left, currentCell becomes null.
            currentCells = [.. selectedCells.Where(IsCellInRange)];
            currentCell = currentCells.FirstOrDefault();
            base.SetSelectedCells(currentCells);
        }

        public IFastGridCellAddress GetSelectedCell() => currentCell;

        public IFastGridCellAddress[] GetSelectedCells() => currentCells;

        public override void UpdateView()
        {
            // Suspends item change handling while the cell cache is cleared. The finally block
            // re-enables it and refreshes the rows even if clearing throws.
            IsUpdateSuspended = true;

            try
            {
                Cells.Clear();
            }
            finally
            {
                IsUpdateSuspended = false;

                base.UpdateView();
                NotifyRowsChanged();
            }
        }
    }
}
