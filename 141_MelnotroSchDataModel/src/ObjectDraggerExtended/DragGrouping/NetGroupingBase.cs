/*
 * Groups the staggered wires of nets and, during a drag, re-bends each group at its midpoint,
 * moving the bend away from obstacles when collision data is supplied. Derived classes fill the
 * shared staggered wire list and the group dictionary through AddStaggeredWire and AddNewGroup,
 * and they compute the offsets. Update then refreshes the list and, only when half bends are
 * enabled, processes each eligible group. Collision handling first tries to slide the bend away
 * from hits on the outer and inner ends, then from hits on the middle segment in both directions.
 * If a point collision remains, it falls back to the plain midpoint bend.
 */
using System.Numerics;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Wire;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragGrouping;

public abstract class NetGroupingBase : INetGrouping
{
    protected NativeStaggeredWireList StaggeredWireList;
    protected List<NativeStaggeredWire> StaggeredForOffsets;
    /// <summary>
    /// Keyed by group name, filled by AddNewGroup and walked by Update. It is created per instance
    /// and is not carried over by the copy constructor.
    /// </summary>
    protected Dictionary<string, NetGroupRepresentation> GroupRepresentationDictionary = new ();
    
    /// <summary>
    /// Measured in grid steps: Update multiplies it by the grid size, so the default of 1 with a
    /// grid of 10 gives a start offset of 10.
    /// </summary>
    public int StartOffset { get; private set; } = 1;
    public bool IsHalfBendEnabled { get; set; }
    public IEnumerable<NativeStaggeredWire> StaggeredWiresGrouped => StaggeredWireList.Elements;
    public IEnumerable<NativeStaggeredWire> StaggeredWiresForOffsets => StaggeredForOffsets;
    
    

    // StaggeredWireList and StaggeredForOffsets are shared between NetGrouping and GroupPreparation
    protected NetGroupingBase(NativeStaggeredWireList staggeredWireList, List<NativeStaggeredWire> staggeredForOffsets)
    {
        StaggeredWireList = staggeredWireList;
        StaggeredForOffsets = staggeredForOffsets;
    }

    // When creating a NetGrouping from another NetGrouping, those two fields should be the same object from both NetGrouping classes
    protected NetGroupingBase(NetGroupingBase preGrouping)
    {
        StaggeredWireList = preGrouping.StaggeredWireList;
        StaggeredForOffsets = preGrouping.StaggeredForOffsets;
    }

    public virtual void Reset()
    {
        // Clearing these two lists also empties them for any grouping that shares them through the
        // copy constructor. The group dictionary belongs to this instance only.
        StaggeredWireList.Clear();
        StaggeredForOffsets.Clear();
        GroupRepresentationDictionary.Clear();
    }

    public void SetStartOffset(int startOffset)
    {
        StartOffset = startOffset;
    }

    public abstract void InitializeForOffsetCalculation(Func<IWire, bool> wireIsExclusivelyConnected);
    
    public abstract void CalculateOffsets(int gridSize);
    
    protected void AddNewGroup(string groupName, List<NativeStaggeredWire> staggeredWires, StaggerOrientation orientation, bool isMidPointFromGroup, bool isHalfBendPossible)
    {
        // Only the first group added under a name is kept; later calls with the same name are
        // ignored, so its wires and flags are never replaced.
        if (!GroupRepresentationDictionary.ContainsKey(groupName)) GroupRepresentationDictionary.Add(groupName,
            new NetGroupRepresentation(groupName, staggeredWires, orientation, isMidPointFromGroup,
                isHalfBendPossible));
    }

    public virtual void AddStaggeredWire(NativeStaggeredWire toAdd)
    {
        StaggeredWireList.AddLocation(toAdd);
    }
    
    public virtual bool IsAllStaggeredReset(string g)
    {
        return StaggeredWireList.IsAllReset();
    }

    public bool IsLocationAlreadyUsed(IWire wire, int index)
    {
        return StaggeredWireList.IsLocationAlreadyUsed(wire, index);
    }

