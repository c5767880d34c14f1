/*
 * Navigation over a folder tree, either into a chosen folder or up to the parent.
 */
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

public interface IFolderTreeViewModel
{
    string ParentFolderName { get; }

    Task NavigateToFolderAsync(IFolderViewModel folder);
    Task NavigateToParentFolder();
}
