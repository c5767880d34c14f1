namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Keys for the values sent to the server validation.
/// </summary>
public enum ProjectPropertyName
{
    ProjectName,
    RepositoryGuid,
    RepositoryPath,
    VaultFolderPath,
    // Another version's names of the same properties.
    Hrid = ProjectName,
    RepositoryFolderPath = VaultFolderPath,
}
