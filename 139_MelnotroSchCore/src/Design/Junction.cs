/*
 * A positioned connection point that belongs to an owner object and holds at most one pin id, with
 * Layer2Id.Empty meaning no pin. ConnectPin refuses a second pin until Disconnect clears the slot
 * and hands back the previous id. Moving, rotating and mirroring each replace Location with a
 * newly computed point. Clone copies both the location and the pin under the given new owner.
 */
using System;
using System.Diagnostics;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;
using ILayer2Junction = Melnotro.Sch.Layer2Base.Design.Interfaces.ILayer2Junction;

namespace Melnotro.Sch.Core.Design;

[DebuggerDisplay("{Location,nq}, pin={PinId,nq}")]
public class Junction : CoreObject, ILayer2Junction
{
    /// <summary>
    /// Falls back to Layer2Id.Empty when no owner object is set.
    /// </summary>
    public Layer2Id OwnerId => OwnerObject?.Id ?? Layer2Id.Empty;
    public Point Location { get; set; }
    public Layer2Id PinId { get; private set; } = Layer2Id.Empty;


    public Junction(Layer2Id id, Point location, CoreObject owner) : base(id)
    {
        Location = location;
        SetOwner(owner);
    }


    protected Junction(Junction junction, CoreObject owner) : base(junction)
    {
        Location = junction.Location;
        PinId = junction.PinId;
        SetOwner(owner);
    }

    public virtual Junction Clone(CoreObject owner) => new(this, owner);

    public bool HasPin()
    {
        return PinId != Layer2Id.Empty;
    }


    public void ConnectPin(Layer2Id pinId)
    {
        if (HasPin())
        {
            throw new InvalidOperationException("Junction is already connected.");
        }

        PinId = pinId;
    }


    /// <summary>
    /// Returns the previous pin id, or Empty if none was attached, so the caller can also update
    /// the pin's side of the link.
    /// </summary>
    public Layer2Id Disconnect()
    {
        Layer2Id res = PinId;
        PinId = Layer2Id.Empty;

        return res;
    }


    public string GetLocationString()
    {
        return $"{Location.X},{Location.Y}";
    }


    public virtual void MoveBy(int dx, int dy)
    {
        Location = Location.MoveBy(dx, dy);
    }

    public virtual void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        Location = CommandUtils.RotatePoint(centerPoint, rotation, Location);
    }

    public virtual void Mirror(Point axis)
    {
        Location = CommandUtils.MirrorCoords(axis, Location);
    }

    Layer2Id ILayer2Junction.Id => Id;
}
