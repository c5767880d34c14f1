/*
 * Updates an existing layout harness cable from its wiring cable. The copy runs inside
 * InvokeDataModelObjectUpdate on the layout data's owner, and then the layout id is registered.
 * The destination document is the layout object's owning document when that is an
 * ISchHarnessDocument, and null otherwise.
 */
using Melnotro.Sch.Interfaces.Objects;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationUpdateHarnessCableData : HarnessSynchronizationHarnessCableData
{
    public HarnessSynchronizationUpdateHarnessCableData(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, wiringObject, layoutObject, layoutObject.GetOwnerDocumentOwner() as ISchHarnessDocument)
    { }

    public override void Execute()
    {
        InvokeDataModelObjectUpdate(LayoutDataCableData!.GetOwner(), CopyDataFromWiringToLayout);
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(WiringDataCable!) + " has been updated";
    }
}
