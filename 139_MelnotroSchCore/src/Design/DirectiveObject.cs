/*
 * Base for directive objects placed at a point, each keeping two duplicate-free id lists: one of
 * connections and one of blankets. Connecting adds an id only if it is absent, a single disconnect
 * reports whether the id was removed, and a bulk disconnect empties the list and returns a
 * snapshot of what it held. Subtypes report which directive kind they are.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public abstract class DirectiveObject : SchematicObject
{
    private readonly List<Layer2Id> connectionsIds = new List<Layer2Id>();

    private readonly List<Layer2Id> blanketsIds = new List<Layer2Id>();

    protected DirectiveObject(Layer2Id id, Point location)
        : base(id)
    {
        Location = location;
    }

    protected DirectiveObject(DirectiveObject directiveObject)
        : base(directiveObject)
    {
        // The id lists are copied into new lists, so later connects or disconnects on either
        // object do not affect the other.
        connectionsIds.AddRange(directiveObject.connectionsIds);
        blanketsIds.AddRange(directiveObject.blanketsIds);
    }

    public IReadOnlyList<Layer2Id> GetConnectionsIds()
    {
        return connectionsIds;
    }

    public IReadOnlyList<Layer2Id> GetBlanketsIds()
    {
        return blanketsIds;
    }

    public void ConnectConnection(Layer2Id connectionId)
    {
        if (!connectionsIds.Contains(connectionId))
        {
            connectionsIds.Add(connectionId);
        }
    }

    public bool DisconnectConnection(Layer2Id connectionId)
    {
        return connectionsIds.Remove(connectionId);
    }

    public List<Layer2Id> DisconnectConnections()
    {
        // The snapshot is taken before Clear, so the caller still receives the ids that were
        // linked.
        List<Layer2Id> result = new List<Layer2Id>(connectionsIds);
        connectionsIds.Clear();
        return result;
    }

    public void ConnectBlanket(Layer2Id blanketId)
    {
        if (!blanketsIds.Contains(blanketId))
        {
            blanketsIds.Add(blanketId);
        }
    }

    public bool DisconnectBlanket(Layer2Id blanketId)
    {
        return blanketsIds.Remove(blanketId);
    }

    public List<Layer2Id> DisconnectBlankets()
    {
        List<Layer2Id> result = new List<Layer2Id>(blanketsIds);
        blanketsIds.Clear();
        return result;
    }

    public abstract TObjectId GetDirectiveType();

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);
        // After the base has mirrored the location and toggled the flag, the flag is forced back
        // to false, so only the position of a directive moves.
        IsMirrored = false;
    }
}
