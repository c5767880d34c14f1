using System;

namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
    /// <summary>
    /// A found part's row asking the grid to select it or to expand (or collapse) its supply details.
    /// </summary>
    public interface IGridEventSource
    {
        event EventHandler<RowEventArgs> RowSelectAcquired;

        event EventHandler<RowExpandEventArgs> RowExpandAcquired;
    }
}
