/*
 * Holds an axis-aligned rectangle as a stored box and keeps it in step with the object's Location
 * whenever the object is moved, rotated or mirrored. Moving rebuilds the box at Location with its
 * width and height unchanged. Rotating and mirroring transform only the Max corner and pass it to
 * UpdateLocation, which sorts it against Location into a new min and max.
 */
using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

/// <summary>
/// This class represents CompileMask.
/// </summary>
public class CompileMask : SchematicObject, IBoundingBox
{
    /// <summary>
    /// Wrapper for SCH_DATA that represents SCH CompileMask.
    /// </summary>
    new public ISchDataCompileMask SchData => base.SchData as ISchDataCompileMask;

    private Box2 boundingBox;

    public CompileMask(Layer2Id id, Box2 boundingBox)
        : base(id)
    {
        this.boundingBox = boundingBox;
    }

    public CompileMask(CompileMask compileMask)
        : base(compileMask)
    {
        this.boundingBox = compileMask.boundingBox;
    }

    public Box2 BoundingBox()
    {
        return this.boundingBox;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schVisitor)
            schVisitor.Visit(this);
    }

    public override void MoveBy(int dx, int dy)
    {
        base.MoveBy(dx, dy);
        // Width and height come from the old box, and the box is then rebuilt from Location after
        // base.MoveBy. For example, a 10 by 4 box gets Max at Location plus (10,4).
        var distanceX = this.boundingBox.Max.X - this.boundingBox.Min.X;
        var distanceY = this.boundingBox.Max.Y - this.boundingBox.Min.Y;
        var max = Location.MoveBy(distanceX, distanceY);
        this.boundingBox = new Box2(Location, max);
    }

    public override void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        base.Rotate(centerPoint, rotation);
        // Only the Max corner is rotated here; paired with Location after base.Rotate, it forms
        // the opposite corner.
        var max = CommandUtils.RotatePoint(centerPoint, rotation, this.boundingBox.Max);

        UpdateLocation(max);
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);
        var max = CommandUtils.MirrorCoords(axis, this.boundingBox.Max);

        UpdateLocation(max);
    }

    /// <summary>
    /// Rotating or mirroring can leave the corner left of or below Location, so the coordinates are
    /// sorted on each axis. For example, Location (0,0) and corner (-10,20) give Location (-10,0)
    /// and the box (-10,0)-(0,20).
    /// </summary>
    private void UpdateLocation(Point corner)
    {
        var minX = Math.Min(Location.X, corner.X);
        var maxX = Math.Max(Location.X, corner.X);
        var minY = Math.Min(Location.Y, corner.Y);
        var maxY = Math.Max(Location.Y, corner.Y);
        Location = new Point(minX, minY);
        this.boundingBox = new Box2(Location, new Point(maxX, maxY));
    }
}
