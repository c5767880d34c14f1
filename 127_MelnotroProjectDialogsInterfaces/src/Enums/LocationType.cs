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
    // Another version's names: an organization's (on-premises) server, the file system; an
    // application's servers.
    Organization = AfsServer,
    FileSystem = Local,
    Application,
}