    public void Update(CollisionElements? collisionElements, int gridSize)
    {
        // The wire list is refreshed on every call, even when half bends are off and no group is
        // touched.
        StaggeredWireList.Update();
        
        if (IsHalfBendEnabled)
        {
            foreach (var group in GroupRepresentationDictionary.Values)
            {
                if(!group.IsHalfBendPossible)
                    continue;
                // The start offset, midpoint and offset are recomputed on each call before any
                // bending uses them.
                group.UpdateStartOffset(StartOffset*gridSize);
                
                group.FindGroupMidPoint(gridSize);
                group.FindGroupOffset();

                // Collision avoidance needs a midpoint and at least one wire. Otherwise, or when
                // there is no collision data, the group is bent at its found midpoint without
                // checks, with MidPoint passed as it is.
                if (collisionElements != null && group.StaggeredWires.Count != 0 && group.MidPoint.HasValue)
                {
                    UpdateWithCollisionAvoidance(collisionElements, group, gridSize);
                    continue;
                }
                
                WireHalfBendFunctionality.DynamicBendOnHalf(group.StaggeredWires, group.MidPoint, group.GroupOffset, gridSize);
            }

        }
    }

    private static CollisionVector CheckCollisionOnEnds(NetGroupRepresentation group, Func<NetStaggerData, bool> collisionCheck, int escapeDirection)
    {
        // Only reports whether any changed segment hits. The escape direction comes from the group
        // orientation and the first segment's inner end points, with escapeDirection choosing the
        // side: callers pass -1 for outer ends and 1 for inner ends.
        var segments = group.ChangedSegments();
        if (group.IsCollisionOnSegments(segments, collisionCheck) != CollisionVector.NoHit)
        {
            return group.EscapeVector(group.GroupWireOrientation, escapeDirection, segments[0].MidInsider,
                segments[0].Insider);
        }
        return CollisionVector.NoHit;
    }

    private static void UpdateWithCollisionAvoidance(CollisionElements collisionElements, NetGroupRepresentation group, int gridSize)
    {
        // Starts from the plain bend at the found midpoint so the collision checks below see the
        // wires in that position.
        WireHalfBendFunctionality.DynamicBendOnHalf(group.StaggeredWires, group.MidPoint, group.GroupOffset, gridSize);

        // First part
        
        // ReSharper disable once InlineTemporaryVariable
        var vector = CheckCollisionOnEnds(group, segment =>
            segment.IsCollisionEscapable 
            && IsCollisionOutsider(collisionElements, segment), -1);
        // ReSharper disable once InlineTemporaryVariable
        var vector2 = CheckCollisionOnEnds(group, segment =>
            segment.IsCollisionEscapable 
            && IsCollisionInsider(collisionElements, segment), 1);

        // Each end that hit is pushed away within its room. For groups with more than two wires,
        // the first/last predicate also requires the first and last changed segments to be clear
        // of rectangle and point hits.
        if (vector != CollisionVector.NoHit)
        {
            var range = GetMaxTimesEscapeGivenEscapeVector(vector);
            IsEscapedOneSide(group, gridSize, vector, range,
                segment => segment.IsCollisionEscapable 
                           && IsCollisionOutsider(collisionElements, segment),
                segment => segment.IsCollisionEscapable 
                           && IsCollisionOnRectAndPoints(collisionElements, segment)
            );
        }

        if (vector2 != CollisionVector.NoHit)
        {
            var range = GetMaxTimesEscapeGivenEscapeVector(vector2);
            IsEscapedOneSide(group, gridSize, vector2, range,
                segment => segment.IsCollisionEscapable 
                           && IsCollisionInsider(collisionElements, segment),
                segment => segment.IsCollisionEscapable 
                           && IsCollisionOnRectAndPoints(collisionElements, segment)
            );
        }

        // If either end hit, the method stops here whatever the escape result, leaving the wires
        // at the last tried position.
        if (vector != CollisionVector.NoHit || vector2 != CollisionVector.NoHit)
        {
            return;
        }

        // Second part

        var changedSegments = group.ChangedSegments();
        var vector3 = group.IsCollisionOnSegments(changedSegments,
            segment =>
                segment.IsCollisionEscapable 
                && IsCollisionOnRectAndSegments(collisionElements, segment));
        // Point hits on a wire center or a net port are not escaped, so the wires stay at the
        // plain midpoint bend.
        if (vector3 is CollisionVector.NoHit or CollisionVector.PointWireCenter or CollisionVector.PointNetPort)
        {
            return;
        }

        var range2 = GetMaxTimesEscapeGivenEscapeVector(vector3);

        // Initial push towards the closest point to be able to resolve into smaller Escape range.
        if (IsEscapedOneSide(group, gridSize, vector3, range2,
                segment => 
                    segment.IsCollisionEscapable 
                    && IsCollisionOnRectAndSegments(collisionElements, segment)))
        {
            return;
        }

        // Reached only when escaping from segment hits failed. This try and the opposite one below
        // both run in turn; the opposite one starts from the unmoved midpoint and re-bends the
        // wires, so the final check judges whatever position the last try left.
        IsEscapedOneSide(group, gridSize, vector3, range2,
            segment => 
                segment.IsCollisionEscapable 
                && IsCollisionOnRectAndPoints(collisionElements, segment)
        );
        var oppositeVector = InvertVector(vector3);
        // The range is the room toward the opposite direction. The midpoint is still the unmoved
        // group midpoint, since IsEscapedOneSide never writes it back.
        var range3 = GetMaxTimesEscapeGivenEscapeVector(oppositeVector);
        IsEscapedOneSide(group, gridSize, oppositeVector, range3,
            segment => 
                segment.IsCollisionEscapable 
                && IsCollisionOnRectAndPoints(collisionElements, segment)
        );
        
        
        // If still Colliding, half bend
        var changedSegments2 = group.ChangedSegments();
        var vector5 = group.IsCollisionOnSegments(changedSegments2,
            segment => 
                segment.IsCollisionEscapable 
                && IsCollisionOnRectAndPoints(collisionElements, segment));
        // If the last try ended clear, the wires keep that position.
        if (vector5 == CollisionVector.NoHit)
        {
            return;
        }

        // Otherwise the wires fall back to the bend at the unmoved group midpoint.
        WireHalfBendFunctionality.DynamicBendOnHalf(group.StaggeredWires, group.MidPoint, group.GroupOffset, gridSize);

        int GetMaxTimesEscapeGivenEscapeVector(CollisionVector escapeVector)
        {
            // Room is measured from the midpoint coordinate on the axis of movement; any other
            // vector throws.
            var coordinate = escapeVector switch
            {
                CollisionVector.HitFromBottom or CollisionVector.HitFromTop => group.MidPoint!.Value.Y,
                CollisionVector.HitFromLeft or CollisionVector.HitFromRight => group.MidPoint!.Value.X,
                _ => throw new ArgumentOutOfRangeException(nameof(escapeVector))
            };

            // Moving toward larger coordinates uses the room up to MidRangeMax; the other way uses
            // the room down to MidRangeMin. The wire count is subtracted and the result is in
            // whole grid steps. Example: MidRangeMax 100, Y 40, 3 wires and grid 10 give (100 - 40
            // - 3) / 10 = 5 steps. Integer division drops the remainder, and a result of zero or
            // less means no step is tried.
            if (escapeVector is CollisionVector.HitFromBottom or CollisionVector.HitFromLeft)
                return (group.MidRangeMax - coordinate - group.StaggeredWires.Count) / gridSize;

            return (coordinate - group.MidRangeMin - group.StaggeredWires.Count) / gridSize;
        }
    }

