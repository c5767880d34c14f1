/*
 * Represents a segment between two points with an object identifier and two sub-identifiers,
 * indexed in a QuadTree by the box built from its endpoints.
 */
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Base.DesignUtils;

public class SurfaceSection<TIdentifier> : ISurfaceObject, ISection, IEquatable<SurfaceSection<TIdentifier>>
    where TIdentifier : IEquatable<TIdentifier>
{
    private readonly Box2 box;

    public TIdentifier ObjId { get; }
    public Point P1 { get; }
    public Point P2 { get; }
    public TIdentifier SubObj1Id { get; }
    public TIdentifier SubObj2Id { get; }

    public SurfaceSection(TIdentifier objId, Point p1, Point p2, TIdentifier subObj1Id, TIdentifier subObj2Id)
    {
        ObjId = objId;
        P1 = p1;
        P2 = p2;
        SubObj1Id = subObj1Id;
        SubObj2Id = subObj2Id;
        // The box is built once and reused by Min, Max and both Intersect overloads, so those
        // tests use the box, not the segment line.
        box = new Box2(p1, p2);
    }

    public Point Min => box.Min;
    public Point Max => box.Max;

    public bool Intersect(Point point) =>
        box.Intersect(point);

    public bool Intersect(Box2 box) =>
        this.box.Intersect(box);

    /// <summary>
    /// Only ObjId counts, so sections of one object with different endpoints or sub-identifiers
    /// compare equal.
    /// </summary>
    public bool Equals(SurfaceSection<TIdentifier> other) =>
        ObjId.Equals(other.ObjId);

    public override string ToString() =>
        $"{ObjId}";

    public Point GetPoint1() => P1;
    public Point GetPoint2() => P2;

    /// <summary>
    /// Hands the on-segment test to MathematicalOperations, passing proximityDelta through.
    /// </summary>
    public bool Contains(Point pointToCheck, int proximityDelta = 0) => MathematicalOperations.IsPointBetweenTwoOthers(pointToCheck, P1, P2, proximityDelta);
}
