/*
 * Contract for grouping staggered wires and computing their offsets on a grid. Wires are added one
 * at a time; offset calculation is prepared with a predicate telling whether a wire is exclusively
 * connected, then run for a grid size. Update takes collision elements with the grid size, and
 * Reset clears the grouping.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Interfaces;

public interface INetGrouping
{
    bool IsHalfBendEnabled { get; set; }
    int StartOffset { get; }
    IEnumerable<NativeStaggeredWire> StaggeredWiresGrouped { get; }
    IEnumerable<NativeStaggeredWire> StaggeredWiresForOffsets { get; }

    bool IsAllStaggeredReset(string groupName);
    bool IsLocationAlreadyUsed(IWire wire, int index);
    void Reset();
    void AddStaggeredWire(NativeStaggeredWire toAdd);
    void InitializeForOffsetCalculation(Func<IWire, bool> wireIsExclusivelyConnected);
    void CalculateOffsets(int gridSize);
    void Update(CollisionElements collisionElements, int gridSize);
}
