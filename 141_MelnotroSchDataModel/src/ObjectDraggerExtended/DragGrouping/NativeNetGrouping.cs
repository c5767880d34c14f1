/*
 * Computes stagger offsets for native staggered wires in two passes, first along X and then along
 * Y. InitializeForOffsetCalculation fills the shared StaggeredForOffsets list, so it must run
 * before CalculateOffsets. CalculateOffsets restores each wire's vertices and then calls
 * CalculateGroup once per orientation. CalculateGroup sorts that list in place, cuts it into runs
 * of neighbouring wires that match, and writes per-wire deltas and offsets into each wire's group
 * for that orientation. It then registers the whole list as one named group.
 */
using SCHInterfaces;
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using System.Linq;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.DragStaggeredUpdate;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragGrouping;

public class NativeNetGrouping() : NetGroupingBase(new NativeStaggeredWireList(), [])
{
    private const string GroupNameNativeX = "NativeX";

    //! native name of vertical group
    private const string GroupNameNativeY = "NativeY";

    public override void InitializeForOffsetCalculation(Func<IWire, bool> wireIsExclusivelyConnected)
    {
        foreach (var staggered in StaggeredWireList.Elements)
        {
            // A wire is left out when its hot-spot vertex index is 0 or less, when the caller's
            // predicate reports it as exclusively connected, or when it is a schematic block
            // object.
            if (staggered.VertexAtHotSpotIndex <= 0 || wireIsExclusivelyConnected(staggered.WireToBeChanged) ||
                staggered.WireToBeChanged.GetState_IsSchematicBlockObject())
            {
                continue;
            }

            StaggeredForOffsets.Add(staggered);
        }
    }

    public override void CalculateOffsets(int gridSize)
    {
        // Vertices are restored before both passes, so a repeated calculation starts from the
        // original geometry and not from offsets applied earlier.
        RestoreStaggerOffsetVertices(StaggeredForOffsets);

        // Both passes sort the same shared list in place, so the Y pass re-sorts whatever order
        // the X pass left behind.
        CalculateGroup(StaggeredForOffsets, StaggerOrientation.StaggerOrientedX, GroupNameNativeX, gridSize);

        CalculateGroup(StaggeredForOffsets, StaggerOrientation.StaggerOrientedY, GroupNameNativeY, gridSize);
    }

    protected void CalculateGroup(List<NativeStaggeredWire> staggeredWires, StaggerOrientation orientationType,
        string groupName, int gridSize)
    {
        // Dimension of coordinate to compare
        staggeredWires.Sort(orientationType == StaggerOrientation.StaggerOrientedX
            ? NativeStaggeredWire.CompareLocationsX
            : NativeStaggeredWire.CompareLocationsY);

        var locationGetter = NetGroupRepresentation.LocationGetter(orientationType);

        var i = 0;
        while (i < staggeredWires.Count)
        {
            // Grouping is asked for with the same orientation this pass sorts and offsets by.
            GetNextGroup(orientationType, staggeredWires, i, out var groupStart,
                out var groupEnd);

            // Equal start and end means the run holds a single wire.
            if (groupStart != groupEnd)
            {
                ResetGroupAnchorsIfNeeded(staggeredWires, groupStart, groupEnd);

                GetGroupOffset(locationGetter, staggeredWires, groupStart, groupEnd,
                    out var startMin, out var startMax, out var endMin, out var endMax);

                // Now calculate staggering itself
                for (var j = groupStart; j <= groupEnd; j++)
                {
                    var staggered = staggeredWires[j];

                    staggered.SetGroupName(groupName);

                    var group = staggered.GetGroup(orientationType);
                    if (group is null)
                    {
                        continue;
                    }

                    // Each delta is the distance from this wire's coordinate to the group's
                    // extreme, which is nonnegative when the wire took part in the min/max scan.
                    group.StartMaxDelta = startMax - locationGetter(staggered.VertexToBeChanged());
                    group.StartMinDelta = locationGetter(staggered.VertexToBeChanged()) - startMin;
                    group.EndMaxDelta = endMax - locationGetter(staggered.VertexAtHotSpot());
                    group.EndMinDelta = locationGetter(staggered.VertexAtHotSpot()) - endMin;
                    // Offsets step by one grid unit per position in the run. For example, with
                    // groupStart 3, groupEnd 5, StartOffset 1 and gridSize 10, the wire at j=4
                    // gets (4-3+1)*10=20 and MaxOffset is (5-3+2)*10=40.
                    group.Offset = (j - groupStart + StartOffset) * gridSize;
                    group.MaxOffset = (groupEnd - groupStart + 2) * gridSize;
                }
            }
            else
            {
                // singlestaggered : just set the its group, then move on
                var staggered = staggeredWires[groupStart];
                // A lone wire still gets the group name, but stepping is disabled, so it receives
                // no offset.
                staggered.SetGroupName(groupName);

                var group = staggered.GetGroup(orientationType);
                if (group != null)
                {
                    group.DisableStep = true;
                }
            }

            // GetNextGroup returns groupEnd ≥ i, so the loop always advances and terminates.
            i = groupEnd + 1;
        }

        // Initialize group's representation
        AddNewGroup(groupName, staggeredWires, orientationType, false, IsHalfBendEnabled);
    }

    protected void RestoreStaggerOffsetVertices(List<NativeStaggeredWire> toRestore)
    {
        foreach (var staggered in toRestore)
        {
            staggered.RestoreVertices();
        }
    }

