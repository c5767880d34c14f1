using System;
using Melnotro.Data.Dimensional;
using ConstraintsManager.UI.ViewModels.Clearances.CellPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters
{
    /// <summary>
    /// A clearance value cell of a clearance table (a length between two kinds of object); with
    /// inheritance supported, a value the row does not hold itself is drawn in the subtitle colour.
    /// </summary>
    public class ClearanceValueGridCellViewModel<TSource> : ClearanceRangeValueGridCellViewModel<TSource, LengthValue>
    {
        public ClearanceValueGridCellViewModel(TSource sourceObject, ColumnViewModel column, Func<TSource, bool> isOverriddenFunc = null)
            : base(column, sourceObject, isOverriddenFunc)
        {
        }
    }
}
