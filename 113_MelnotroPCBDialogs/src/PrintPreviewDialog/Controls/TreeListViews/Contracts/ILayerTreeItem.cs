/*
 * Describes a selectable layer tree item that raises SelectionChanged and reports whether it is
 * empty.
 */
using System;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts
{
    public interface ILayerTreeItem
    {
        event EventHandler SelectionChanged;

        bool IsSelected { get; set; }

        bool IsEmpty { get; }
    }
}
