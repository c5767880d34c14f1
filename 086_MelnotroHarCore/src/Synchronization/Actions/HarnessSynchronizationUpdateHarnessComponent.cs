/*
 * Updates an existing layout harness component from its wiring component. The copy runs inside
 * InvokeDataModelObjectUpdate on the component's owner, then the id is registered. The destination
 * document is the layout's owning ISchHarnessDocument, or null if the owner is of another type.
 */
using Melnotro.Sch.Interfaces.Objects;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationUpdateHarnessComponent : HarnessSynchronizationHarnessComponent
{
    public HarnessSynchronizationUpdateHarnessComponent(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer wiringObject,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, wiringObject, layoutObject, layoutObject.GetOwnerDocumentOwner() as ISchHarnessDocument)
    { }

    public override void Execute()
    {
        InvokeDataModelObjectUpdate(LayoutDataComponent!.GetOwner(), CopyDataFromWiringToLayout);
        RegisterLayoutUniqueId();
        Message = GetObjectDescription(LayoutDataComponent!) + " has been updated";
    }
}
