using System.Collections.Generic;

namespace VaultExplorer.Common.Interfaces.UI
{
    /// <summary>
    /// A node of the explorer's folder tree: its children, its parent, the object it stands for
    /// (the vault's folder) and whether it is expanded.
    /// </summary>
    public interface ITreeNode
    {
        IEnumerable<ITreeNode> Nodes { get; }

        ITreeNode ParentNode { get; }

        object Tag { get; }

        bool Expanded { get; set; }
    }

    /// <summary>The tree's nodes as the view shows them: all, the focused and selected ones.</summary>
    public interface ITreeView
    {
        ICollection<ITreeNode> Nodes { get; }

        ICollection<ITreeNode> Selection { get; }

        ITreeNode FocusedNode { get; }

        ITreeNode SelectedNode { get; }
    }

    /// <summary>Told when the user expands or collapses a node, to keep its state.</summary>
    public interface ICustomNodeExpandCollapse
    {
        void NodeStateChange(ITreeNode node);
    }
}
