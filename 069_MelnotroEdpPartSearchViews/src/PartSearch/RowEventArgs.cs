/*
 * Event arguments that carry a grid row handle, and for expand requests also the wanted expanded
 * state. FoundParts handles these when it selects and expands rows.
 */
using System;

namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
    public class RowEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
        public RowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }
    }
    public class RowExpandEventArgs : RowEventArgs
    {
        public bool IsExpanded { get; set; }
        public RowExpandEventArgs(int rowHandle, bool isExpanded) : base(rowHandle)
        {
            IsExpanded = isExpanded;
        }
    }
}
