/*
 * Records a location together with a duplicate-free list of ids of the connections that meet
 * there. Adding is idempotent through a linear Contains check, and removal reports whether the id
 * was present.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;

public class ConnectionPoint
{
    private readonly List<Layer2Id> connectionsIds = new List<Layer2Id>();

    public Point Location { get; }

    public IReadOnlyList<Layer2Id> ConnectionsIds => connectionsIds;

    public ConnectionPoint(Point location)
    {
        Location = location;
    }

    /// <summary>
    /// Adding an id that is already present leaves the list unchanged.
    /// </summary>
    public void TryAddConnectionId(Layer2Id connectionId)
    {
        if (!connectionsIds.Contains(connectionId))
        {
            connectionsIds.Add(connectionId);
        }
    }

    public void TryAddConnectionsIds(IEnumerable<Layer2Id> connectionsIds)
    {
        foreach (Layer2Id connectionsId in connectionsIds)
        {
            TryAddConnectionId(connectionsId);
        }
    }

    public bool RemoveConnectionId(Layer2Id connectionId)
    {
        return connectionsIds.Remove(connectionId);
    }
}
