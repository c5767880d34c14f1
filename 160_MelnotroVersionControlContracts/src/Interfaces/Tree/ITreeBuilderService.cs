/*
 * Builds an observable tree from raw path strings, optionally below a root path. The constraint on
 * T lets nodes nest, and one overload also takes the folder separator character.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Melnotro.VersionControl.Contracts.Interfaces.Tree
{
    public interface ITreeBuilderService<T>
        where T : ITreeBuilderItem<T>
    {
        ObservableCollection<T> BuildTree(IEnumerable<string> rawPaths, string rootPath = "");
        ObservableCollection<T> BuildTree(IEnumerable<string> rawPaths, char folderSeparator, string rootPath = "");
    }
}
