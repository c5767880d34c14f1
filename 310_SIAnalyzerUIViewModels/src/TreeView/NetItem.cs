/*
 * Leaf tree node wrapping one value item. Its child collection is always null, so HasChildren is
 * always false.
 */
using System.Collections.ObjectModel;
using SIAnalyzer.UI.Infrastructure.ViewModels;

namespace SIAnalyzer.UI.ViewModels.TreeView;

internal class NetItem : ITreeItem, IItemTreeValue
{
	public IItemTree Value { get; }

	public ObservableCollection<ITreeItem>? TreeLevelItems { get; }

	public bool HasChildren => TreeLevelItems?.Any() == true;

	public NetItem(IItemTree value)
	{
		this.Value = value;
		TreeLevelItems = null;
	}
}
