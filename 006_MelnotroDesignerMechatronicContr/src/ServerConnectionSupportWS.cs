/*
 * Workspace support levels returned by IServerConnectionService.SupportWorkspaces.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public enum ServerConnectionSupportWS
    {
        Yes,
        No,
        Exclusively
    }
}
