/*
 * Read-only description of one server or cloud workspace connection that the user can log into.
 */
namespace ProjectHistory.Connection
{
    public interface IWorkspaceConnectionInfo
    {
        string Name { get; }
        string Id { get; }
        WorkspaceConnectionType Type { get; }
        string HostingUrl { get; }
    }
}
