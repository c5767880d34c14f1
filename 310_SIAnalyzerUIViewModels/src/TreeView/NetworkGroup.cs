/*
 * Tree node grouping child tree items under a value item. The children are copied into a new
 * observable collection at construction. HasChildren is true only when that collection is
 * non-empty.
 */
using System.Collections.ObjectModel;
using SIAnalyzer.UI.Infrastructure.ViewModels;

namespace SIAnalyzer.UI.ViewModels.TreeView;

public class NetworkGroup : ITreeItem, IItemTreeValue
{
	public IItemTree Value { get; }


	public bool HasChildren => TreeLevelItems?.Any() == true;

	public ObservableCollection<ITreeItem>? TreeLevelItems { get; }

	public NetworkGroup(IEnumerable<ITreeItem> items, IItemTree value)
	{
		TreeLevelItems = new ObservableCollection<ITreeItem>(items);
		Value          = value;
	}
}
