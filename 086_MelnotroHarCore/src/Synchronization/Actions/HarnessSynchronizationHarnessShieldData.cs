/*
 * Keeps a layout harness shield's data in step with the matching wiring-diagram shield. Execute
 * handles the case where nothing has changed: it sets SkipRecreateIds so RecreateIds does nothing,
 * registers the layout id and reports the shield as up to date. Update subclasses instead call
 * CopyDataFromWiringToLayout and then RegisterLayoutUniqueId. RecreateIds later rewrites the
 * wiring-side wire ids that the copy left in the layout lists into layout ids.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Har.Core.Synchronization.Actions;

internal class HarnessSynchronizationHarnessShieldData : HarnessSynchronizationActionBase
{
    /// <summary>
    /// Both casts give null when the object is of another type, and the members below use the
    /// null-forgiving operator on them.
    /// </summary>
    protected ISchDataHarnessShield? WiringDataShield => WiringObject as ISchDataHarnessShield;
    protected ISchDataHarnessShieldData? LayoutDataShieldData => LayoutObject as ISchDataHarnessShieldData;

    public HarnessSynchronizationHarnessShieldData(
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
        Message = GetObjectDescription(WiringDataShield!) + " is up to date";
    }

    public override void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds)
    {
        if (SkipRecreateIds)
        {
            return;
        }
        // Both lists are mapped before the update starts, so the delegate only assigns values. A
        // null result becomes the shared empty list instead of being stored as null.
        var recreatedWiresIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataShieldData!.ConnectedWiresUniqueIds);
        var recreatedPinWiresIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataShieldData.ConnectedPinWiresUniqueIds);
        InvokeDataModelObjectUpdate(
            LayoutDataShieldData.GetOwner(),
            () =>
            {
                LayoutDataShieldData.ConnectedWiresUniqueIds = recreatedWiresIds ?? ListUtils.EmptyStringList;
                LayoutDataShieldData.ConnectedPinWiresUniqueIds = recreatedPinWiresIds ?? ListUtils.EmptyStringList;
            });
    }

    /// <summary>
    /// The connection lists are built as new List instances, so later edits to the layout lists do
    /// not touch the wiring lists. Their ids stay wiring-side until RecreateIds maps them.
    /// </summary>
    protected void CopyDataFromWiringToLayout()
    {
        LayoutDataShieldData!.Designator = WiringDataShield!.GetDesignator().GetText();
        LayoutDataShieldData.Comment = WiringDataShield.GetComment().GetText();
        LayoutDataShieldData.ConnectedWiresUniqueIds = new List<string>(WiringDataShield.ConnectedWiresUniqueIds);
        LayoutDataShieldData.ConnectedPinWiresUniqueIds = new List<string>(WiringDataShield.ConnectedPinWiresUniqueIds);
        LayoutDataShieldData.Style = WiringDataShield.Style;

        LayoutDataShieldData.SetComponentKind(WiringDataShield.GetComponentKind());

        LayoutDataShieldData.VaultGUID = WiringDataShield.GetVaultGUID();
        LayoutDataShieldData.ItemGUID = WiringDataShield.GetItemGUID();
        LayoutDataShieldData.RevisionGUID = WiringDataShield.GetRevisionGUID();
        LayoutDataShieldData.DesignItemId = WiringDataShield.GetDesignItemId();
        LayoutDataShieldData.SourceLibraryName = WiringDataShield.GetSourceLibraryName();

        CopyDataParametersFromWiringToLayout();
    }

    /// <summary>
    /// Pairs the wiring origin id stored on the layout shield with the layout shield's own unique
    /// id in the shared IdSynchronizer.
    /// </summary>
    protected void RegisterLayoutUniqueId()
    {
        IdSynchronizer.RegisterLayoutUniqueId(LayoutDataShieldData!.WiringDiagramOriginUniqueId, LayoutDataShieldData.GetUniqueId());
    }
}
