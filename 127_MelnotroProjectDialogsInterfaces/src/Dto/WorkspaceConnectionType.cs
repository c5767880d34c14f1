using Melnotro.Sdk.DxpAppServer.RcsApp;
namespace Melnotro.ProjectDialogs.Interfaces.Dto;

/// <summary>
/// Kind of server connection for a workspace.
/// </summary>
public enum WorkspaceConnectionType
{
    Cloud,
    Afs,
    Custom,
    // Another version's names: a workspace of the platform (cloud), an on-premises server.
    PlatformConnection = Cloud,
    Server = Cloud,
    Design = Cloud,
    OnPremServer = Afs
}
