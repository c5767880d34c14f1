using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.Common.Controls
{
    /// <summary>The item container of <see cref="SupplyItemsListView"/> (one supplier link).</summary>
    public class SupplyItemsListViewItem : ListViewItem
    {
    }
}
