/*
 * Extends the harness shield with a single connection pin whose location and rotation come from
 * the data object. Pin wires are kept in two lists. The unprocessed list records every connected
 * pin wire, and the processed list only accepts ids already in the unprocessed list, so it stays a
 * subset. Disconnecting removes an id from both lists. The bounding box is shifted on the side
 * chosen by the rotation.
 */
namespace Melnotro.Har.WiringDiagram.Design;

using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using static Melnotro.Har.Base.Design.CoreObject;

/// <summary>
/// Harness shield with a connection pin.
/// </summary>
public sealed class HarnessShieldWithConnection : HarnessShield, IHarnessShieldWithConnection
{
    private List<Layer2Id> connectedPinWiresIds;
    private List<Layer2Id> connectedPinWiresIdsUnprocessed;

    public TRotationBy90 Orientation { get; }
    public Point PinLocation { get; }

    public IReadOnlyList<Layer2Id> ConnectedPinWiresIds => connectedPinWiresIds;
    public IReadOnlyList<Layer2Id> ConnectedPinWiresIdsUnprocessed => connectedPinWiresIdsUnprocessed;

    protected override string DebuggerDisplay => $"HarnessShieldWithConnection {Location}x{Corner}-{PinLocation} ({Id})";

    public HarnessShieldWithConnection(Layer2Id id, ISchDataHarnessShield dataObject)
        : base(id, dataObject, THarnessShieldStyle.eShieldWithConnection)
    {
        Orientation = dataObject.Orientation;
        PinLocation = dataObject.GetShieldPinLocation().ToPoint();

        connectedPinWiresIds = new List<Layer2Id>();
        connectedPinWiresIdsUnprocessed = new List<Layer2Id>();
    }

    /// <summary>Copy constructor.</summary>
    public HarnessShieldWithConnection(HarnessShieldWithConnection harnessShieldWithConnection)
        : base(harnessShieldWithConnection)
    {
        Orientation = harnessShieldWithConnection.Orientation;
        PinLocation = harnessShieldWithConnection.PinLocation;
        // Both lists are copied, so connections made on the copy stay separate from the source.
        connectedPinWiresIds = new List<Layer2Id>(harnessShieldWithConnection.connectedPinWiresIds);
        connectedPinWiresIdsUnprocessed = new List<Layer2Id>(harnessShieldWithConnection.connectedPinWiresIdsUnprocessed);
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
    }

    /// <summary>
    /// Offsets one coordinate by 1000000, chosen by Orientation. For example, eRotate0 with
    /// Location (0, 0) and Corner (5000000, 3000000) yields Box2(0, 1000000, 5000000, 3000000). Any
    /// other enum value throws ArgumentOutOfRangeException when BoundingBox is first read.
    /// </summary>
    protected override Box2 CalculateBoundingBox()
    {
        return Orientation switch
        {
            TRotationBy90.eRotate0 => new Box2(Location.X, Location.Y + 1000000, Corner.X, Corner.Y),
            TRotationBy90.eRotate90 => new Box2(Location.X, Location.Y, Corner.X - 1000000, Corner.Y),
            TRotationBy90.eRotate180 => new Box2(Location.X, Location.Y, Corner.X, Corner.Y - 1000000),
            TRotationBy90.eRotate270 => new Box2(Location.X + 1000000, Location.Y, Corner.X, Corner.Y),
            _ => throw new ArgumentOutOfRangeException($"Unhandled value for harness-shield orientation: {Orientation}"),
        };
    }

    public void ConnectPinWire(Layer2Id pinWireId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            // A processed connection is only accepted for a wire already recorded as unprocessed.
            // The unprocessed connect must therefore come first, or the processed one is dropped.
            if (!connectedPinWiresIds.Contains(pinWireId) && connectedPinWiresIdsUnprocessed.Contains(pinWireId))
            {
                connectedPinWiresIds.Add(pinWireId);
            }
        }
        else
        {
            if (!connectedPinWiresIdsUnprocessed.Contains(pinWireId))
            {
                connectedPinWiresIdsUnprocessed.Add(pinWireId);
            }
        }
    }

    public bool DisconnectPinWire(Layer2Id pinWireId)
    {
        connectedPinWiresIds.Remove(pinWireId);
        // The id also leaves the processed list, which keeps the subset rule; the return value
        // reflects only the unprocessed list.
        return connectedPinWiresIdsUnprocessed.Remove(pinWireId);
    }

    public IReadOnlyList<Layer2Id> DisconnectPinWires()
    {
        // Checking only the unprocessed list is enough, because the processed list is a subset of
        // it.
        if (connectedPinWiresIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        // Both lists are reset. The caller receives the former unprocessed list, which holds every
        // connected pin wire.
        connectedPinWiresIds = new List<Layer2Id>();
        List<Layer2Id> connectedPinWiresIdsCopy = connectedPinWiresIdsUnprocessed;
        connectedPinWiresIdsUnprocessed = new List<Layer2Id>();
        return connectedPinWiresIdsCopy;
    }

    public IEnumerable<(Layer2Id Id, Point Location)> GetConnectLocations()
    {
        // The pin is the only connect point, reported under this shield's id.
        return (Id, PinLocation).ToSingleItemSequence();
    }
}
