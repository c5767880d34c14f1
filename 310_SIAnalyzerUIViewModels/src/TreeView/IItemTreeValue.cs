/*
 * Gives an implementer a single read-only Value of type IItemTree.
 */
using SIAnalyzer.UI.Infrastructure.ViewModels;

namespace SIAnalyzer.UI.ViewModels.TreeView;

public interface IItemTreeValue
{
    public IItemTree Value { get; }
}
