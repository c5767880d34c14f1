/*
 * Adds stagger hooks for a drag, working only when the context has staggered wires. It first maps
 * connection locations to non-centipede staggered wires attached at their first or last vertex.
 * Each existing moved stagger hook then gets a vertex inserted at the found head or tail and set
 * to that base location. Locations shared by several moved wires are dropped from the map. Every
 * remaining head or tail of a moved wire then yields a new two-vertex hook wire, which is
 * registered in the context.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using SCHInterfaces;
using rt_arelib;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragStrategies;

public class ExtendMovedByHeadsAndTailsStrategy : IDragStrategy
{
    public DragStrategyResult Apply(IDragStrategyContext context)
    {
        var result = new DragStrategyResult();
        
        if (context.StaggeredWires is not { Count: > 0 })
        {
            return result;
        }

        var movedWires = context.MovedObjects.OfType<IWire>().ToHashSet();
        // Without centipedes, all staggered wires are used for the lookup.
        var notCentipedeWires = context.Centipedes?
            .Select(centipede => centipede.Wire) is { } centipedes
            ? context.StaggeredWires.Except(centipedes)
            : context.StaggeredWires;
        var staggeredAtLocation = DragStrategyUtils.GetConnectedToFirstAndLastVertex(notCentipedeWires);
        context.MovedStaggerHooks?.ForEach(wire =>
        {
            DragStrategyUtils
                .FindHeadOrTail(staggeredAtLocation, wire)
                .ForEach(headOrTailFound =>
                {
                    var (staggeredWire, index, baseLocation, _) = headOrTailFound;
                    // The hook gains a vertex at the found index, and that vertex is placed on the
                    // base location.
                    staggeredWire.InsertVertex(index);
                    //set the end of the vertexes to the location of head or tail, it doesn't matter which
                    staggeredWire.SetState_Vertex(index, baseLocation);
                });
        });
        var movedStaggeredWirestAtLocation = DragStrategyUtils.GetConnectedToFirstAndLastVertex(movedWires);
        // These are the locations where more than one moved wire ends. Removing them from the
        // lookup means moved wires meeting there get no new hook.
        var singleStaggerAtLocation = movedStaggeredWirestAtLocation
            .Where(element => element.Value.Count > 1)
            .Select(element => element.Key)
            .ToList();
        foreach (var location in singleStaggerAtLocation)
        {
            staggeredAtLocation.Remove(location);
        }
        movedWires.ForEach(wire =>
        {
            DragStrategyUtils
                .FindHeadOrTail(staggeredAtLocation, wire)
                .ForEach(headOrTailFound =>
                {
                    var (staggeredWire, index, baseLocation, farLocation) = headOrTailFound;
                    var copyOfWire = DragStrategyUtils.MakeEmptyWireCopy(staggeredWire);
                    copyOfWire.InsertVertex(1);
                    // For index 1 the copy runs from the base location to the far location. For
                    // any other index it runs from far to base.
                    copyOfWire.SetState_Vertex(1, index == 1 ? baseLocation : farLocation);
                    copyOfWire.InsertVertex(2);
                    copyOfWire.SetState_Vertex(2, index == 1 ? farLocation : baseLocation);
                    context.AddMovedStaggerHook(copyOfWire);
                });
        });
        // The result is always returned empty. The work is done through vertex edits and hooks
        // added to the context.
        return result;
    }
}
