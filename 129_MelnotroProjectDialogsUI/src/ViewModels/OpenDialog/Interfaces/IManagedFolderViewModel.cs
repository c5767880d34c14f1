/*
 * Index-based access to the projects held in a managed folder.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

public interface IManagedFolderViewModel<T>
{
    T ProjectAt(int index);
}
