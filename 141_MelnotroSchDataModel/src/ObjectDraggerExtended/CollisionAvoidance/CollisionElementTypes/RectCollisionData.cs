/*
 * A collision element defined by a single bounding rectangle, tested against points and line
 * segments through the rectangle helpers.
 */
using System;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Basic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;

public sealed class RectCollisionData : CollisionData, IEquatable<RectCollisionData>
{
    public TCoordRect BoundRect { get; }

    public RectCollisionData(CollisionElementType collisionType, string uniqueId, TCoordRect rect)
        : base(collisionType, uniqueId)
    {
        BoundRect = rect;
    }

    public bool Equals(RectCollisionData? other)
    {
        if (other == null) return false;
        if (this == other) return true;
        // Equality rests on BoundRect alone, so collision type and unique id are not compared.
        // GetHashCode uses the same rectangle, so equal objects hash alike.
        return BoundRect.Equals(other.BoundRect);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null) return false;
        if (this == obj) return true;
        if (obj is RectCollisionData data) return Equals(data);
        return false;
    }

    public override int GetHashCode() => BoundRect.GetHashCode();

    public override bool IsCollisionToPoint(TLocation location) => location.LocationInsideRectFast(BoundRect);

    public override bool IsCollisionToSegment(TLocation segmentEnd1, TLocation segmentEnd2) => BoundRect.RectTouchLine(segmentEnd1, segmentEnd2);

    /// <summary>
    /// Counts as an overlap only when the segment touches the rectangle exactly twice.
    /// </summary>
    public override bool IsOverlapSegment(TLocation segmentEnd1, TLocation segmentEnd2) => BoundRect.CountTimesRectTouchLine(segmentEnd1, segmentEnd2) == 2;
}
