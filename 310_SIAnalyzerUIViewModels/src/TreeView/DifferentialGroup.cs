/*
 * Tree node grouping child tree items under a value item, with a positive flag fixed at
 * construction. The children are copied into a new observable collection, so later changes to the
 * source sequence do not appear here. HasChildren is true only when that collection is non-empty.
 */
using System.Collections.ObjectModel;
using SIAnalyzer.UI.Infrastructure.ViewModels;

namespace SIAnalyzer.UI.ViewModels.TreeView;

internal class DifferentialGroup : ITreeItem, IItemTreeValue
{
	public ObservableCollection<ITreeItem> TreeLevelItems { get; }

	public bool IsPositive { get; }

	public bool HasChildren => TreeLevelItems?.Any() == true;

	public IItemTree Value { get; }

	public DifferentialGroup(IEnumerable<ITreeItem> items, IItemTree value, bool isPositive)
	{
		this.TreeLevelItems = new ObservableCollection<ITreeItem>(items);
		this.Value = value;
		this.IsPositive = isPositive;
	}
}
