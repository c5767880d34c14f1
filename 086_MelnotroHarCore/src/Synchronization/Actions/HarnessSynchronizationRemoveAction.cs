/*
 * Removes a layout object from its document. Execute unregisters the object's owner container when
 * the owning document is an ISchDocument, records a message and then drops the reference.
 * RecreateIds is empty because a removed object has no ids left to map.
 */
using Melnotro.Sch.Interfaces.Objects;
using SCHInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationRemoveAction : HarnessSynchronizationActionBase
{
    public HarnessSynchronizationRemoveAction(
        IIdSynchronizer idSynchronizer,
        ISchDataContainer layoutObject)
        : base(idSynchronizer, null, layoutObject, null)
    { }

    public override void Execute()
    {
        if (LayoutObject!.GetOwnerDocumentOwner() is ISchDocument doc)
        {
            doc.I_UnRegisterFromDocument(LayoutObject.GetOwner() as IBasicContainer);
        }
        // The message is built before LayoutObject is cleared, because GetObjectDescription reads
        // it.
        Message = GetObjectDescription() + " has been removed from document";
        LayoutObject = null;
    }

    private string GetObjectDescription()
    {
        var description = GetObjectDescription(LayoutObject!);
        // When the layout object gives an empty description, the wiring object's description is
        // used instead.
        if (description.Length == 0)
        {
            description = GetObjectDescription(WiringObject!);
        }
        return description;
    }

    public override void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds) { }
}
