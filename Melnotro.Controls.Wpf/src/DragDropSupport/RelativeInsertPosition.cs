using System;

namespace Melnotro.Controls.Wpf.DragDropSupport
{
    /// <summary>Where a drop falls relative to the item under the pointer; the centre flag may join either side.</summary>
    [Flags]
    public enum RelativeInsertPosition
    {
        None = 0,
        BeforeTargetItem = 1,
        AfterTargetItem = 2,
        TargetItemCenter = 4
    }
}
