/*
 * Keeps layout harness twist data in step with its wiring twist. Execute covers the unchanged
 * case: it turns off RecreateIds, registers the layout id and reports the twist as up to date. The
 * copy carries only the designator, the connected wires and the parameters.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationHarnessTwistData : HarnessSynchronizationActionBase
{
    protected ISchDataHarnessTwist? WiringDataTwist => WiringObject as ISchDataHarnessTwist;
    protected ISchDataHarnessTwistData? LayoutDataTwistData => LayoutObject as ISchDataHarnessTwistData;

    public HarnessSynchronizationHarnessTwistData(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject,
        SCHInterfaces.ISchHarnessDocument? destinationDocument)
        : base(idSynchronizer, wiringObject, layoutObject, destinationDocument)
    { }

    public override void Execute()
    {
        SkipRecreateIds = true;
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(WiringDataTwist!) + " is up to date";
    }

    public override void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds)
    {
        if (SkipRecreateIds)
        {
            return;
        }
        // Only the connected-wire list refers to other objects, so it is the one list mapped here.
        // A null result falls back to the empty list.
        var recreatedIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataTwistData!.ConnectedWiresUniqueIds);
        InvokeDataModelObjectUpdate(
            LayoutDataTwistData.GetOwner(),
            () =>
            {
                LayoutDataTwistData.ConnectedWiresUniqueIds = recreatedIds ?? ListUtils.EmptyStringList;
            });
    }

    protected void CopyDataFromWiringToLayout()
    {
        LayoutDataTwistData!.Designator = WiringDataTwist!.GetDesignator().GetText();
        // A new list holding wiring-side wire ids, which RecreateIds later maps to layout ids.
        LayoutDataTwistData.ConnectedWiresUniqueIds = new List<string>(WiringDataTwist.ConnectedWiresUniqueIds);
        CopyDataParametersFromWiringToLayout();
    }

    protected void RegisterLayoutUniqueId()
    {
        IdSynchronizer.RegisterLayoutUniqueId(LayoutDataTwistData!.WiringDiagramOriginUniqueId, LayoutDataTwistData.GetUniqueId());
    }
}