    private static CollisionVector InvertVector(CollisionVector toInvert)
    {
        // Mirrors each of the four hit sides; any other value maps to NoHit.
        return toInvert switch
        {
            CollisionVector.HitFromBottom => CollisionVector.HitFromTop,
            CollisionVector.HitFromTop => CollisionVector.HitFromBottom,
            CollisionVector.HitFromLeft => CollisionVector.HitFromRight,
            CollisionVector.HitFromRight => CollisionVector.HitFromLeft,
            _ => CollisionVector.NoHit
        };
    }

    private static bool IsEscapedOneSide(NetGroupRepresentation group, int gridSize, CollisionVector escapeVector, int maxTimesEscape, Func<NetStaggerData, bool> isCollision, Func<NetStaggerData, bool>? isCollisionFirstLast = null)
    {
        // A copy of the midpoint is moved, so group.MidPoint keeps its found value while the wires
        // are bent around the copy.
        var midPoint = group.MidPoint!.Value;
        for(var i = 0; i < maxTimesEscape; i++)
        {
            
            // Each step moves one grid unit away from the hit side. A hit from the bottom raises Y
            // and a hit from the left raises X; the other two lower them.
            switch (escapeVector)
            {
                case CollisionVector.HitFromBottom:
                    midPoint.Y += gridSize;
                    break;
                case CollisionVector.HitFromTop:
                    midPoint.Y -= gridSize;
                    break;
                case CollisionVector.HitFromLeft:
                    midPoint.X += gridSize;
                    break;
                case CollisionVector.HitFromRight:
                    midPoint.X -= gridSize;
                    break;
            }
            // The wires are left at this trial bend whether the method later returns true or
            // false.
            WireHalfBendFunctionality.DynamicBendOnHalf(group.StaggeredWires, midPoint, group.GroupOffset, gridSize);
            
            // If During the escaping, two wires are brought to the same vertex or same wire, stop and exit
            foreach (var wire in group.StaggeredWires)
            {
                // A wire whose hot spot vertex meets the vertex to be changed, or whose second
                // changed vertex meets the fixed one, has collapsed a segment, so the escape gives
                // up at once.
                if (GeometryUtils.LocationsEqual(wire.VertexAtHotSpot(), wire.VertexToBeChanged()))
                {
                    return false;
                }

                if (GeometryUtils.LocationsEqual(wire.VertexToBeChanged1(), wire.VertexToBeKeptConst()))
                {
                    return false;
                }
            }
                
            var changedSegments = group.ChangedSegments();
            var vector = group.IsCollisionOnSegments(changedSegments, isCollision);
            
            if (vector == CollisionVector.NoHit)
            {
                var missedAtFirstOrLast = false;
                // The extra first/last check applies only when a predicate is given and the group
                // has more than two wires. A hit there counts as a miss, and the loop moves on to
                // the next step.
                if (isCollisionFirstLast != null && group.StaggeredWires.Count > 2)
                {
                    var changedFirst = group.ChangedFirst();
                    var innerVector = group.IsCollisionOnSegments(changedFirst, isCollisionFirstLast);
                    
                    if(innerVector == CollisionVector.NoHit)
                    {
                        var changedLast = group.ChangedLast();
                        var innerBottomVector = group.IsCollisionOnSegments(changedLast, isCollisionFirstLast);
                        if (innerBottomVector != CollisionVector.NoHit)
                        {
                            missedAtFirstOrLast = true;
                        }
                    }
                    else
                        missedAtFirstOrLast = true;
                }

                if (!missedAtFirstOrLast)
                    return true;
            }
        }
        // Every step was used without reaching a clear position.
        return false;
    }

