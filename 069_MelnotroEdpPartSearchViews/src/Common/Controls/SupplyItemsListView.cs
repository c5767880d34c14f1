/*
 * Makes the list use SupplyItemsListViewItem as the container that wraps each of its items.
 */
using System.Windows;

using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views.Common.Controls
{
    public class SupplyItemsListView : ListView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new SupplyItemsListViewItem();
        }
    }
}
