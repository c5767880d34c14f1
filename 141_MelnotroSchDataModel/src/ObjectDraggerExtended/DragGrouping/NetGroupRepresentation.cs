/*
 * Models one group of staggered wires that move together while a net is dragged. The constructor
 * keeps only wires that are both stagger-capable and half-bendable, and records each one's
 * hot-spot vertex. FindGroupMidPoint and FindGroupOffset derive a shared mid point along the
 * group's axis and a centring offset from the per-wire stagger groups. During collision checks,
 * IsCollisionOnSegments walks segments built by ChangedFirst, ChangedLast or ChangedSegments. It
 * refreshes the recorded hot-spot positions for segments that do not collide, and turns the first
 * collision into an escape side through EscapeDirection and EscapeVector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;
using rt_basic;
namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragGrouping;

public class NetGroupRepresentation
{
    public string GroupName { get; }
    public List<NativeStaggeredWire> GroupWires { get; }
    public List<NativeStaggeredWire> StaggeredWires { get; }
    public StaggerOrientation OrientationType { get; }
    public ObjectDraggerUtils.WireOrientation GroupWireOrientation { get; }
    public TLocation? MidPoint { get; private set; }
    public TLocation? GroupOffset { get; private set; }
    public int StartOffset { get; private set; }
    public int MidRangeMin { get; private set; }
    public int MidRangeMax { get; private set; }
    public bool IsHalfBendPossible { get; private set; }
    /// <summary>
    /// When false, FindGroupMidPoint clears MidPoint instead of computing it.
    /// </summary>
    private readonly bool isMidPointFromGroup;
    /// <summary>
    /// Last known hot-spot location per wire in StaggeredWires. It is seeded in the constructor and
    /// overwritten by IsCollisionOnSegments for every segment that does not collide, so it is the
    /// target an escape vector points toward.
    /// </summary>
    private readonly Dictionary<NativeStaggeredWire, TLocation> initialHotSpotPositions;

    public NetGroupRepresentation(string groupName, List<NativeStaggeredWire> groupWires, StaggerOrientation orientationType, bool isMidPointFromGroup, bool isHalfBendPossible)
    {
        this.isMidPointFromGroup = isMidPointFromGroup;
        GroupName = groupName;
        GroupWires = groupWires;
        // GroupWires keeps every wire passed in, while all mid-point, offset and collision work
        // uses only this filtered subset.
        StaggeredWires = groupWires.Where(w => w.IsWireStaggerCapable() && w.IsWireHalfBendable).ToList();
        OrientationType = orientationType;
        // X-oriented staggering maps to horizontal wires; any other orientation value is treated
        // as vertical.
        GroupWireOrientation = orientationType == StaggerOrientation.StaggerOrientedX
            ? ObjectDraggerUtils.WireOrientation.Horizontal
            : ObjectDraggerUtils.WireOrientation.Vertical;
        IsHalfBendPossible = isHalfBendPossible;
        initialHotSpotPositions = new Dictionary<NativeStaggeredWire, TLocation>();
        foreach (NativeStaggeredWire staggered in StaggeredWires)
        {
            initialHotSpotPositions.Add(staggered, staggered.VertexAtHotSpot());
        }
    }

    public static int LocationX(TLocation location) => location.X;
    public static int LocationY(TLocation location) => location.Y;

    /// <summary>
    /// Picks the coordinate that varies along the stagger axis: X for X-oriented groups, Y
    /// otherwise.
    /// </summary>
    public static Func<TLocation, int> LocationGetter(StaggerOrientation orientationType)
        => orientationType == StaggerOrientation.StaggerOrientedX ? LocationX : LocationY;

    public void SetMidPoint(int x, int y)
    {
        MidPoint = new TLocation
        {
            X = x,
            Y = y
        };
    }

    public void FindGroupMidPoint(int gridSize)
    {
        // MidPoint becomes null when the group mid point is disabled or no wire qualifies.
        if (!isMidPointFromGroup || StaggeredWires.Count == 0)
        {
            MidPoint = null;
            return;
        }

        Func<TLocation, int> getFromLocation = LocationGetter(OrientationType);
        GroupCommonRange(StaggeredWires, getFromLocation, byWireEnds: true, out int aStartMin, out int aStartMax, out int aEndMin, out int aEndMax);
        int aFixedMin;
        int aFixedMax;
        // If the lowest hot-spot coordinate is at or before the highest constant-end coordinate,
        // the ranges overlap and the full span from lowest start to highest end is used. Otherwise
        // only the gap between them is used. Example: starts 10 and 20, ends 50 and 70 give the
        // gap 20..50 and, with grid 10, mid 35.
        if (aEndMin <= aStartMax)
        {
            aFixedMin = aStartMin;
            aFixedMax = aEndMax;
        }
        else
        {
            aFixedMin = aStartMax;
            aFixedMax = aEndMin;
        }

        MidRangeMin = Math.Min(aFixedMin, aFixedMax);
        MidRangeMax = Math.Max(aFixedMin, aFixedMax);

        int signum = Math.Sign(aFixedMax - aFixedMin);
        // Each wire needs a grid step, so a span shorter than count × gridSize is widened from the
        // centre of the start range toward the span's direction. Example: starts 10 and 20, ends
        // 30 and 40, grid 10, two wires: the gap 20..30 is below 20 wide, so the mid is
        // (10+20+20)/2 = 25. Division truncates toward zero.
        int minSpan = StaggeredWires.Count * gridSize;
        int aMiddlePoint = minSpan > Math.Abs(aFixedMax - aFixedMin)
            ? (aStartMin + aStartMax + signum * minSpan) / 2
            : (aFixedMin + aFixedMax) / 2;
        // Only the axis coordinate carries meaning; the other one is set to 0.
        MidPoint = OrientationType == StaggerOrientation.StaggerOrientedX
            ? new TLocation
            {
                X = aMiddlePoint,
                Y = 0
            }
            : new TLocation
            {
                X = 0,
                Y = aMiddlePoint
            };
    }

    /// <summary>
    /// Collects min and max of the constant-side and hot-spot coordinates. With byWireEnds only
    /// half-bendable wires count, and four-vertex wires use their far end instead of the vertex
    /// before the kept-constant one. If none qualifies, the loop repeats once over all wires with
    /// byWireEnds off, so it runs at most twice. An empty list leaves the outputs at int.MaxValue
    /// and int.MinValue.
    /// </summary>
    protected static void GroupCommonRange(List<NativeStaggeredWire> staggeredWires,
        Func<TLocation, int> getFromLocation, bool byWireEnds,
        out int aStartMin, out int aStartMax,
        out int aEndMin, out int aEndMax)
    {
        while (true)
        {
            bool thereIsWire = false;
            aStartMin = int.MaxValue;
            aStartMax = int.MinValue;
            aEndMin = int.MaxValue;
            aEndMax = int.MinValue;
            foreach (NativeStaggeredWire staggered in staggeredWires)
            {
                if (!byWireEnds || staggered.IsWireHalfBendable)
                {
                    thereIsWire = true;
                    TLocation vertAtHotSpot = staggered.VertexAtHotSpot();
                    TLocation vertAtConst = byWireEnds && staggered.WireToBeChanged.GetState_VerticesCount() == 4
                        ? staggered.VertexOnOtherEndThanHotSpot()
                        : staggered.VertexBeforeKeptConst();
                    aStartMin = Math.Min(getFromLocation(vertAtConst), aStartMin);
                    aStartMax = Math.Max(getFromLocation(vertAtConst), aStartMax);
                    aEndMin = Math.Min(getFromLocation(vertAtHotSpot), aEndMin);
                    aEndMax = Math.Max(getFromLocation(vertAtHotSpot), aEndMax);
                }
            }

            if (byWireEnds && !thereIsWire)
            {
                byWireEnds = false;
                continue;
            }

            break;
        }
    }

    public void UpdateStartOffset(int startOffset)
    {
        StartOffset = startOffset;
    }

    /// <summary>
    /// Centres the group by negating half of the first wire's X and Y MaxOffset; that wire stands
    /// for the whole group. Example: MaxOffset 40 gives -20.
    /// </summary>
    public void FindGroupOffset()
    {
        if (StaggeredWires.Count == 0)
        {
            GroupOffset = null;
            return;
        }

        NativeStaggeredWire sampleStaggered = StaggeredWires[0];
        GroupOffset = new TLocation
        {
            X = -sampleStaggered.GetGroup(StaggerOrientation.StaggerOrientedX).MaxOffset / 2,
            Y = -sampleStaggered.GetGroup(StaggerOrientation.StaggerOrientedY).MaxOffset / 2
        };
    }

    /// <summary>
    /// Single-element lists let the collision check test only the first or last wire; an empty
    /// group yields an empty list.
    /// </summary>
    public List<NetStaggerData> ChangedFirst()
    {
        return StaggeredWires is { Count: > 0 } ? [new NetStaggerData(StaggeredWires[0])] : [];
    }

    public List<NetStaggerData> ChangedLast()
    {
        return StaggeredWires is { Count: > 0 } ? [new NetStaggerData(StaggeredWires[^1])] : [];
    }

    public List<NetStaggerData> ChangedSegments()
    {
        return StaggeredWires.Select(staggered => new NetStaggerData(staggered)).ToList();
    }

    /// <summary>
    /// A single checked segment reverses the escape sense (-1); several segments use 1.
    /// </summary>
    public static int EscapeDirection(List<NetStaggerData> changedSegments)
    {
        return changedSegments.Count == 1 ? -1 : 1;
    }

    public CollisionVector IsCollisionOnSegments(List<NetStaggerData> changedSegments, Func<NetStaggerData, bool> isCollision)
    {
        int segmentCount = changedSegments.Count;
        if (segmentCount == 0)
        {
            return CollisionVector.NoHit;
        }

        // Sorts the caller's list in place by mid-insider position along the wire orientation, so
        // segments are tested in geometric order.
        if (segmentCount != 1)
        {
            switch (GroupWireOrientation)
            {
                case ObjectDraggerUtils.WireOrientation.Horizontal:
                    changedSegments.Sort((segment1, segment2) => segment1.MidInsider.X.CompareTo(segment2.MidInsider.X));
                    break;
                case ObjectDraggerUtils.WireOrientation.Vertical:
                    changedSegments.Sort((segment1, segment2) => segment1.MidInsider.Y.CompareTo(segment2.MidInsider.Y));
                    break;
            }
        }

        for (int i = 0; i < segmentCount; i++)
        {
            NetStaggerData changedSegment = changedSegments[i];
            // A segment that does not collide moves its stored target to its current insider
            // location. A later colliding segment then escapes toward that last position without a
            // collision.
            if (!isCollision(changedSegment))
            {
                initialHotSpotPositions[changedSegment.Wire] = changedSegment.Insider;
                continue;
            }

            // Segments whose wire is not recorded in this group are skipped rather than reported.
            if (!initialHotSpotPositions.TryGetValue(changedSegment.Wire, out TLocation targetLocation))
            {
                continue;
            }

            return EscapeVector(GroupWireOrientation, EscapeDirection(changedSegments), changedSegment.MidInsider, targetLocation);
        }

        return CollisionVector.NoHit;
    }

    /// <summary>
    /// The sign of escapeDirection times the distance from fromLoc to targetLoc picks the side, and
    /// zero counts as right or top. Example: horizontal, one segment (-1), target X 100, from X 80:
    /// -1 × 20 ≤ 0 gives HitFromRight. Other orientations yield NoHit.
    /// </summary>
    public CollisionVector EscapeVector(ObjectDraggerUtils.WireOrientation orientation, int escapeDirection,
        TLocation fromLoc, TLocation targetLoc)
    {
        switch (orientation)
        {
            case ObjectDraggerUtils.WireOrientation.Horizontal:
                int deltaX = targetLoc.X - fromLoc.X;
                return escapeDirection * deltaX <= 0 ? CollisionVector.HitFromRight : CollisionVector.HitFromLeft;
            case ObjectDraggerUtils.WireOrientation.Vertical:
                int deltaY = targetLoc.Y - fromLoc.Y;
                return escapeDirection * deltaY <= 0 ? CollisionVector.HitFromTop : CollisionVector.HitFromBottom;
            default:
                return CollisionVector.NoHit;
        }
    }
}
