/*
 * Extends IWpfServerDialog with the state of an import-to-version-control dialog: the selected
 * design vault, a target path, the project name and full path, and flags for simple sync and for
 * whether the vault may be changed.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface IImportToVcsDialog : IWpfServerDialog
    {
        /// <summary>
        /// Read-only here; SetSelectedRepository is the member this contract declares for supplying
        /// a repository.
        /// </summary>
        RepositoryInfo SelectedDesignVault { get; }

        string GetSelectedPath();
        void SetSelectedPath(string path, bool createNewFolder);

        string ProjectName { get; set; }

        string ProjectFullPath { get; set; }

        bool IsProjectSimpleSync { get; set; }

        bool AllowChangeVault { get; set; }
        
        void SetSelectedRepository(RepositoryInfo repository);
        void CreateProjectFolder();
        void SetDesignVaultFilter(bool allowInternals, bool allowAutoExternals);
    }
}
