using System.Collections.ObjectModel;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews
{
    /// <summary>
    /// The child nodes of a layer tree node: each node added is given the owner as its parent and
    /// its position as its index; the nodes after a change of place are renumbered.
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
            item.Parent = owner;
            base.InsertItem(index, item);
            Renumber(index);
        }

        protected override void SetItem(int index, LayerTreeNode item)
        {
            this[index].Parent = null;
            item.Parent = owner;
            base.SetItem(index, item);
            item.Index = index;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            Renumber(index);
        }

        protected override void ClearItems()
        {
            foreach (var node in this)
            {
                node.Parent = null;
            }

            base.ClearItems();
        }

        private void Renumber(int from)
        {
            for (var index = from; index < Count; index++)
            {
                this[index].Index = index;
            }
        }
    }
}
