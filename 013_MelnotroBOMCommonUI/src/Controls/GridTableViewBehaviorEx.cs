/*
 * A tree-list view behavior that adds nothing to its base, created by TreeListViewEx.
 */
using DevExpress.Xpf.Grid;

namespace Melnotro.BOM.Common.UI.Controls
{
    public class GridTableViewBehaviorEx : TreeListViewBehavior
    {
        public GridTableViewBehaviorEx(TreeListView view) : base(view)
        {
        }
    }
}
