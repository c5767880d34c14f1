using Melnotro.Sdk.DxpAppServer.RcsApp;
namespace Melnotro.ProjectDialogs.Interfaces.Dto;

/// <summary>
/// Kind of server connection for a workspace.
/// </summary>
public enum WorkspaceConnectionType
{
    Cloud,
    Afs,
    Custom
}
