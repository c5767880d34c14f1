/*
 * Sorts staggered wires into four compass-side lists by which way the kept-constant vertex lies
 * from the hot spot, then assigns each side its own grid offsets. InitializeForOffsetCalculation
 * rebuilds the lists from StaggeredForOffsets. CalculateOffsets first appends wires not yet
 * grouped, then processes East, West, North and South in that order. Within a side, wires are
 * sorted by hot-spot position and their stagger groups get range deltas and stepped offsets. A
 * group is then registered whose half-bend flag depends on the wire order at the constant end and
 * on no changed wire being shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using rt_basic;
using SCHInterfaces;
namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragGrouping;

internal class WindRoseNetGrouping : NativeNetGrouping
{
    public static readonly string GroupNameWindRoseN = "WindRoseN";
    public static readonly string GroupNameWindRoseW = "WindRoseW";
    public static readonly string GroupNameWindRoseS = "WindRoseS";
    public static readonly string GroupNameWindRoseE = "WindRoseE";
    private readonly List<NativeStaggeredWire> wiresN = new List<NativeStaggeredWire>();
    private readonly List<NativeStaggeredWire> wiresW = new List<NativeStaggeredWire>();
    private readonly List<NativeStaggeredWire> wiresS = new List<NativeStaggeredWire>();
    private readonly List<NativeStaggeredWire> wiresE = new List<NativeStaggeredWire>();
    /// <summary>
    /// Prevents placing the same staggered wire twice, both in the full rebuild and in the
    /// incremental pass.
    /// </summary>
    private readonly HashSet<NativeStaggeredWire> alreadyGrouped = new HashSet<NativeStaggeredWire>();
    /// <summary>
    /// Per changed wire, false after its first grouped entry and true once a second entry appears.
    /// </summary>
    private readonly Dictionary<IWire, bool> staggerDuplicated = new Dictionary<IWire, bool>();

    public override void InitializeForOffsetCalculation(Func<IWire, bool> wireIsExclusivelyConnected)
    {
        base.InitializeForOffsetCalculation(wireIsExclusivelyConnected);
        // Runs after the base initialisation; all lists and flags are cleared and refilled.
        SplitStaggeredForOffsets();
    }

    public override void CalculateOffsets(int gridSize)
    {
        // Only wires not yet grouped are inserted, so repeated calls keep existing side
        // memberships.
        AssignNewIntoGroups();
        CalculateGroupSided(wiresE, StaggerOrientation.StaggerOrientedX, GroupNameWindRoseE, gridSize, WindRoseSide.East);
        CalculateGroupSided(wiresW, StaggerOrientation.StaggerOrientedX, GroupNameWindRoseW, gridSize, WindRoseSide.West);
        CalculateGroupSided(wiresN, StaggerOrientation.StaggerOrientedY, GroupNameWindRoseN, gridSize, WindRoseSide.North);
        CalculateGroupSided(wiresS, StaggerOrientation.StaggerOrientedY, GroupNameWindRoseS, gridSize, WindRoseSide.South);
    }

    private void AssignNewIntoGroups()
    {
        foreach (NativeStaggeredWire staggered in StaggeredForOffsets.Where(staggered => !alreadyGrouped.Contains(staggered)))
        {
            InsertIntoGroups(staggered);
        }
    }

    private void SplitStaggeredForOffsets()
    {
        wiresN.Clear();
        wiresW.Clear();
        wiresS.Clear();
        wiresE.Clear();
        alreadyGrouped.Clear();
        staggerDuplicated.Clear();
        foreach (NativeStaggeredWire staggered in StaggeredForOffsets)
        {
            InsertIntoGroups(staggered);
        }
    }

    private void InsertIntoGroups(NativeStaggeredWire staggered)
    {
        if (alreadyGrouped.Contains(staggered))
        {
            return;
        }

        List<NativeStaggeredWire>? wires = null;
        switch (staggered.WireOrientation)
        {
            case ObjectDraggerUtils.WireOrientation.Horizontal:
                // A horizontal wire goes East when the constant vertex has the larger X and West
                // when it has the smaller X. Vertical wires go North for a larger Y and South for
                // a smaller Y. A zero delta or other orientation leaves the wire ungrouped and
                // unmarked, so a later pass tries it again.
                int deltaX = staggered.VertexToBeKeptConst().X - staggered.VertexAtHotSpot().X;
                wires = deltaX == 0 ? null : (deltaX > 0 ? wiresE : wiresW);
                break;
            case ObjectDraggerUtils.WireOrientation.Vertical:
                int deltaY = staggered.VertexToBeKeptConst().Y - staggered.VertexAtHotSpot().Y;
                wires = deltaY == 0 ? null : (deltaY > 0 ? wiresN : wiresS);
                break;
        }

        if (wires == null)
        {
            return;
        }
        
        wires.Add(staggered);
        alreadyGrouped.Add(staggered);
        if (!staggerDuplicated.TryGetValue(staggered.WireToBeChanged, out bool _))
        {
            staggerDuplicated.Add(staggered.WireToBeChanged, value: false);
        }
        else
        {
            staggerDuplicated[staggered.WireToBeChanged] = true;
        }
    }

    private void CalculateGroupSided(List<NativeStaggeredWire> staggeredWires,
        StaggerOrientation orientationType, string groupName,
        int gridSize, WindRoseSide side)
    {
        if (staggeredWires.Count == 0)
        {
            return;
        }
        RestoreStaggerOffsetVertices(staggeredWires);

        // Sorting is descending by hot-spot X for North and South and by hot-spot Y for East and
        // West, so index 0 gets the smallest offset.
        staggeredWires.Sort(WindRoseSorting(side));

        Func<TLocation, int> getFromLocation = NetGroupRepresentation.LocationGetter(orientationType);
        int endIndex = staggeredWires.Count - 1;

        GetGroupOffset(getFromLocation, staggeredWires, 0, endIndex, out int startMin, out int startMax, out int endMin,
            out int endMax);

        for (int index = 0; index <= endIndex; index++)
        {
            NativeStaggeredWire staggered = staggeredWires[index];
            StaggerOrientedGroup? gridYGroup = staggered.GetGroup(orientationType);
            if (gridYGroup == null)
            {
                continue;
            }
            // Wires that cannot half-bend keep their stagger group but have stepping disabled, and
            // get no group name, deltas or offset.
            if (!staggered.IsWireHalfBendable)
            {
                gridYGroup.DisableStep = true;
                continue;
            }
            staggered.SetGroupName(groupName);
            // The deltas record how far this wire's changed and hot-spot vertices sit inside the
            // group's ranges.
            gridYGroup.StartMaxDelta = startMax - getFromLocation(staggered.VertexToBeChanged());
            gridYGroup.StartMinDelta = getFromLocation(staggered.VertexToBeChanged()) - startMin;
            gridYGroup.EndMaxDelta = endMax - getFromLocation(staggered.VertexAtHotSpot());
            gridYGroup.EndMinDelta = getFromLocation(staggered.VertexAtHotSpot()) - endMin;

            // Offsets step one grid per sorted position, shifted by StartOffset, and MaxOffset
            // leaves one extra step. Example: three wires, grid 10, StartOffset 0 give offsets 0,
            // 10, 20 and MaxOffset 40.
            gridYGroup.Offset = (index + StartOffset) * gridSize;
            gridYGroup.MaxOffset = (endIndex + 2) * gridSize;
        }

        List<NativeStaggeredWire> sortedAtConst = staggeredWires.ToList();
        sortedAtConst.Sort(WindRoseSortingAtConst(side));
        // Half-bending is allowed only if sorting by the constant-end vertex gives the same
        // sequence as sorting by hot spot. In addition, every wire's changed wire must be recorded
        // and never duplicated.
        bool doStageNotNeeded = staggeredWires.SequenceEqual(sortedAtConst);
        if (doStageNotNeeded)
        {
            foreach (NativeStaggeredWire staggered in staggeredWires)
            {
                if (!staggerDuplicated.TryGetValue(staggered.WireToBeChanged, out bool isDuplicated) ||
                    isDuplicated)
                {
                    doStageNotNeeded = false;
                    break;
                }
            }
        }

        AddNewGroup(groupName, staggeredWires, orientationType, isMidPointFromGroup: true, isHalfBendPossible: doStageNotNeeded);
    }

    private enum WindRoseSide
    {
        North = 0,
        West,
        South,
        East
    }

    private static Comparison<NativeStaggeredWire> WindRoseSorting(WindRoseSide side)
    {
        Comparison<NativeStaggeredWire> comparison;
        switch (side)
        {
            case WindRoseSide.North:
            case WindRoseSide.South:
                // The comparers return wire2 minus wire1, which gives descending order. The
                // default branch compares X, then Y, and is reached only for values outside the
                // four sides.
                comparison = (wire1, wire2) => wire2.GetVertexAtHotSpotX() - wire1.GetVertexAtHotSpotX();
                break;
            case WindRoseSide.West:
            case WindRoseSide.East:
                comparison = (wire1, wire2) => wire2.GetVertexAtHotSpotY() - wire1.GetVertexAtHotSpotY();
                break;
            default:
                comparison = (wire1, wire2) =>
                {
                    int deltaX = wire2.GetVertexAtHotSpotX() - wire1.GetVertexAtHotSpotX();
                    return deltaX == 0
                        ? wire2.GetVertexAtHotSpotY() - wire1.GetVertexAtHotSpotY()
                        : deltaX;
                };
                break;
        }

        return comparison;
    }
    /// <summary>
    /// Mirrors WindRoseSorting but keys on the constant-end vertex, so the two orders can be
    /// compared.
    /// </summary>
    private static Comparison<NativeStaggeredWire> WindRoseSortingAtConst(WindRoseSide side)
    {
        Comparison<NativeStaggeredWire> comparison;
        switch (side)
        {
            case WindRoseSide.North:
            case WindRoseSide.South:
                comparison = (wire1, wire2) => wire2.GetVertexAtConstX() - wire1.GetVertexAtConstX();
                break;
            case WindRoseSide.West:
            case WindRoseSide.East:
                comparison = (wire1, wire2) => wire2.GetVertexAtConstY() - wire1.GetVertexAtConstY();
                break;
            default:
                comparison = (wire1, wire2) =>
                {
                    int deltaX = wire2.GetVertexAtConstX() - wire1.GetVertexAtConstX();
                    return deltaX == 0
                        ? wire2.GetVertexAtConstY() - wire1.GetVertexAtConstY()
                        : deltaX;
                };
                break;
        }

        return comparison;
    }

    /// <summary>
    /// Uses the wire's own stagger-capability check.
    /// </summary>
    protected override bool IsWireStaggerCapable(NativeStaggeredWire staggered)
    {
        return staggered.IsWireStaggerCapable();
    }
}
