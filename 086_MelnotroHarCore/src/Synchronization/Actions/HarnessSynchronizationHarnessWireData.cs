/*
 * Keeps layout harness wire data in step with its wiring wire. Execute covers the unchanged case,
 * setting SkipRecreateIds, registering ids and reporting the wire as up to date. Updates copy the
 * wiring wire's name, texts, color, two end-vertex connections, four connection lists and library
 * identity, then its parameters. RecreateIds then translates every copied wiring id that appears
 * in wiringToLayoutIds. A compound wire registers one layout wire under several wiring ids.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationHarnessWireData : HarnessSynchronizationActionBase
{
    protected ISchDataHarnessWire? WiringDataWire => WiringObject as ISchDataHarnessWire;
    protected ISchDataHarnessWireData? LayoutDataWireData => LayoutObject as ISchDataHarnessWireData;

    public HarnessSynchronizationHarnessWireData(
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
        Message = GetObjectDescription(LayoutObject!) + " is up to date";
    }

    public override void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds)
    {
        if (SkipRecreateIds)
        {
            return;
        }
        // All four lists are mapped before the update, so the delegate below only assigns them,
        // with null results becoming the empty list.
        var connectedShieldsRecreatedIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataWireData!.ConnectedShieldsUniqueIds);
        var connectedTwistsRecreatedIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataWireData.ConnectedTwistsUniqueIds);
        var connectedCablesRecreatedIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataWireData.ConnectedCablesUniqueIds);
        var connectedInlineSplicesUniqueIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataWireData.ConnectedInlineSplicesUniqueIds);

        InvokeDataModelObjectUpdate(
            LayoutDataWireData.GetOwner(),
            () =>
            {
                // Each end vertex is replaced only when its connected id appears in the map. An id
                // with no entry stays unchanged.
                if (wiringToLayoutIds.TryGetValue(LayoutDataWireData.EndVertex1ConnectedObjectUniqueId, out var newId))
                {
                    LayoutDataWireData.EndVertex1ConnectedObjectUniqueId = newId;
                }

                if (wiringToLayoutIds.TryGetValue(LayoutDataWireData.EndVertex2ConnectedObjectUniqueId, out var newId2))
                {
                    LayoutDataWireData.EndVertex2ConnectedObjectUniqueId = newId2;
                }

                LayoutDataWireData.ConnectedShieldsUniqueIds = connectedShieldsRecreatedIds ?? ListUtils.EmptyStringList;
                LayoutDataWireData.ConnectedTwistsUniqueIds = connectedTwistsRecreatedIds ?? ListUtils.EmptyStringList;
                LayoutDataWireData.ConnectedCablesUniqueIds = connectedCablesRecreatedIds ?? ListUtils.EmptyStringList;
                LayoutDataWireData.ConnectedInlineSplicesUniqueIds = connectedInlineSplicesUniqueIds ?? ListUtils.EmptyStringList;
            });
    }

    protected void CopyDataFromWiringToLayout()
    {
        // Unlike the shield, splice and twist copies, this also writes the origin id. A
        // RegisterLayoutUniqueId call made after the copy therefore registers the current wiring
        // id.
        LayoutDataWireData!.WiringDiagramOriginUniqueId = WiringDataWire!.GetUniqueId();
        LayoutDataWireData.Name = WiringDataWire.GetDesignator().GetText();
        LayoutDataWireData.Comment = WiringDataWire.GetComment().GetText();
        LayoutDataWireData.Description = WiringDataWire.GetDescription().GetText();
        LayoutDataWireData.Color = WiringDataWire.GetColor();

        // These end-vertex ids and the lists below are still wiring-side ids at this point.
        // RecreateIds translates them once the id map is complete.
        LayoutDataWireData.EndVertex1ConnectedObjectUniqueId = WiringDataWire.EndVertex1ConnectedObjectUniqueId;
        LayoutDataWireData.EndVertex2ConnectedObjectUniqueId = WiringDataWire.EndVertex2ConnectedObjectUniqueId;

        LayoutDataWireData.ConnectedShieldsUniqueIds = WiringDataWire.ConnectedShieldsUniqueIds;
        LayoutDataWireData.ConnectedTwistsUniqueIds = WiringDataWire.ConnectedTwistsUniqueIds;
        LayoutDataWireData.ConnectedCablesUniqueIds = WiringDataWire.ConnectedCablesUniqueIds;
        LayoutDataWireData.ConnectedInlineSplicesUniqueIds = WiringDataWire.ConnectedInlineSplicesUniqueIds;

        LayoutDataWireData.VaultGUID = WiringDataWire.GetVaultGUID();
        LayoutDataWireData.ItemGUID = WiringDataWire.GetItemGUID();
        LayoutDataWireData.RevisionGUID = WiringDataWire.GetRevisionGUID();
        LayoutDataWireData.DesignItemId = WiringDataWire.GetDesignItemId();
        LayoutDataWireData.SourceLibraryName = WiringDataWire.GetSourceLibraryName();

        LayoutDataWireData.SetComponentKind(WiringDataWire.GetComponentKind());

        CopyDataParametersFromWiringToLayout();
    }

    protected void RegisterLayoutUniqueId()
    {
        // The compound test reads the wiring wire, while the ids that get split come from the
        // layout wire's stored origin id.
        if (WiringDataWire!.IsCompoundWire)
        {
            var layoutWireId = LayoutDataWireData!.GetUniqueId();
            // For a compound wire the origin id joins several wiring ids with '#', and each piece
            // is registered against the same layout wire. For example, "W1#W2" maps both W1 and W2
            // to the one layout wire id.
            var wiringWiresIdSubstrings = LayoutDataWireData.WiringDiagramOriginUniqueId.Split(new[] { '#' }, StringSplitOptions.None);
            foreach (var wiringWiresIdSubstring in wiringWiresIdSubstrings)
            {
                IdSynchronizer.RegisterLayoutUniqueId(wiringWiresIdSubstring, layoutWireId);
            }
        }
        else
        {
            IdSynchronizer.RegisterLayoutUniqueId(LayoutDataWireData!.WiringDiagramOriginUniqueId, LayoutDataWireData.GetUniqueId());
        }
    }
}
