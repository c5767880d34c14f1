/*
 * Keeps a node's children tied to it through the Collection<T> overrides: each insert, replace,
 * remove or clear updates the affected children's Parent and Index.
 */
using System.Collections.ObjectModel;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;

/// <summary>
/// A node's children: each added child gets the node as its parent, and every child's index
/// follows its place in the collection.
/// </summary>
public class LayerTreeNodeCollection : Collection<LayerTreeNode>
{
    private readonly LayerTreeNode owner;

    public LayerTreeNodeCollection(LayerTreeNode owner)
    {
        this.owner = owner;
    }

    protected override void InsertItem(int index, LayerTreeNode item)
    {
        item.Parent = this.owner;
        base.InsertItem(index, item);
        // An insert at 2 shifts later children up, so every child from 2 onward is renumbered; the
        // one at 2 becomes 3.
        this.Renumber(index);
    }

    protected override void SetItem(int index, LayerTreeNode item)
    {
        // The replaced child is detached first; only this slot's index is set, since no other
        // positions move.
        this[index].Parent = null;
        item.Parent = this.owner;
        base.SetItem(index, item);
        item.Index = index;
    }

    protected override void RemoveItem(int index)
    {
        this[index].Parent = null;
        base.RemoveItem(index);
        // Children after the removed one move down by one, so they are renumbered from the removed
        // slot.
        this.Renumber(index);
    }

    protected override void ClearItems()
    {
        foreach (var item in this)
        {
            // Cleared children lose their parent but keep their old Index values.
            item.Parent = null;
        }

        base.ClearItems();
    }

    private void Renumber(int from)
    {
        for (int i = from; i < this.Count; i++)
        {
            this[i].Index = i;
        }
    }
}
