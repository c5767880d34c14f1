/*
 * Copies moved stagger hooks out of every centipede into the drag context, but only when both
 * staggered wires and centipedes exist. The returned result is always empty.
 */
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using rt_arelib;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragStrategies;

internal class PartiallySelectedWiresStrategy : IDragStrategy
{
    public DragStrategyResult Apply(IDragStrategyContext context)
    {
        var result = new DragStrategyResult();
        if (context.StaggeredWires is not { Count: > 0 })
        {
            return result;
        }
        if (context.Centipedes is not { Count: > 0 })
        {
            return result;
        }
        
        // Every centipede extracts its hooks before any of them are gathered, because the second
        // pass reads MovedStaggerHooks.
        context.Centipedes.ForEach(centipede => centipede.ExtractMovedStaggerHooks());
        context.Centipedes.ForEach(centipede =>
        {
            // Centipedes whose hook list is null are skipped.
            if (centipede.MovedStaggerHooks is not { } movedStaggerHooks)
            {
                return;
            }
            movedStaggerHooks.ForEach(movedStaggerHook => context?.AddMovedStaggerHook(movedStaggerHook));
        });
        return result;
    }
}
