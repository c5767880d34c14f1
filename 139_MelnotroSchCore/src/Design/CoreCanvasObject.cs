/*
 * Base for core objects placed on the canvas, holding a location, a 90-degree orientation, a
 * mirror flag and the id of a reuse block. The copy constructor duplicates these four values after
 * the base copy. The virtual transforms update them, and derived types add position corrections on
 * top.
 */
using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public abstract class CoreCanvasObject : CoreObject, ICanvasObject, ILayer2CoreCanvasObject, ILayer2CoreObject
{
    public virtual Point Location { get; set; }

    public TRotationBy90 Orientation { get; set; }

    public bool IsMirrored { get; set; }

    public Layer2Id ReuseBlockId { get; set; } = Layer2Id.Empty;

    protected CoreCanvasObject(Layer2Id id)
        : base(id)
    {
    }

    protected CoreCanvasObject(CoreCanvasObject coreObject)
        : base(coreObject)
    {
        Location = coreObject.Location;
        Orientation = coreObject.Orientation;
        IsMirrored = coreObject.IsMirrored;
        ReuseBlockId = coreObject.ReuseBlockId;
    }

    public abstract void Accept(IObjectVisitor visitor);

    public virtual void MoveBy(int dx, int dy)
    {
        Location = Location.MoveBy(dx, dy);
    }

    public virtual void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        // Orientation is merged before Location is rotated, and the merge receives the current
        // mirror flag, so a mirrored object can combine the same rotation differently.
        Orientation = CommandUtils.MergeRotations(Orientation, rotation, IsMirrored);
        Location = CommandUtils.RotatePoint(centerPoint, rotation, Location);
    }

    public virtual void Mirror(Point axis)
    {
        Location = CommandUtils.MirrorCoords(axis, Location);
        IsMirrored = !IsMirrored;
    }

    /// <summary>
    /// Zero or negative sizes throw; a size of 1 passes the check but leaves Location untouched,
    /// since every integer point already lies on that grid.
    /// </summary>
    public virtual void AlignToGrid(int gridSize)
    {
        if (gridSize <= 0)
        {
            throw new ArgumentException("Invalid grid size");
        }
        if (gridSize >= 2)
        {
            Location = GeomUtils.SnapToGrid(Location, gridSize);
        }
    }
}
