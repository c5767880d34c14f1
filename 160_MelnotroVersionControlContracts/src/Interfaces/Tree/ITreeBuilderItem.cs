/*
 * A named node that holds an observable collection of child nodes.
 */
using System.Collections.ObjectModel;

namespace Melnotro.VersionControl.Contracts.Interfaces.Tree
{
    public interface ITreeBuilderItem<T>
    {
        string Name { get; set; }
        ObservableCollection<T> ChildItems { get; set; }
    }
}
