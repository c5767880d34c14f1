/*
 * Updates an existing layout twist by copying the wiring twist within InvokeDataModelObjectUpdate
 * and then registering ids. Because SkipRecreateIds is left unset here, a later RecreateIds call
 * can map the twist's copied wire ids.
 */
using Melnotro.Sch.Interfaces.Objects;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationUpdateHarnessTwistData : HarnessSynchronizationHarnessTwistData
{
    public HarnessSynchronizationUpdateHarnessTwistData(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, wiringObject, layoutObject, layoutObject.GetOwnerDocumentOwner() as ISchHarnessDocument)
    { }

    public override void Execute()
    {
        InvokeDataModelObjectUpdate(LayoutDataTwistData!.GetOwner(), CopyDataFromWiringToLayout);
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(WiringDataTwist!) + " has been updated";
    }
}
