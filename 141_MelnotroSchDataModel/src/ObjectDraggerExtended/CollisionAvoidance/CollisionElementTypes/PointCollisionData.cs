/*
 * Collision item made of discrete locations: a point, segment or overlap test succeeds as soon as
 * any stored location matches, and equality and hashing follow the location list in order so items
 * can sit in a HashSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes
{
  public sealed class PointCollisionData : CollisionData, IPointCollisionData, IEquatable<PointCollisionData>
  {
    public List<TLocation> Points { get; private set; }

    public PointCollisionData(CollisionElementType collisionType, string uniqueId, List<TLocation> points) : base(
      collisionType, uniqueId)
    {
      Points = points;
    }

    public bool Equals(PointCollisionData other)
    {
      if (other == null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // Lists of different length fail fast; otherwise locations are compared pairwise with
      // TLocation's default equality, not GeometryUtils.LocationsEqual, so order matters.
      return Points.Count == other.Points.Count && Points.SequenceEqual(other.Points);
    }

    /// <summary>
    /// Equality and hash follow Points, so swap the list only on an item that is not currently
    /// stored in a hash set.
    /// </summary>
    public void ReplacePoints(List<TLocation> toReplace)
    {
      Points = toReplace;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (ReferenceEquals(this, obj))
      {
        return true;
      }

      return obj is PointCollisionData other && Equals(other);
    }

    public override int GetHashCode()
    {
      // The hash is based on the points in order, so items that compare equal hash alike.
      unchecked
      {
        int hash = 17;
        foreach (var point in Points)
        {
          hash = hash * 31 + EqualityComparer<TLocation>.Default.GetHashCode(point);
        }

        return hash;
      }
    }

    public override bool IsCollisionToPoint(TLocation location)
    {
      foreach (var point in Points)
      {
        if (GeometryUtils.LocationsEqual(location, point))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Differs from IsOverlapSegment only in the flag passed to IsPointOnLineSegment; both return
    /// false for an empty Points list.
    /// </summary>
    public override bool IsCollisionToSegment(TLocation segmentEnd1, TLocation segmentEnd2)
    {
      foreach (var point in Points)
      {
        if (GeometryUtils.IsPointOnLineSegment(point, segmentEnd1, segmentEnd2, true))
        {
          return true;
        }
      }

      return false;
    }

    public override bool IsOverlapSegment(TLocation segmentEnd1, TLocation segmentEnd2)
    {
      foreach (var point in Points)
      {
        if (GeometryUtils.IsPointOnLineSegment(point, segmentEnd1, segmentEnd2, false))
        {
          return true;
        }
      }

      return false;
    }
  }
}
