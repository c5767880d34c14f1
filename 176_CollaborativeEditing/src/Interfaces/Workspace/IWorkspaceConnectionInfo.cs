/*
 * Describes a workspace connection by name, id, hosting address and kind. The kind is one of
 * cloud, Afs or custom, with Undefined for anything else.
 */
namespace CollaborativeEditing.Interfaces.Workspace
{
    public interface IWorkspaceConnectionInfo
    {
        string Name { get; }
        string Id { get; }
        WorkspaceConnectionType Type { get; }
        string HostingUrl { get; }
    }

    public enum WorkspaceConnectionType
    {
        Cloud,
        Afs,
        Custom,
        Undefined
    }
}
