/*
 * Fills in the all-pin count of components that have none yet. For each non-deleted changed Part
 * whose owner is a SchComponent with a raw count of 0, the component is asked to recompute. The
 * part's id is reported only if the count is nonzero afterwards.
 */
using System;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using RT_SchDataModel;
using SCHInterfaces;
using IChange = Melnotro.Sch.Layer2Base.Editor.Interfaces.IChange;
using SchComponent = Melnotro.Sch.DataModel.EngineObjects.SchComponent;


namespace Melnotro.Sch.Core.Model.ScrapCompile;


public static class ComponentsAllPinCountsUpdater
{
    public static void Update(CommandExecutor executor, Action<Layer2Id> addUpdatedObjectId)
    {
        var partChanges = executor.GetChanges<Part>(change => !change.IsDeleted)
            .Select(change => change.GetObject());
        
        foreach (var changedPart in partChanges)
        {
            if (changedPart.SchData.GetOwner() is not SchComponent changedSchComponent)
                continue;

            // A nonzero raw count is left untouched; only 0 is treated as not yet computed.
            if (changedSchComponent.GetAllPinCountRaw() != 0)
                continue;

            changedSchComponent.UpdateAllPinCount();

            // If recomputing still gives 0, nothing visible changed and the part is not reported.
            if (changedSchComponent.GetAllPinCountRaw() == 0)
                continue;

            addUpdatedObjectId(changedPart.Id);
        }
    }
}
