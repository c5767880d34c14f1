/*
 * Multi-key pin comparison for a grid: SetSortConfig stores the sort keys and an optional group
 * column, and Compare walks those keys in order, moving to the next key on a tie. When a group
 * column is set it is forced to be the first key so pins stay together by group.
 */
using System.Collections.Generic;
using System.Linq;
using SchLibGenerationTool.Common;
using SchLibGenerationTool.Controls.Grids;

namespace SchLibGenerationTool.Model
{
    public class PinSortingProvider : ISortingProvider
    {
        private string? groupColumnName;
        private List<SortInfo>? multiSortOrders;

        public void SetSortConfig(
            List<SortInfo> multiSortOrders,
            string? groupColumnName)
        {
            this.multiSortOrders = multiSortOrders;
            this.groupColumnName = groupColumnName;
        }

        public int Compare(Pin x, Pin y)
        {
            if (CompareHelper.TryCompare(x, y, out int result))
            {
                return result;
            }
            // Copies the keys on each call so moving the group key never alters the stored
            // configuration; before SetSortConfig the list is empty.
            var orders = multiSortOrders?.ToList() ?? new List<SortInfo>();

            if (!string.IsNullOrEmpty(groupColumnName))
            {
                var groupSortInfo = orders.FirstOrDefault(m => m.PropertyName == groupColumnName);

                if (groupSortInfo == null)
                {
                    // A group column absent from the keys is sorted ascending.
                    orders.Insert(0, new SortInfo(groupColumnName));
                }
                else
                {
                    orders.Remove(groupSortInfo);
                    orders.Insert(0, groupSortInfo);
                }
            }

            foreach (var sortInfo in orders)
            {
                result = PinComparer.Compare(x, y, sortInfo.PropertyName);
                if (result != 0)
                {
                    // Descending order negates the property comparison.
                    return sortInfo.Order == System.Windows.Forms.SortOrder.Ascending ? result : -result;
                }
            }

            // A tie on every key falls back to position order.
            return PinComparer.Compare(x, y, null);
        }
    }
}