    private static void GetNextGroup(StaggerOrientation orientationType, List<NativeStaggeredWire> staggeredWires,
        int aIndex,
        out int aGroupStart, out int aGroupEnd)
    {
        // The opposite orientation is needed so that second-segment directions can be compared on
        // both axes.
        StaggerOrientation oOrientation = orientationType == StaggerOrientation.StaggerOrientedX
            ? StaggerOrientation.StaggerOrientedY
            : StaggerOrientation.StaggerOrientedX;

        aGroupStart = aIndex;
        aGroupEnd = aIndex;

        var lPrev = staggeredWires[aIndex];

        var lastIndex = staggeredWires.Count - 1;
        for (var j = aIndex + 1; j <= lastIndex; j++)
        {
            var lCur = staggeredWires[j];

            // A run extends only while each wire matches its sorted predecessor in direction, wire
            // orientation and both second-segment directions, and the pair passes IsNearlyWires. A
            // T-junction wire on either side always ends the run.
            if (lCur.GetGroup(orientationType).OriginalDirection != lPrev.GetGroup(orientationType).OriginalDirection
                || lCur.WireOrientation != lPrev.WireOrientation
                || lCur.GetGroup(orientationType).SecondSegmentDirection !=
                lPrev.GetGroup(orientationType).SecondSegmentDirection
                || lCur.GetGroup(oOrientation).SecondSegmentDirection !=
                lPrev.GetGroup(oOrientation).SecondSegmentDirection || lCur.IsTJunction || lPrev.IsTJunction ||
                IsNearlyWires(lPrev,
                    lCur) == false)
            {
                break;
            }

            aGroupEnd = j;
            lPrev = lCur;
        }
    }

    /// <summary>
    /// So far no cases found where not stagger capable wires split staggerOffsetHelper.staggeredWiresList here
    /// </summary>
    protected virtual bool IsWireStaggerCapable(NativeStaggeredWire staggered)
    {
        // Because this returns true, GetGroupOffset counts every wire in the run unless a subclass
        // overrides it.
        return true;
    }

    protected void GetGroupOffset(Func<TLocation, int> getFromLocation, List<NativeStaggeredWire> staggeredWires, int aGroupStart, int aGroupEnd,
        out int aStartMin, out int aStartMax, out int aEndMin, out int aEndMax)
    {
        // The maxima start at 0, so a negative coordinate never lowers a max below 0. If no wire
        // in the range is stagger capable, the minima stay int.MaxValue and the maxima stay 0.
        aStartMin = int.MaxValue;
        aStartMax = 0;
        aEndMin = int.MaxValue;
        aEndMax = 0;
        for (var i = aGroupStart; i <= aGroupEnd; i++)
        {
            var staggered = staggeredWires[i];
            if (IsWireStaggerCapable(staggered) == false)
            {
                continue;
            }

            aStartMin = Math.Min(getFromLocation(staggered.VertexToBeChanged()), aStartMin);
            aStartMax = Math.Max(getFromLocation(staggered.VertexToBeChanged()), aStartMax);
            aEndMin = Math.Min(getFromLocation(staggered.VertexAtHotSpot()), aEndMin);
            aEndMax = Math.Max(getFromLocation(staggered.VertexAtHotSpot()), aEndMax);
        }
    }

    protected static void ResetGroupAnchorsIfNeeded(List<NativeStaggeredWire> staggeredWiresList, int aGroupStart, int aGroupEnd)
    {
        for (var i = aGroupStart; i <= aGroupEnd; i++)
        {
            var staggered = staggeredWiresList[i];
            // Anchors are reset only for wires that report they need it.
            if (staggered.NeedResetAnchors())
            {
                staggered.ResetAnchors();
            }
        }
    }

    /// <summary>
    /// Check if wires are nearly connected or inserted (in case of InsertWire::true)
    /// </summary>
    private static bool IsNearlyWires(NativeStaggeredWire staggeredWire1, NativeStaggeredWire staggeredWire2)
    {
        var mayStagger = false;

        var wireConnIndex1 = GetVertexConnectionIndex(staggeredWire1);
        var wireConnIndex2 = GetVertexConnectionIndex(staggeredWire2);
        // An index of 0 means no usable connection vertex, so the pair cannot stagger together.
        if (wireConnIndex1 == 0 || wireConnIndex2 == 0)
        {
            return false;
        }
        var wireConnLoc1 = staggeredWire1.WireToBeChanged.GetState_Vertex(wireConnIndex1);
        var wireConnLoc2 = staggeredWire2.WireToBeChanged.GetState_Vertex(wireConnIndex2);

        //! Get wire orientation
        if (staggeredWire1.WireOrientation == ObjectDraggerUtils.WireOrientation.Vertical &&
            staggeredWire2.WireOrientation == ObjectDraggerUtils.WireOrientation.Vertical)
        {
            mayStagger = wireConnLoc1.Y == wireConnLoc2.Y;
        }
        else if (staggeredWire1.WireOrientation == ObjectDraggerUtils.WireOrientation.Horizontal &&
                 staggeredWire2.WireOrientation == ObjectDraggerUtils.WireOrientation.Horizontal)
        {
            mayStagger = wireConnLoc1.X == wireConnLoc2.X;
        }

        return mayStagger;
    }

    private static int GetVertexConnectionIndex(NativeStaggeredWire staggeredWire)
    {
        var wireConnIndex = staggeredWire.VertexConnectionIndex;
        // An inserted wire with no connection index falls back to its kept-constant vertex.
        if (wireConnIndex == 0 && ObjectDraggerUtils.IsWireInserted(staggeredWire.WireToBeChanged))
        {
            wireConnIndex = staggeredWire.VertexToBeKeptConstIndex;
        }

        return wireConnIndex;
    }
}
