using System.Linq;
using ConstraintsManager.UI.ViewModels.AllRules.CellsPresenters;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.AllRules
{
    /// <summary>
    /// The rows of the rule list as the grid shows them: a header row heads the advanced rules
    /// (row 0) and one heads the basic rules; a click on a header's expander folds its group.
    /// </summary>
    public partial class RuleTypeViewModel
    {
        public override IFastGridCell GetCell(IFastGridView view, int row, int column)
        {
            var key = new System.Tuple<int, int>(row, column);
            if (Cells.TryGetValue(key, out var cached))
            {
                return cached;
            }

            if (groupHeaderRows.Contains(row))
            {
                var group = row == 0 ? expandableGroups[0] : expandableGroups[1];
                var header = new GroupHeaderCellViewModel(group.Name, group);
                header.IsExpandedStateChanged += OnExpandedStateChanged;
                Cells.Add(key, header);
                return header;
            }

            var cell = CreateCell(row, column, DisplayedItems[RowIndexToDisplayedItemIndex(row)]);
            Cells.Add(key, cell);
            return cell;
        }

        /// <summary>
        /// Unfolds (or folds) both groups of rules.
        /// </summary>
        public void ExpandGroup(bool expand)
        {
            foreach (var group in expandableGroups.Where(g => g.IsExpanded != expand))
            {
                group.IsExpanded = expand;
            }

            RefreshItems();
        }
    }
}
