/*
 * Updates an existing layout shield by copying the wiring shield inside
 * InvokeDataModelObjectUpdate and then registering ids. Unlike the base Execute, this never sets
 * SkipRecreateIds, so a later RecreateIds call can still map the wire ids that were just copied.
 */
using Melnotro.Sch.Interfaces.Objects;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationUpdateHarnessShieldData : HarnessSynchronizationHarnessShieldData
{
    public HarnessSynchronizationUpdateHarnessShieldData(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, wiringObject, layoutObject, layoutObject.GetOwnerDocumentOwner() as ISchHarnessDocument)
    { }

    public override void Execute()
    {
        InvokeDataModelObjectUpdate(
            LayoutDataShieldData!.GetOwner(),
            CopyDataFromWiringToLayout);
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(WiringDataShield!) + " has been updated";
    }
}
