/*
 * Version control access for the project dialogs: design vaults and repositories, working copy
 * directories, repository path selection, and checkout and adding project folders without UI.
 * ProjectCategoryType selects which repositories GetRepositories returns.
 */
using RT_VcsInterfaces;

namespace Melnotro.ProjectDialogs.Interfaces;

/// <summary>
/// The aliases share values with the first three members, so Server and KnownCloudProvider are both
/// 0, and converting such a value to a string may give either name.
/// </summary>
public enum ProjectCategoryType
{
    Server,
    VersionControl,
    Local,
    // Another version's names of the same categories.
    KnownCloudProvider = Server,
    Vcs = VersionControl,
    LocalFileStorage = Local,
}
public interface IVersionControlProvider
{
    string GetDesignVaultName(IManagedProject project);
    /// <summary>
    /// The out isExternal flag comes back alongside the returned directory.
    /// </summary>
    string GetDefaultWorkingCopyDir(IManagedProject project, bool askUserForExternal, string defaultWorkingCopyPath, out bool isExternal);
    IVcsDesignVault GetDesignVault(string repositoryGuid);
    bool IsVcsEnabled();
    Repository[] GetRepositories(ProjectCategoryType categoryType);
    Repository GetRepositoryByAddress(string repositoryAddress);
    /// <summary>
    /// path is passed by ref, so the caller's value can be replaced with the selected one.
    /// </summary>
    bool SelectRepositoryPath(IVcsDesignVault vcsDesign, ref string path, bool createNewFolder);
    bool CanAddProjectToVCS(IVcsDesignVault designVault, string projectName, string projectVcsPath, out string message);
    bool CanUpdateRepositoryList { get; set; }
    Repository GetDefaultServerRepository();
    bool TryCheckoutProjectNoUI(IVcsDesignVault designVault, string localPath, string vcsPath, string relPath, int revisionId);
    void AddProjectFolderToVCSNoUI(IVcsProject vcsProject, IVcsDesignVault designVault, string projectFileName, string projectVCSPath, string comment);
    IVcsDesignVault AddVCSRepository(string repositoryName, string repositoryPath, string repositoryGUID, string workingCopyDir, TProviderType providerType, TCreateKind argCreateKind, TRepositoryType repositoryType);
}
