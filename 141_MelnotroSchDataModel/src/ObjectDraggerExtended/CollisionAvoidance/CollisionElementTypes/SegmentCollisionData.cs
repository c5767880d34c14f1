/*
 * A collision element built from a list of line segments. Each test succeeds as soon as one
 * segment matches, and an empty list never collides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;

public sealed class SegmentCollisionData : CollisionData, ISegmentCollisionData, IEquatable<SegmentCollisionData>
{
    public List<(TLocation, TLocation)> Segments { get; }

    public SegmentCollisionData(CollisionElementType collisionType, string uniqueId,
        List<(TLocation, TLocation)> segments)
        : base(collisionType, uniqueId)
    {
        // The list is stored by reference, so later changes to it, including changes made through
        // a snapshot, change this element's geometry.
        Segments = segments;
    }

    #region EqualAndHashCode
    public bool Equals(SegmentCollisionData? other)
    {
        if (other == null) return false;
        if (this == other) return true;

        // The count comparison is a quick reject. SequenceEqual then compares segments pair by
        // pair in order, so the same segments in another order are not equal.
        return Segments.Count == other.Segments.Count && Segments.SequenceEqual(other.Segments);
    }

    public override bool Equals(object? obj)
    {
        // There is no explicit null check here; null fails the type pattern and returns false.
        if (this == obj) return true;
        if (obj is SegmentCollisionData data) return Equals(data);
        return false;
    }

    public override int GetHashCode() => Segments.GetHashCode();
    #endregion

    public override bool IsCollisionToPoint(TLocation location)
    {
        foreach (var collisionSegmentEnds in Segments)
        {
            if (location.IsPointOnLineSegment(collisionSegmentEnds.Item1, collisionSegmentEnds.Item2, true))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Tests each stored segment for intersection with the given one and stops at the first hit.
    /// </summary>
    public override bool IsCollisionToSegment(TLocation segmentEnd1, TLocation segmentEnd2)
    {
        foreach (var optCollisionSegment in Segments)
        {
            if (optCollisionSegment.Item1.LineIntersectsLine(optCollisionSegment.Item2, segmentEnd1, segmentEnd2))
                return true;
        }

        return false;
    }

    public override bool IsOverlapSegment(TLocation segmentEnd1, TLocation segmentEnd2)
    {
        foreach (var optCollisionSegment in Segments)
        {
            if (optCollisionSegment.Item1.LinesOverlap(optCollisionSegment.Item2, segmentEnd1, segmentEnd2, true))
                return true;
        }

        return false;
    }
}
