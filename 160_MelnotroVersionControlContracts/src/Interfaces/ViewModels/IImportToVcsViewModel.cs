/*
 * Declares the same members as the import-to-version-control dialog contract, on the view-model
 * side: selected design vault, project name and path, the sync and vault-change flags, path
 * selection, folder creation and vault filtering.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    public interface IImportToVcsViewModel : IDialogViewModel
    {
        RepositoryInfo SelectedDesignVault { get; }

        string ProjectName { get; set; }

        string ProjectFullPath { get; set; }

        bool IsProjectSimpleSync { get; set; }

        bool AllowChangeVault { get; set; }

        void SetSelectedRepository(RepositoryInfo repository);
        string GetSelectedPath();
        void SetSelectedPath(string path, bool createNewFolder);
        void CreateProjectFolder();
        void SetDesignVaultFilter(bool allowInternals, bool allowAutoExternals);
    }
}
