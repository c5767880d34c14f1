namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Kinds of server folder shown in the folder tree.
/// </summary>
public enum FolderType
{
    Generic,
    Project,
    ProjectCatalog,
    Other,
    // Another version's kinds: the system folders of a repository's live files, its baseline
    // releases and offline releases; a folder of none of the known kinds.
    RepositoryLive,
    BaselineReleases,
    RepositoryOfflineRelease,
    Custom = Generic
}
