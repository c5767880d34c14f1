/*
 * Represents a connection point on a harness line. This base version carries no pin: PinId is
 * empty, HasPin is false and ConnectPin does nothing, and subclasses can override all three.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.Base.Design;

public class HarnessJunction : CoreObject, ILayer2Junction
{
    /// <summary>
    /// Reads the base owner through an as-cast, so an owner that is not a HarnessLine reads as null
    /// and OwnerId then returns Layer2Id.Empty.
    /// </summary>
    public new HarnessLine? OwnerObject
    {
        get => base.OwnerObject as HarnessLine;
        set => base.OwnerObject = value;
    }
    public Layer2Id OwnerId => OwnerObject?.Id ?? Layer2Id.Empty;
    public Point Location { get; set; }
    public virtual Layer2Id PinId => Layer2Id.Empty;
    Layer2Id ILayer2Junction.Id => Id;
    protected override string DebuggerDisplay => $"HarnessJunction {Location} ({Id})";


    /// <summary>
    /// Creates a junction with a newly generated id.
    /// </summary>
    public HarnessJunction(Point location, HarnessLine? ownerObject): base(Layer2Id.Create())
    {
        Location = location;
        OwnerObject = ownerObject;
    }

    public HarnessJunction(HarnessJunction harnessJunction, HarnessLine? ownerObject) : base(harnessJunction)
    {
        Location = harnessJunction.Location;
        OwnerObject = ownerObject;
    }

    public virtual HarnessJunction Clone(HarnessLine? ownerObject)
    {
        return new HarnessJunction(this, ownerObject);
    }

    public virtual bool HasPin()
    {
        return false;
    }

    public virtual void ConnectPin(Layer2Id pinId, bool isProcessedConnection)
    {
    }
}
