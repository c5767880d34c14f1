/*
 * Declares SvnDbLib project lookup by full path and working-folder checkout, plus a method that
 * sets an ICommandState for that checkout.
 */
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsSvnDbLibCommandHandler
    {
        IVcsProject SVNDblibDoc_GetSVNDbLibVCSProject(string fullPath);

        void SetCheckoutSVNDBLIBWorkingFoldersState(IDXPSVNDatabaseLibDocument svnDbLibDoc, ICommandState state);
        bool CheckoutSVNDBLIBWorkingFolders(IDXPSVNDatabaseLibDocument svnDbLibDoc);
    }
}
