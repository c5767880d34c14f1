/*
 * Pairs a wire's vertex locations with its segments as extracted from the document; it is an
 * intermediate form whose geometric tests are unsupported, and TrimCollisionInfo splits it into
 * PointCollisionData and SegmentCollisionData for querying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes
{
  public sealed class PointSegmentCollisionData : CollisionData, IPointCollisionData, ISegmentCollisionData,
    IEquatable<PointSegmentCollisionData>
  {
    public List<ValueTuple<TLocation, TLocation>> Segments { get; }
    public List<TLocation> Points { get; }
    
    public PointSegmentCollisionData(CollisionElementType collisionType, string uniqueId,
      List<TLocation> points, List<(TLocation segmentEnd1, TLocation segmentEnd2)> segments)
      : base(collisionType, uniqueId)
    {
      Segments = segments;
      Points = points;
    }

    public bool Equals(PointSegmentCollisionData other)
    {
      if (other is null)
      {
        return false;
      }
      
      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // && binds tighter than ||: the first arm succeeds when both lists are the very same
      // instances, the second compares both lists element by element in order.
      return Segments.Equals(other.Segments) && Points.Equals(other.Points) ||
             Segments.Count == other.Segments.Count && Segments.SequenceEqual(other.Segments) &&
             Points.Count == other.Points.Count && Points.SequenceEqual(other.Points);
    }

    public override bool Equals(object obj)
    {
      if (obj is null)
      {
        return false;
      }
      
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      
      // Exact type check rather than is; with the class sealed this matches only
      // PointSegmentCollisionData.
      return obj.GetType() == GetType() && Equals((PointSegmentCollisionData)obj);
    }

    public override int GetHashCode()
    {
      return HashCode.Combine(Segments, Points);
    }

    /// <summary>
    /// Throws for any input, as do the other two tests and ReplacePoints; queries must go through
    /// the split collections in CollisionElements.
    /// </summary>
    public override bool IsCollisionToPoint(TLocation point)
    {
      throw new NotSupportedException();
    }

    public override bool IsCollisionToSegment(TLocation segmentEnd1, TLocation segmentEnd2)
    {
      throw new NotSupportedException();
    }

    public override bool IsOverlapSegment(TLocation segmentEnd1, TLocation segmentEnd2)
    {
      throw new NotSupportedException();
    }

    public void ReplacePoints(List<TLocation> toReplace)
    {
      throw new NotSupportedException();
    }
  }
}
