/*
 * Orders columns by ascending VisibleIndexEx, so columns still at the default of -1 come before
 * numbered ones, and a pair where either is not a GridColumnEx counts as equal.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    // ColumnComparer is class for correct sorting columns per index
    public class ColumnComparer : IComparer<ColumnBase>
    {
        public int Compare(ColumnBase firstColumn, ColumnBase secondColumn)
        {
            if (firstColumn is not GridColumnEx x || secondColumn is not GridColumnEx xb) return 0;
            if (x.VisibleIndexEx == xb.VisibleIndexEx) return 0;
            if (x.VisibleIndexEx < xb.VisibleIndexEx) return -1;
            return 1;
        }
    }
}
