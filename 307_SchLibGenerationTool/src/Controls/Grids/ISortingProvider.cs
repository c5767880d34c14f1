/*
 * Lets a grid receive a multi-column sort order and a grouping column name.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Grid;

namespace SchLibGenerationTool.Controls.Grids
{
    public interface ISortingProvider
    {
        void SetSortConfig(List<SortInfo> multiSortOrders, string groupColumnName);
    }
}
