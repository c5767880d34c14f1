/*
 * Describes a tree node holding layer items, with total and selected counts and a SelectionChanged
 * event. AreAnyLayersVisible is settable, so a node can switch the visibility of its layers as a
 * whole.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts
{
    public interface ILayerCollectionTreeItem
    {
        event EventHandler SelectionChanged; 

        string Name { get; }
        IEnumerable<ILayerTreeItem> Layers { get; }
        int AllLayersCount { get; }
        int SelectedLayersCount { get; }
        /// <summary>
        /// AreAllLayersVisibleDefined is exposed alongside this flag as a read-only companion.
        /// </summary>
        bool AreAnyLayersVisible { get; set; }
        bool AreAllLayersVisibleDefined { get; }
    }
}
