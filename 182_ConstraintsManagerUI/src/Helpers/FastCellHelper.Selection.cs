namespace ConstraintsManager.UI.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    using FastWpfGrid;

    /// <summary>
    /// Provides a set of static methods for cross-selecting cells in the fast grid.
    /// </summary>
    public static class FastCrossSelectHelper
    {
        /// <summary>
        /// Column, that should be focused when items are crossselected.
        /// </summary>
        private const int ColumnToFocus = 1;

        /// <summary>
        /// Returns collection of the cells that should be selected.
        /// </summary>
        /// <param name="selectedItems">Currently selected items.</param>
        /// <param name="visibleItems">Visible items, grouped by category.</param>
        /// <param name="crossSelectList">List of the categories, we need to crossselect.</param>
        /// <param name="clearSelected">Allow clearing currently selected items.</param>
        /// <returns>Collection of the cells that should be selected.</returns>
        public static IFastGridCellAddress[] CollectCellsToSelect(
            HashSet<int> selectedItems,
            Dictionary<string, IList<int>> visibleItems,
            Dictionary<string, bool> crossSelectList,
            bool clearSelected)
        {
            // Returns null rather than an empty array when nothing is visible or no category is
            // requested; callers must handle null.
            if (visibleItems.Count == 0 || crossSelectList.Count == 0)
            {
                return null;
            }

            // Clearing first means the result holds only rows from the categories switched on, not
            // the earlier selection.
            if (clearSelected)
            {
                selectedItems.Clear();
            }

            HashSet<int> result = new HashSet<int>();
            // A category marked true adds its visible rows, and one marked false removes them from
            // the current selection. Categories with no visible rows are skipped either way.
            foreach (var group in crossSelectList)
            {
                if (visibleItems.TryGetValue(group.Key, out IList<int> items) && items.Any())
                {
                    if (group.Value)
                    {
                        result.UnionWith(items);
                    }
                    else
                    {
                        selectedItems.ExceptWith(items);
                    }
                }
            }

            // Merged last, so rows removed by a false category stay out unless a true category
            // added them back. For example, selected {1, 2} with A = [2] false and B = [5] true
            // gives {1, 5}.
            result.UnionWith(selectedItems);

            // Each row is addressed at column 1 so focus lands in the same column. An empty set
            // becomes null, not an empty array.
            return result.Count == 0 ? (IFastGridCellAddress[])null : result.Select(r => (IFastGridCellAddress)new FastGridCellAddress(r, ColumnToFocus, false)).ToArray();
        }

        /// <summary>
        /// Collects items, that we can crosselect and divides them into groups basen on item category.
        /// </summary>
        /// <param name="allVisibleItems">All visible items in the grid.</param>
        /// <returns>Groups visible items.</returns>
        public static Dictionary<string, IList<int>> CollectVisibleSelectableItems(IEnumerable<(string Group, int Row, bool Selectable)> allVisibleItems)
        {
            Dictionary<string, IList<int>> visibleItems = new Dictionary<string, IList<int>>();

            // Rows that cannot be selected are dropped here, so a category whose rows are all
            // unselectable never appears as a key.
            foreach (var visibleItem in allVisibleItems.Where(i => i.Selectable))
            {
                // The list is created on the first row of a category, and rows keep the order of
                // the input.
                if (!visibleItems.TryGetValue(visibleItem.Group, out var punch))
                {
                    punch = new List<int>();
                    visibleItems.Add(visibleItem.Group, punch);
                }

                punch.Add(visibleItem.Row);
            }

            return visibleItems;
        }
    }
}
