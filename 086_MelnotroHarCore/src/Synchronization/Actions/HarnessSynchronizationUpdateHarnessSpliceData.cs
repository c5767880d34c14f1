/*
 * Updates an existing layout splice by copying the wiring splice within
 * InvokeDataModelObjectUpdate and then registering ids. It passes a null destination document and
 * leaves SkipRecreateIds unset, so a later RecreateIds call can map the copied ids.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationUpdateHarnessSpliceData : HarnessSynchronizationHarnessSpliceData
{
    public HarnessSynchronizationUpdateHarnessSpliceData(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, wiringObject, layoutObject, null)
    { }

    public override void Execute()
    {
        InvokeDataModelObjectUpdate(
            LayoutDataSpliceData!.GetOwner(),
            CopyDataFromWiringToLayout);
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(LayoutObject!) + " has been updated";
    }
}
