/*
 * Updates an existing layout wire inside InvokeDataModelObjectUpdate. The copy runs before
 * RegisterLayoutUniqueId, so registration uses the freshly copied origin id. SkipRecreateIds is
 * left unset, so a later RecreateIds call can map the copied ids.
 */
using Melnotro.Sch.Interfaces.Objects;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationUpdateHarnessWireData : HarnessSynchronizationHarnessWireData
{
    public HarnessSynchronizationUpdateHarnessWireData(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, wiringObject, layoutObject, layoutObject.GetOwnerDocumentOwner() as ISchHarnessDocument)
    { }

    public override void Execute()
    {
        InvokeDataModelObjectUpdate(LayoutDataWireData!.GetOwner(), CopyDataFromWiringToLayout);
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(LayoutDataWireData!) + " has been updated";
    }
}
