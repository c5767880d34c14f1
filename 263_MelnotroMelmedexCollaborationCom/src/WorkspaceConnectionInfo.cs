/*
 * Immutable name, id and type describing one workspace connection.
 */
namespace Melnotro.Melmedex.Collaboration.Common;

public enum WorkspaceConnectionType
    {
        /// <summary>
        /// Cloud is value zero, so an uninitialized WorkspaceConnectionType reads as Cloud rather
        /// than Unknown.
        /// </summary>
        Cloud,
        Afs,
        Custom,
        Unknown,
        Norm,
        Desktop,
    }

public class WorkspaceConnectionInfo
{
    public WorkspaceConnectionInfo(string name, string id, WorkspaceConnectionType type)
    {
        Name = name;
        Id = id;
        Type = type;
    }

    public string Name { get; }

    public string Id { get; }

    public WorkspaceConnectionType Type { get; }
}
