/*
 * Pairs an assembly tree node's core data model object with its tree item view model.
 */
namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree;

using RT_MBA.DataModel;
using MultiBoardAssembly.DocumentPanel.Contracts;

public interface IAssemblyTreeNode
{
    IMBA_CoreObjectDataModel DataModel { get; }

    IAssemblyTreeItemViewModel ViewModel { get; }
}
