namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Sources that the open dialog can browse.
/// </summary>
public enum LocationType
{
    Local,
    Recent,
    VersionControl,
    Workspace,
    AfsServer,
    AfsDisconectServer,
    SharedWithMe,
}
