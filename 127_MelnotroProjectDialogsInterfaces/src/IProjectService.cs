/*
 * Project operations for the dialogs: feature and license checks, project templates and default
 * paths, server folder browsing, name and path checks, packing and preview generation, and turning
 * a project into a managed or version-controlled one. Members are synchronous and mostly report
 * through bool results with out or ref values.
 */
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IProjectService
{
    bool IsSupportMelnotro365();
    bool IsSupportConstraintManager();
    bool IsWorkspaceAccountLicenseAvailable();
    bool IsWorkspaceLoaded();
    bool IsManagedProjectCreationTakenOver();
    bool IsConstraintManagerLicenseAvailable();
    bool IsSupportedProjectType(ProjectType type);
    bool IsViewOnlyProjectType(ProjectType type);
    ProjectTemplate[] GetProjectTemplates(RT_Workspace.TTemplateSource templateSource);
    ProjectTemplate CreateDefault(ProjectType type);
    string GetDefaultProjectPath();
    string GetProjectPath();
    string GetDesignUrl(string managedProjectGuid, bool isSharedWithMe);
    bool IsNewProjectSearchSupported();
    string GetDefaultPathForManagedProject();
    /// <summary>
    /// The bool result comes with the chosen folder and its subfolder count through the out
    /// parameters.
    /// </summary>
    public bool BrowseServerFolder(string focusFolder, out string choosedFolder, out int subFolderCount);
    bool CheckProjectLifecycleDefinition();
    bool CheckProjectRevisionScheme();
    /// <summary>
    /// argDirectory is passed by ref, so the implementation can read it and overwrite it with the
    /// selection.
    /// </summary>
    bool RunSelectDirectoryDialog(string argCaption, ref string argDirectory);
    /// <summary>
    /// Both forbidden checks return a bool and give their reason through the out message.
    /// </summary>
    bool IsForbiddenName(string name, out string message);
    bool IsForbiddenManagedProjectPath(string name, out string message);
    bool SimpleSyncSupport { get; }
    public string PackProject(string projectPath);
    public string GenerateProjectPreview(string projectPath);
    void ConvertToManagedProjectSilent(string projectFullPath, string projectName, string repositoryName, string projectRepositoryPath, string vaultFolder, string description, bool useSimpleSync);
    bool IsSimpleSyncEnabledProject(string projectPath);
    bool ConvertToVcsProject(string projectPath, string repositoryPath, string repositoryGuid);
    /// <summary>
    /// Splits projectPath into repository name, repository root and project-relative path through
    /// out parameters; the bool tells whether that split succeeded.
    /// </summary>
    bool TryGetSeparateVcsProjectPath(string projectPath, out string repositoryName, out string repositoryRootPath, out string projectRelativePath);
}
