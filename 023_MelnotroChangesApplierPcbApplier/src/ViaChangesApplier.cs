/*
 * Applies add, remove and update differences for via objects to the destination board. Each
 * handler finds the via by its handle, first through FindInParent and then in viasDict, which
 * holds the vias this instance has added. Add creates a via primitive when none is found, writes
 * the diff's values through SetViaProperties, stamps the handle and places the via on the board
 * and under its parent. Update writes only the changed properties and then adds the via to a
 * smart-union parent. Each handler logs success or failure through LogWithCallback and sets
 * HasModifications only on success.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ChangesApplier.Pcb.Appliers;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Melnotro.Implementation.Pcb.PcbObjectModel;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_Pcb_VtblInterfaces;
using Basic;
using RT_DxpInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

/// <summary>
///     Responsible for applying changes to the object kind <see cref="TeldeZa.Contracts.ObjectKind.Via" />
/// </summary>
internal class ViaChangesApplier : BaseChangesApplier
{
    /// <summary>
    /// Maps handles to the vias stored by HandleAddObject in this applier instance. Remove and
    /// update look a via up without a parent object, so this map is their fallback when
    /// FindInParent finds nothing. A repeated add with the same handle overwrites the earlier
    /// entry.
    /// </summary>
    private Dictionary<string, IPCB_Via> viasDict = new();

    public ViaChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
    {
    }

    /// <summary>
    /// Matches only the exact, case-sensitive kind string "Via".
    /// </summary>
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "Via";
    }

    /// <summary>
    /// The parent-scoped search wins over the cached map, and the result is null when neither
    /// source knows the handle. parentObject may be null, which is how remove and update call it.
    /// </summary>
    private IPCB_Via FindViaByHandle(string handle, object parentObject = null)
    {
        if (FindInParent<IPCB_Via>(handle, parentObject) is IPCB_Via via)
            return via;

        if (viasDict.TryGetValue(handle, out var viaByHandle))
            return viaByHandle;

        return null;
    }


    protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // A null or empty handle is rejected before anything is created, because the handle is the
        // key used by both PcbHandles and viasDict.
        if (string.IsNullOrEmpty(changes.GetHandle()))
        {
            LogWithCallback(changes, false, "InvalidArgument",
                $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
            return;
        }

        // Materialized with ToList because the sequence is enumerated several times: by Any here,
        // and by Any, SetBaseProperties and the ordering loop inside SetViaProperties.
        var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

        // A via that already has this handle is reused rather than duplicated. Otherwise a new via
        // primitive is created and bound to the destination board before any property is written.
        var via = FindViaByHandle(changes.GetHandle(), parentObject);
        if (via == null)
        {
            via = EdpHelper.CreatePrimitive(Client, TObjectId.eViaObject) as IPCB_Via;
            via.SetState_Board(DestinationBoard);
        }

        // With no property values the via is still added with its defaults. With values, a false
        // result from SetViaProperties, meaning nothing was applied, stops the add before the
        // handle is stored or the via is placed on the board.
        if (propertyValues.Any() && !SetViaProperties(changes, via, propertyValues))
        {
            LogWithCallback(changes, false, ErrorCodes.UnknownError.ToString(),
                $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }

        // A smart-union parent, such as a via shielding, passes its union index to the via so the
        // via is marked as part of that union.
        if (parentObject is IPCB_SmartUnionObject parentUnion)
            via.SetState_UnionIndex(parentUnion.GetState_UnionIndex());

        // The handle is stored on the object and in viasDict before the board insert, so later
        // differences in the same run can resolve this via.
        PcbHandles.SetHandle(via, changes.GetHandle());
        viasDict[changes.GetHandle()] = via;

        EdpHelper.AddPCBObjectIfNotAdded(DestinationBoard, via);
        CommonHelper.AddChildIfNeeded(parentObject, via);
        HasModifications = true;

        LogWithCallback(changes, true, ErrorCodes.Success.ToString(),
            $"\"{changes.GetDisplayText()}\" added");
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // The lookup passes no parent, so resolution depends on FindInParent with a null parent
        // and on viasDict.
        var via = FindViaByHandle(changes.GetHandle());
        if (via == null)
        {
            LogWithCallback(changes, false, ErrorCodes.TargetNotFound.ToString(),
                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // While the via is removed from a smart union, the union's auto-deregister state is
        // switched off. It is set back to true afterwards, whatever it was before.
        if (parentObject is IPCB_SmartUnionObject un)
        {
            un.SetState_AutoDeregisterable(false);
            DestinationBoard.RemovePCBObject(via);
            un.SetState_AutoDeregisterable(true);
        }
        else
        {
            DestinationBoard.RemovePCBObject(via);
        }

        HasModifications = true;
        LogWithCallback(changes, true, ErrorCodes.Success.ToString(),
            $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // Update never creates a via; an unknown handle is reported as TargetNotFound.
        var via = FindViaByHandle(changes.GetHandle());
        if (via == null)
        {
            LogWithCallback(changes, false, ErrorCodes.TargetNotFound.ToString(),
                $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Only the differing properties are converted to values, so properties that did not change
        // are not written again.
        var propertyValues =
            DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
        if (propertyValues.Any() && !SetViaProperties(changes, via, propertyValues))
        {
            LogWithCallback(changes, false, ErrorCodes.UnknownError.ToString(),
                $"Cannot update \"{changes.GetDisplayText()}\"");
            return;
        }

        // Unlike add, which only copies the union index, update adds the via to the parent union
        // directly, using both the parent's index and its union type.
        if (parentObject is IPCB_SmartUnionObject parentUnion)
            EdpHelper.GetUnionManager(DestinationBoard).DirectAddPrimitiveToUnion2(parentUnion.GetState_UnionIndex(),
                via, parentUnion.GetState_UnionType());

        HasModifications = true;
        LogWithCallback(changes, true, ErrorCodes.Success.ToString(),
            $"\"{changes.GetDisplayText()}\" updated");
    }

    /// <summary>
    /// For the layer whose ID is 0, the single size setter is used. The pad mode is read first and
    /// written back in a finally block, so the mode set by an earlier PadStack property survives
    /// the size change. Any other layer sets only that layer's stack size.
    /// </summary>
    private void SetShapeSize(IPCB_Via via, TV7_Layer layerV7, int size)
    {
        if (layerV7.ID == 0) // Top
        {
            var prevPadMode = via.GetState_Mode();
            try
            {
                via.SetState_Size(size);
            }
            finally
            {
                via.SetState_Mode(prevPadMode);
            }
        }
        else
        {
            via.SetState_StackSizeOnLayer(layerV7, size);
        }
    }

    /// <summary>
    /// The bottom solder mask expansion is changed on the via's cache record: read the cache,
    /// change that one field, write the record back, then invalidate the cache through the
    /// stack-object view.
    /// </summary>
    private void SetSolderMaskBottomExpansion(IPCB_Via via, int value)
    {
        var innerPadCache = via.GetState_Cache();
        innerPadCache.SolderMaskBottomExpansion = value;
        via.SetState_Cache(innerPadCache);
        (via as IPCB_StackObject).InvalidateCache();
    }

    /// <summary>
    /// The metadata string carries the serialized via structure. Null clears the via's structure.
    /// Otherwise a replica is filled by Deserialize and assigned, and if no replica is returned,
    /// null is assigned. The result is always true, so this property always counts as applied.
    /// </summary>
    private bool SetViaStructureValue(ICMP_PropertyValue propValue, IPCB_Via via)
    {
        var viaStructString = propValue.GetMetadata();
        var viaStructSupport = via as IPCB_ViaStructureSupport;

        if (viaStructString == null)
        {
            viaStructSupport.SetState_ViaStructure(null);
            return true;
        }

        var viaStructure = viaStructSupport.GetViaStructureReplica();
        viaStructure?.Deserialize(viaStructString);

        viaStructSupport.SetState_ViaStructure(viaStructure);
        return true;
    }

    /// <summary>
    /// Returns true when at least one write counted as applied. All writes run between BeginModify
    /// and EndModify, and EndModify sits in finally so it runs even if a setter throws. Example:
    /// values {Location, Net} count 1 for Location, if SetLocation succeeds, and Net adds nothing.
    /// The result is true if that succeeded or if the base properties applied.
    /// </summary>
    private bool SetViaProperties(ICMP_ObjectDifference changes, IPCB_Via via,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Empty input returns false without BeginModify. Both handlers check Any first, so this
        // only guards other callers.
        if (!propertyValues.Any())
            return false;

        via.BeginModify();
        try
        {
            // The base properties add at most 1 to the count, however many of them were applied.
            var successChanges = 0;
            successChanges += SetBaseProperties(changes, via, propertyValues) ? 1 : 0;

            // PadStack is moved to the front so the pad mode is set before any Shape.Size value is
            // written; SetShapeSize then preserves that mode.
            var orderedPropertyValues = CommonHelper.PutPropertiesAtStart(propertyValues, new[] { "PadStack" });

            foreach (var propValue in orderedPropertyValues)
            {
                switch (propValue.GetName())
                {
                    case "Location":
                        if (SetLocation(changes, propValue, (x, y) => via.MoveToXY(x, y)))
                            successChanges++;
                        break;
                    case "PadStack":
                        if (SetEnumValue<TPadMode>(changes, propValue, value => via.SetState_Mode(value)))
                            successChanges++;
                        break;
                    case "ViaDrillType":
                        if (SetEnumValue<TDrillLayerPairType>(changes, propValue,
                                value => via.SetState_DrillLayerPairType(value)))
                            successChanges++;
                        break;
                    case "Shape.Size":
                        if (SetLayerCoordValue(changes, propValue, (layer, value) => SetShapeSize(via, layer, value)))
                            successChanges++;
                        break;
                    case "ThermalRelief":
                        if (SetLayerThermalReliefValue(changes, propValue,
                                (layer, value) => SetThermalRelief(via, layer, value)))
                            successChanges++;
                        break;
                    case "StartLayer":
                        if (ChangeLayer(changes, propValue, layer => via.SetState_LowLayer(layer)))
                            successChanges++;
                        break;
                    case "EndLayer":
                        if (ChangeLayer(changes, propValue, layer => via.SetState_HighLayer(layer)))
                            successChanges++;
                        break;
                    case "Hole.Size":
                        if (SetCoordValue(changes, propValue, value => via.SetState_HoleSize(value)))
                            successChanges++;
                        break;
                    case "Hole.PositiveTolerance":
                        if (SetToleranceValue(changes, propValue, value => via.SetState_HolePositiveTolerance(value)))
                            successChanges++;
                        break;
                    case "Hole.NegativeTolerance":
                        if (SetToleranceValue(changes, propValue, value => via.SetState_HoleNegativeTolerance(value)))
                            successChanges++;
                        break;
                    case "PropagationDelay":
                        if (SetDoubleValue(changes, propValue, value =>
                                (via as IPCB_PrimDelay).SetState_PropagationDelay(value)))
                            successChanges++;
                        break;
                    case "Expansion.SolderMaskFromHoleEdge":
                        if (SetBoolValue(changes, propValue,
                                value => via.SetState_SolderMaskExpansionFromHoleEdge(value)))
                            successChanges++;
                        break;
                    case "UseSeparateExpansions":
                        if (SetBoolValue(changes, propValue, value => SetUseSeparateExpansions(via, value)))
                            successChanges++;
                        break;
                    case "ExpansionSolderMask.Bottom":
                        if (SetCoordValue(changes, propValue, value => SetSolderMaskBottomExpansion(via, value)))
                            successChanges++;
                        break;
                    case "Tented.Top":
                        if (SetBoolValue(changes, propValue, value => via.SetState_IsTenting_Top(value)))
                            successChanges++;
                        break;
                    case "Tented.Bottom":
                        if (SetBoolValue(changes, propValue, value => via.SetState_IsTenting_Bottom(value)))
                            successChanges++;
                        break;
                    case "TestPoint.FabricationTop":
                        if (SetBoolValue(changes, propValue, value => via.SetState_IsTestPoint_Top(value)))
                            successChanges++;
                        break;
                    case "TestPoint.FabricationBottom":
                        if (SetBoolValue(changes, propValue, value => via.SetState_IsTestPoint_Bottom(value)))
                            successChanges++;
                        break;
                    case "TestPoint.AssemblyTop":
                        if (SetBoolValue(changes, propValue, value => via.SetState_IsAssyTestPoint_Top(value)))
                            successChanges++;
                        break;
                    case "TestPoint.AssemblyBottom":
                        if (SetBoolValue(changes, propValue, value => via.SetState_IsAssyTestPoint_Bottom(value)))
                            successChanges++;
                        break;
                    case "ViaStructure":
                        if (SetViaStructureValue(propValue, via))
                            successChanges++;
                        break;
                    // The names from here to IsKeepOutForVia are skipped silently. This switch
                    // does not write them, count them or log them as NotImplemented.
                    case "UniqueId":
                        break;
                    case "UnionIndex":
                        break;
                    case "IsTearDrop":
                        break;
                    case "IsKeepOut":
                        break;
                    case "Expansion.PasteMask.Mode":
                    case "Net":
                    case "Layer":
                    case "Expansion.SolderMask.Mode":
                    case "Expansion.SolderMask":
                    case "Expansion.PasteMask":
                    case "IsKeepOutForTrack":
                    case "IsKeepOutForTHPad":
                    case "IsKeepOutForCopper":
                    case "IsKeepOutForSMDPad":
                    case "IsKeepOutForVia":
                        break;

                    // An unknown property name is logged as NotImplemented but does not stop the
                    // loop, so the remaining properties are still applied.
                    default:
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            // Example: if only Hole.Size is given, SetCoordValue returns false and the base
            // properties applied nothing, then the count stays 0. The result is false and the
            // calling handler logs UnknownError.
            return successChanges > 0;
        }
        finally
        {
            via.EndModify();
        }
    }
}
