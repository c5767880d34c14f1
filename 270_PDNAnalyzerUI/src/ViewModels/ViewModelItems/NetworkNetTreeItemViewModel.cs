/*
 * A tree node with a text header. A node built with a parent is marked as a net item, and a node
 * built with children is not. No constructor sets both Parent and Children. ToString returns the
 * header.
 */
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.UI.ViewModels.ViewModelItems;

public class NetworkNetTreeItemViewModel
{

    public string Header { get; set; }

    public NetworkNetTreeItemViewModel Parent { get; }

    public IEnumerable<NetworkNetTreeItemViewModel> Children { get; set; }

    public bool IsNetItem { get; set; }

    public bool HasParent => Parent != null;

    /// <summary>
    /// Any() enumerates the sequence, so a lazy Children query is evaluated on each read.
    /// </summary>
    public bool HasChildren => Children != null && Children.Any();


    public NetworkNetTreeItemViewModel(string header)
    {
        Header = header;
    }

    /// <summary>
    /// A node with a parent is treated as a leaf net item, and its Children stay null unless
    /// assigned later.
    /// </summary>
    public NetworkNetTreeItemViewModel(string header, NetworkNetTreeItemViewModel parent) : this(header)
    {
        Parent = parent;
        IsNetItem = true;
    }

    public NetworkNetTreeItemViewModel(string header, IEnumerable<NetworkNetTreeItemViewModel> children) : this(header)
    {
        Children = children;
    }

    public override string ToString()
    {
        return Header;
    }
}
