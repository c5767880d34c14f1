/*
 * Passes a grid column to event handlers, which may set Converted to an object derived from it.
 */
using System;
using DevExpress.Xpf.Grid;

namespace Melnotro.BOM.Common.UI.Behaviors;

public class ConvertGridColumnEventArgs : EventArgs
{
    public GridColumn Original { get; }
    public object? Converted { get; set;}

    public ConvertGridColumnEventArgs(GridColumn original)
    {
        Original = original;
    }
}
