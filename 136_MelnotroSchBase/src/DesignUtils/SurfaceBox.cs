/*
 * Pairs an identifier with a rectangle so it can be stored in a QuadTree, using the rectangle for
 * its bounds and both hit tests.
 */
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Base.DesignUtils;

public class SurfaceBox<TIdentifier>(TIdentifier objId, Box2 box) : ISurfaceObject, IEquatable<SurfaceBox<TIdentifier>>
    where TIdentifier : IEquatable<TIdentifier>
{
    public TIdentifier ObjId { get; } = objId;
    public Box2 Box { get; } = box;

    public Point Min => Box.Min;
    public Point Max => Box.Max;

    public bool Intersect(Point point) => Box.Intersect(point);

    public bool Intersect(Box2 box) => Box.Intersect(box);

    /// <summary>
    /// Only identifiers are compared, so a freshly built copy can remove the stored entry.
    /// </summary>
    public bool Equals(SurfaceBox<TIdentifier> other) =>
        ObjId.Equals(other.ObjId);

    public override string ToString() =>
        $"{ObjId}";
}