    public static bool IsCollisionOutsider(CollisionElements collisionElements, NetStaggerData segment)
    {
        // Outer-end check: the segment from Outsider to MidOutsider is tested against other
        // segments and rectangles.
        if (collisionElements.IsSegmentOverlapSegment(segment.Outsider, segment.MidOutsider, null, null))
            return true;
        
        if (collisionElements.IsRectOverlapSegment(segment.Outsider, segment.MidOutsider, null, null))
            return true;

        return false;
    }
    
    public static bool IsCollisionInsider(CollisionElements collisionElements, NetStaggerData segment)
    {
        // Inner-end check: like the outer one but on Insider to MidInsider, plus the MidInsider
        // point itself against rectangles and segments.
        if (collisionElements.IsSegmentOverlapSegment(segment.Insider, segment.MidInsider, null, null))
            return true;

        if (collisionElements.IsRectOverlapSegment(segment.Insider, segment.MidInsider, null, null))
            return true;
        
        if (collisionElements.IsRectCollisionToPoint(segment.MidInsider, null, null))
            return true;
        if (collisionElements.IsSegmentCollisionToPoint(segment.MidInsider, null, null))
            return true;
        
        return false;
    }
    
    public static bool IsCollisionOnRectAndSegments(CollisionElements collisionElements, NetStaggerData segment)
    {
        // Middle-segment check from MidInsider to MidOutsider, plus the MidOutsider point. It is
        // used for the first escape of the second part.
        if (collisionElements.IsSegmentCollisionToSegment(segment.MidInsider, segment.MidOutsider, null, null))
            return true;
        
        if (collisionElements.IsRectCollisionToSegment(segment.MidInsider, segment.MidOutsider, null, null))
            return true;
        
        if (collisionElements.IsRectCollisionToPoint(segment.MidOutsider, null, null))
            return true;
        if (collisionElements.IsSegmentCollisionToPoint(segment.MidOutsider, null, null))
            return true;
        return false;
    }
    public static bool IsCollisionOnRectAndPoints(CollisionElements collisionElements, NetStaggerData segment)
    {
        // A narrower middle-segment check against points and rectangles only. It is used for the
        // first/last guard and the later escape tries.
        if (collisionElements.IsPointCollisionToSegment(segment.MidInsider, segment.MidOutsider, null, null))
            return true;

        if (collisionElements.IsRectCollisionToSegment(segment.MidInsider, segment.MidOutsider, null, null))
            return true;
        
        return false;
    }
}
