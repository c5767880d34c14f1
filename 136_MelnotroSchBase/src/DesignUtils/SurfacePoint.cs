/*
 * Stores one location with an object identifier and a sub-identifier for a QuadTree; Min and Max
 * are both that location, so Add always sends it into the quadrant containing it.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Base.DesignUtils;

public class SurfacePoint<TIdentifier> : ISurfaceObject, IEquatable<SurfacePoint<TIdentifier>>
    where TIdentifier : IEquatable<TIdentifier>
{
    public TIdentifier ObjId { get; }
    public Point Point { get; }
    public TIdentifier SubObjId { get; }

    public SurfacePoint(TIdentifier objId, Point point, TIdentifier subObjId)
    {
        ObjId = objId;
        Point = point;
        SubObjId = subObjId;
    }

    public Point Min => Point;
    public Point Max => Point;

    /// <summary>
    /// A point query matches only on exact equality, with no tolerance.
    /// </summary>
    public bool Intersect(Point point) =>
        Point.Equals(point);

    public bool Intersect(Box2 box) =>
        box.Intersect(Point);

    public bool Equals(SurfacePoint<TIdentifier> other) =>
        ObjId.Equals(other.ObjId);

    public override string ToString() =>
        $"{ObjId}";
}
