/*
 * Orders bands by ascending BandSortIndex, and a pair where either band is not a
 * SortableGridControlBand counts as equal.
 */
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    // ColumnBandComparer is class for correct sorting column bands per index
    public class ColumnBandComparer : IComparer<DevExpress.Xpf.Grid.BandBase>
    {
        
        public int Compare(DevExpress.Xpf.Grid.BandBase firstBand, DevExpress.Xpf.Grid.BandBase secondBand)
        {
            if (firstBand is not SortableGridControlBand b || secondBand is not SortableGridControlBand sb) return 0;
            if (b.BandSortIndex == sb.BandSortIndex) return 0;
            if (b.BandSortIndex < sb.BandSortIndex) return -1;
            return 1;
        }
    }
}
