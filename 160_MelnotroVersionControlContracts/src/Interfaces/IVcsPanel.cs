/*
 * Declares the same three getters for the focused project and selections that
 * IStorageManagerCommandProxy has.
 */
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsPanel
    {
        IVcsProject GetFocusedVcsProject();
        IVcsFileNames GetSelectedObjects();
        IVcsFileNames GetSelectedFolders();

    }
}
