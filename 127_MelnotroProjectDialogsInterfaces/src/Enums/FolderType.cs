namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Kinds of server folder shown in the folder tree.
/// </summary>
public enum FolderType
{
    Generic,
    Project,
    ProjectCatalog,
    Other
}
