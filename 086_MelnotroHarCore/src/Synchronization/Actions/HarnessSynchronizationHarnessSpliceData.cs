/*
 * Keeps layout harness splice data in step with its wiring splice, in the same way as the shield
 * and twist actions. Execute covers the unchanged case and turns off RecreateIds. The copy carries
 * the designator, style, connected wires, the single inline wire id and replicas of the associated
 * parts. Those ids are wiring-side until RecreateIds translates them.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationHarnessSpliceData : HarnessSynchronizationActionBase
{
    protected ISchDataHarnessSplice? WiringDataSplice => WiringObject as ISchDataHarnessSplice;
    protected ISchDataHarnessSpliceData? LayoutDataSpliceData => LayoutObject as ISchDataHarnessSpliceData;

    public HarnessSynchronizationHarnessSpliceData(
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
        // Unlike the shield and twist actions, this takes the description from the layout object.
        Message = GetObjectDescription(LayoutObject!) + " is up to date";
    }

    public override void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds)
    {
        if (SkipRecreateIds)
        {
            return;
        }
        // The wire list is mapped before the update. A null result is replaced by the empty list
        // inside the delegate.
        var connectedWiresRecreatedIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataSpliceData!.ConnectedWiresUniqueIds);
        InvokeDataModelObjectUpdate(
            LayoutDataSpliceData!.GetOwner(),
            () =>
            {
                LayoutDataSpliceData.ConnectedWiresUniqueIds = connectedWiresRecreatedIds ?? ListUtils.EmptyStringList;
                // The single inline wire id is replaced only when the map has an entry for it.
                // With no entry, the wiring-side value stays.
                if (wiringToLayoutIds.TryGetValue(LayoutDataSpliceData.ConnectedInlineWireUniqueId, out var newId))
                {
                    LayoutDataSpliceData.ConnectedInlineWireUniqueId = newId;
                }
            });
    }

    protected void CopyDataFromWiringToLayout()
    {
        LayoutDataSpliceData!.Designator = WiringDataSplice!.GetDesignator().GetText();
        LayoutDataSpliceData.ConnectedWiresUniqueIds = new List<string>(WiringDataSplice.ConnectedWiresUniqueIds);
        LayoutDataSpliceData.ConnectedInlineWireUniqueId = WiringDataSplice.ConnectedInlineWireUniqueId;
        // Clearing first leaves the layout with exactly one replica per wiring associated part, so
        // earlier entries are not kept alongside them.
        LayoutDataSpliceData.AssociatedParts.Clear();
        LayoutDataSpliceData.AssociatedParts.AddRange(WiringDataSplice.AssociatedParts.Select(ReplicateAssociatedPart));
        LayoutDataSpliceData.Style = WiringDataSplice.Style;
    }

    protected void RegisterLayoutUniqueId()
    {
        IdSynchronizer.RegisterLayoutUniqueId(LayoutDataSpliceData!.WiringDiagramOriginUniqueId, LayoutDataSpliceData.GetUniqueId());
    }
}
