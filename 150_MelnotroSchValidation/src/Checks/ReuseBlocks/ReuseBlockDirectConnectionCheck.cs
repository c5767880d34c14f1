/*
 * For each schematic block, finds objects outside any reuse block that connect directly to the
 * block's own objects. Connections owned by the block are checked against everything on their
 * connection link. Parts owned by the block are checked through their pins' connections. Hits are
 * collected into a set of (object, location) pairs, and one violation is raised per distinct pair.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.ReuseBlocks;

using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ReuseBlocks;

public class ReuseBlockDirectConnectionCheck : SchematicViolationCheck
{
    private const string Description = "Direct connection to Reuse Block's object at";
    /// <summary>
    /// The set is keyed by object and point, so an object reached by several paths at the same
    /// point is reported once.
    /// </summary>
    private readonly HashSet<(CoreCanvasObject, Point)> violationCollector = new();

    public ReuseBlockDirectConnectionCheck() : base([TErrorKind.ekReuseBlock_DirectConnection])
    {
    }

    public override void Visit(SchematicBlock schematicBlock)
    {
        // Cleared before and after each block so no hits carry over between blocks.
        violationCollector.Clear();

        foreach(Layer2Id id in schematicBlock.ReuseBlockObjects)
        {
            if(Schematic.GetObject(id) is Connection connection)
            {
                GatherFromConnectionLink(connection);
                continue;
            }
            if(Schematic.GetObject(id) is not PartBase part)
                continue;
            foreach(PinBase pin in part.GetPinsBase().Where(pin => pin.HasConnection()))
            {
                // Skips pins whose connection can't be resolved to a Connection and pins whose
                // connection belongs to a reuse block.
                if(Schematic.GetObject(pin.GetConnectionId()) is not Connection concreteConnection || concreteConnection.ReuseBlockId != Layer2Id.Empty)
                    continue;
                if(concreteConnection is IConnectionEmpty)
                {
                    GatherFromConnectionEmpty(concreteConnection);
                }
                else
                {
                    // For a Part the pin itself is reported. For any other PartBase the part is
                    // reported. The location is always the pin's.
                    violationCollector.Add((part is Part ? pin : part, pin.Location));
                }
            }
        }

        foreach((CoreCanvasObject crossObject, Point location) in violationCollector)
        {
            CreateViolation(schematicBlock, crossObject, location);
        }

        violationCollector.Clear();
    }

    /// <summary>
    /// Reports every pin on the empty connection's link whose pin and owner both lie outside any
    /// reuse block. Unlike GatherFromConnectionLink, there is no test of where the pin lies.
    /// </summary>
    private void GatherFromConnectionEmpty(Connection connection)
    {
        ConnectionLink link = Schematic.GetConnectionLink(connection.Id);
        PooledObjectsReturnScope fetchScope = new();
        try
        {
            foreach(PinBase connectedPin in link.GetConnectedPins(Schematic, ref fetchScope))
            {
                if(connectedPin.ReuseBlockId != Layer2Id.Empty || connectedPin.OwnerObject!.ReuseBlockId != Layer2Id.Empty)
                    continue;
                violationCollector.Add((connectedPin, connectedPin.Location));
            }
        }
        finally
        {
            // Disposed in finally, so the scope passed by ref to the enumeration is released even
            // if enumeration throws.
            fetchScope.Dispose();
        }
    }

    /// <summary>
    /// For a connection owned by the block, looks at junctions on other outside connections, net
    /// labels, pins and bus entry endpoints on the same link. Each counts only if its location lies
    /// on this connection. Junction and bus entry hits are recorded against the block's connection,
    /// while label and pin hits are recorded against themselves.
    /// </summary>
    private void GatherFromConnectionLink(Connection connection)
    {
        ConnectionLink link = Schematic.GetConnectionLink(connection.Id);
        PooledObjectsReturnScope fetchScope = new();
        try
        {
            foreach(Connection connection2 in link.GetConnections(Schematic.CoreObjectProvider!, ref fetchScope))
            {
                if(connection2.ReuseBlockId != Layer2Id.Empty)
                    continue;
                foreach(Junction externalPoint in connection2.GetJunctions().Where(externalPoint => IsPointOnConnection(connection, externalPoint.Location)))
                {
                    violationCollector.Add((connection, externalPoint.Location));
                }
            }
            foreach(NetLabel netLabel in link.GetNetLabels(Schematic, true, fetchScope))
            {
                if(netLabel.ReuseBlockId != Layer2Id.Empty)
                    continue;
                if(IsPointOnConnection(connection, netLabel.Location))
                {
                    violationCollector.Add((netLabel, netLabel.Location));
                }
            }
            foreach(PinBase connectedPin in link.GetConnectedPins(Schematic, ref fetchScope))
            {
                // A pin counts as outside only when both the pin and its owner have an empty reuse
                // block id.
                if(connectedPin.ReuseBlockId != Layer2Id.Empty || connectedPin.OwnerObject!.ReuseBlockId != Layer2Id.Empty)
                    continue;
                if(IsPointOnConnection(connection, connectedPin.Location))
                {
                    violationCollector.Add((connectedPin, connectedPin.Location));
                }
            }
            foreach(BusEntryEndpoint busEntryEndpoint in link.GetBusEntryEndpoints(Schematic, true, fetchScope))
            {
                if(busEntryEndpoint.ReuseBlockId != Layer2Id.Empty || busEntryEndpoint.OwnerObject!.ReuseBlockId != Layer2Id.Empty)
                    continue;
                if(IsPointOnConnection(connection, busEntryEndpoint.Location))
                {
                    violationCollector.Add((connection, busEntryEndpoint.Location));
                }
            }
        }
        finally
        {
            fetchScope.Dispose();
        }
    }

    private bool IsPointOnConnection(Connection connection, Point point)
    {
        // True when any segment from GetSegments(false) contains the point within the schematic's
        // connectivity tolerance.
        return connection.GetSegments(false).Any(segment => segment.Contains(point, Schematic.GetConnectivityTolerance()));
    }

    private void CreateViolation(SchematicBlock violationSchematicBlock, CoreCanvasObject crossObject, Point location)
    {
        AddViolation(new ReuseBlockDirectConnection(TErrorKind.ekReuseBlock_DirectConnection, violationSchematicBlock, crossObject, location, Description, Schematic));
    }
}
