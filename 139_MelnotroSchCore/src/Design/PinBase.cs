using System.Diagnostics;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

[DebuggerDisplay("{Location,nq}, {Designator}, connection={connectionId,nq}")]
public class PinBase : CoreCanvasObject, IConnectionItem, ILayer2PinBase
{
    private Layer2Id connectionId;
    public string? Designator { get; set; }
    /// <summary>
    /// Created on first access from GetName(). Later changes to the designator do not change an
    /// evaluated value.
    /// </summary>
    public Lazy<BusSignals> Signals { get; }
    public TLeftRightSide Orientation { get; set; }

    public new PartBase? OwnerObject => base.OwnerObject as PartBase;

    public ILayer2PartBase? Layer2OwnerObject => base.OwnerObject as ILayer2PartBase;

    public PinBase(Layer2Id id) :
        this(id, Layer2Id.Empty)
    {
        // This re-assigns Signals after the chained constructor has already set it. Both
        // assignments build the same lazy value.
        Signals = new Lazy<BusSignals>(() => BusSignals.Create(GetName()));
    }
    
    public PinBase(Layer2Id id, Layer2Id connectionId) :
        base(id)
    {
        this.connectionId = connectionId;
        Signals = new Lazy<BusSignals>(() => BusSignals.Create(GetName()));
    }

    public PinBase(PinBase pin) :
        base(pin)
    {
        Designator = pin.Designator;
        connectionId = pin.connectionId;
        // The Lazy instance is shared, so the copy and the original see the same signals.
        Signals = pin.Signals;
        Orientation = pin.Orientation;
    }

    public string GetLocationString()
    {
        return $"{Location.X},{Location.Y}";
    }

    public Layer2Id GetConnectionId()
    {
        return connectionId;
    }

    public virtual bool HasConnection()
    {
        return connectionId != Layer2Id.Empty;
    }

    /// <remarks>
    /// SetOwner is not used here since the transaction should completely manipulate the owner property
    /// </remarks>
    public virtual void ConnectConnection(Layer2Id connectionId)
    {
        // A pin holds one connection at most. It must be disconnected before it can connect again.
        if (this.connectionId != Layer2Id.Empty)
        {
            throw new InvalidOperationException("Pin is already connected.");
        }

        // Layer2Id.Empty marks the unconnected state, so it can't be stored as a connection.
        if (connectionId == Layer2Id.Empty)
        {
            throw new ArgumentException("Empty id value", nameof(connectionId));
        }

        this.connectionId = connectionId;
    }

    /// <returns>Previous connection id</returns>
    /// <remarks>
    /// SetOwner is not used here since the transaction should completely manipulate the owner property
    /// </remarks>
    public virtual Layer2Id Disconnect()
    {
        Layer2Id oldConnection = connectionId;

        // Disconnecting an unconnected pin is allowed and returns Layer2Id.Empty.
        connectionId = Layer2Id.Empty;

        return oldConnection;
    }

    public virtual bool AllowToConnectEmptyConnection()
    {
        return true;
    }

    public virtual string GetName()
    {
        return Designator;
    }

    /// <summary>
    /// Whether the pin stands for a harness: an entry whose own harness type is defined (a plain
    /// pin has none). The core keeps no inferred types, so asking to count them changes nothing.
    /// </summary>
    public bool HasDefinedHarnessType(bool includeInferred) => this is BasicEntry entry && entry.IsHarnessTypeDefined();

    public virtual ISchDataGraphicalObject? GetSchData()
    {
        return null;
    }

    public override void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        base.Rotate(centerPoint, rotation);

        // The pin side is rotated together with the position, so it keeps facing the same way
        // relative to the part.
        Orientation = GeometryUtils.Rotate(Orientation, rotation);
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);

        Orientation = GeometryUtils.Mirror(Orientation);
    }

    public override void Accept(IObjectVisitor visitor)
    {
    }

    Layer2Id ILayer2PinBase.Id => Id;
}
