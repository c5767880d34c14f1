/*
 * Nests items recursively: each ITreeItem holds an observable collection of further ITreeItem
 * entries, plus its Value and a HasChildren flag.
 */
using System.Collections.ObjectModel;

namespace SIAnalyzer.UI.ViewModels.TreeView;

public interface ITreeItem : IItemTreeValue
{
    public ObservableCollection<ITreeItem> TreeLevelItems { get; }

    public bool HasChildren { get; }
}
