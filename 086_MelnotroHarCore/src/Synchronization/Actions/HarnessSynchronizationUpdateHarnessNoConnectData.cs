/*
 * Updates existing layout no-connect data from the wiring side. The copy runs inside
 * InvokeDataModelObjectUpdate on the owner, then the layout id is registered. The destination
 * document is the layout's owning ISchHarnessDocument, or null if the owner is of another type.
 */
using Melnotro.Sch.Interfaces.Objects;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationUpdateHarnessNoConnectData : HarnessSynchronizationHarnessNoConnectData
{
    public HarnessSynchronizationUpdateHarnessNoConnectData(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, wiringObject, layoutObject, layoutObject.GetOwnerDocumentOwner() as ISchHarnessDocument)
    { }

    public override void Execute()
    {
        InvokeDataModelObjectUpdate(LayoutDataNoConnectData!.GetOwner(), CopyDataFromWiringToLayout);
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(LayoutDataNoConnectData!) + " has been updated";
    }
}
