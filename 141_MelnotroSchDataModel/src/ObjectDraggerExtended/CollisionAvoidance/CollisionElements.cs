/*
 * Holds the trimmed collision items by geometry kind and answers whether a point or segment hits
 * any of them. Each public query picks one of the three sets and forwards to a shared generic
 * helper, which skips items whose unique id is in excludedFilter or whose type differs from
 * typeFilter, then calls the item's own test. Boolean queries stop at the first hit; the counting
 * query stops at a cap. The sets are filled by DocumentCollisionDetection.TrimCollisionInfo, and
 * PointCollisionData items use value equality on their locations, so two items with the same
 * location list collapse into one.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance {
  public sealed class CollisionElements
  {
    public HashSet<RectCollisionData> Rects { get; } = new HashSet<RectCollisionData>();
    public HashSet<PointCollisionData> Points { get; } = new HashSet<PointCollisionData>();
    public HashSet<SegmentCollisionData> Segments { get; } = new HashSet<SegmentCollisionData>();

    /// <summary>
    /// Adds the owner's unique id for every segment on which testLocation lies, using
    /// LocationOnLine; the HashSet keeps an id only once even if several of its segments match. No
    /// exclusion or type filter applies, toFill must be non-null, and earlier contents are kept.
    /// </summary>
    public void AddSegmentUniqueIdsAtLocation(TLocation testLocation, HashSet<string> toFill)
    {
      foreach (SegmentCollisionData segment in Segments)
      {
        foreach (var segment1 in segment.Segments)
        {
          if (GeometryUtils.LocationOnLine(segment1.Item1, segment1.Item2, testLocation))
          {
            toFill.Add(segment.UniqueId);
          }
        }
      }
    }

    /// <summary>
    /// A null excludedFilter excludes nothing and a null typeFilter accepts all types; the same
    /// defaults hold for every query below.
    /// </summary>
    public bool IsRectCollisionToPoint(TLocation location, HashSet<string> excludedFilter = null,
      CollisionElementType? typeFilter = default)
    {
      return IsCollisionToPoint(Rects, location, excludedFilter, typeFilter);
    }

    /// <summary>
    /// Returns how many rects contain location, capped at max; with max 0 the answer is 0 without
    /// scanning.
    /// </summary>
    public byte CountRectCollisionsToPoint(TLocation location, byte max, HashSet<string> excludedFilter = null,
      CollisionElementType? typeFilter = default)
    {
      return CountCollisionsToPoint(Rects, location, max, excludedFilter, typeFilter);
    }
    
    public bool IsPointCollisionToPoint(TLocation location, HashSet<string> excludedFilter = null,
      CollisionElementType? typeFilter = default)
    {
      return IsCollisionToPoint(Points, location, excludedFilter, typeFilter);
    }

    public bool IsSegmentCollisionToPoint(TLocation location, HashSet<string> excludedFilter = null,
      CollisionElementType? typeFilter = default)
    {
      return IsCollisionToPoint(Segments, location, excludedFilter, typeFilter);
    }

    public bool IsRectCollisionToSegment(TLocation location1, TLocation location2,
      HashSet<string> excludedFilter = null, CollisionElementType? typeFilter = default)
    {
      return IsCollisionToSegment(Rects, location1, location2, excludedFilter, typeFilter);
    }

    public bool IsPointCollisionToSegment(TLocation location1, TLocation location2,
      HashSet<string> excludedFilter = null, CollisionElementType? typeFilter = default)
    {
      return IsCollisionToSegment(Points, location1, location2, excludedFilter, typeFilter);
    }

    public bool IsSegmentCollisionToSegment(TLocation location1, TLocation location2,
      HashSet<string> excludedFilter = null, CollisionElementType? typeFilter = default)
    {
      return IsCollisionToSegment(Segments, location1, location2, excludedFilter, typeFilter);
    }
    
    public bool IsRectOverlapSegment(TLocation location1, TLocation location2,
      HashSet<string> excludedFilter = null, CollisionElementType? typeFilter = default)
    {
      return IsOverlapSegment(Rects, location1, location2, excludedFilter, typeFilter);
    }

    public bool IsPointOverlapSegment(TLocation location1, TLocation location2,
      HashSet<string> excludedFilter = null, CollisionElementType? typeFilter = default)
    {
      return IsOverlapSegment(Points, location1, location2, excludedFilter, typeFilter);
    }

    public bool IsSegmentOverlapSegment(TLocation location1, TLocation location2,
      HashSet<string> excludedFilter = null, CollisionElementType? typeFilter = default)
    {
      return IsOverlapSegment(Segments, location1, location2, excludedFilter, typeFilter);
    }

    /// <summary>
    /// Filters run in order: excluded id first, then type; the first remaining item whose own test
    /// succeeds ends the loop, so an empty or fully filtered set gives false.
    /// </summary>
    private static bool IsCollisionToPoint<T>(
      HashSet<T> items,
      TLocation location,
      HashSet<string> excludedFilter = null, 
      CollisionElementType? typeFilter = default)
      where T : CollisionData
    {
      foreach (var item in items)
      {
        if (excludedFilter != null && excludedFilter.Contains(item.UniqueId))
        {
          continue;
        }
        
        // The comparison is lifted over the nullable, and HasValue guards it so a null filter
        // never rejects an item.
        if (typeFilter.HasValue && item.CollisionType != typeFilter)
        {
          continue;
        }

        if (item.IsCollisionToPoint(location))
        {
          return true;
        }
      }

      return false;
    }
    
    /// <summary>
    /// Same filtering as IsCollisionToPoint, but calls each item's segment test with both ends in
    /// the given order.
    /// </summary>
    private static bool IsCollisionToSegment<T>(
      HashSet<T> items,
      TLocation location1,
      TLocation location2,
      HashSet<string> excludedFilter = null, 
      CollisionElementType? typeFilter = default)
      where T : CollisionData
    {
      foreach (var item in items)
      {
        if (excludedFilter != null && excludedFilter.Contains(item.UniqueId))
        {
          continue;
        }
        
        if (typeFilter.HasValue && item.CollisionType != typeFilter)
        {
          continue;
        }

        if (item.IsCollisionToSegment(location1, location2))
        {
          return true;
        }
      }

      return false;
    }
    
    /// <summary>
    /// Same filtering again; only the per-item test differs, so the three helpers must be changed
    /// together when filter rules change.
    /// </summary>
    private static bool IsOverlapSegment<T>(
      HashSet<T> items,
      TLocation location1,
      TLocation location2,
      HashSet<string> excludedFilter = null, 
      CollisionElementType? typeFilter = default)
      where T : CollisionData
    {
      foreach (var item in items)
      {
        if (excludedFilter != null && excludedFilter.Contains(item.UniqueId))
        {
          continue;
        }
        
        if (typeFilter.HasValue && item.CollisionType != typeFilter)
        {
          continue;
        }

        if (item.IsOverlapSegment(location1, location2))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Counts matching items after the same filters; because it stops at max, count never passes
    /// max and the byte cannot overflow.
    /// </summary>
    private static byte CountCollisionsToPoint<T>(
      HashSet<T> items,
      TLocation location,
      byte max,
      HashSet<string> excludedFilter = null,
      CollisionElementType? typeFilter = default)
      where T : CollisionData
    {
      if (max == 0)
      {
        return 0;
      }

      byte count = 0;
      foreach (var item in items)
      {
        if (excludedFilter != null && excludedFilter.Contains(item.UniqueId))
        {
          continue;
        }

        if (typeFilter.HasValue && item.CollisionType != typeFilter)
        {
          continue;
        }

        if (item.IsCollisionToPoint(location))
        {
          count++;
          // Example: max 2 with three rects containing location returns 2 after the second hit;
          // HashSet order decides which ones are visited, not the result.
          if (count >= max)
          {
            break;
          }
        }
      }

      return count;
    }
  }
}
