/*
 * Applies add, remove and update differences for via shielding smart unions. A union's settings
 * are split across the union itself, its options object and a template via held by those options.
 * Add creates a union through the board's union manager and writes its properties; on failure it
 * removes the union again. It then passes the child differences to the registered via, polygon and
 * region appliers, with the union as parentObject, and finally records the handle. Remove and
 * update find unions only in viaShieldingDict, so they work only on unions added earlier by the
 * same instance.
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
///     Responsible for applying changes to the object kind <see cref="TeldeZa.Contracts.ObjectKind.ViaShielding" />
/// </summary>
internal class ViaShieldingChangesApplier : BaseWithChildrenChangesApplier
{
    /// <summary>
    /// The only lookup source for remove and update. It is filled by HandleAddObject after the
    /// union's properties and children have been processed.
    /// </summary>
    private Dictionary<string, IPCB_ViaShieldingSU> viaShieldingDict = new();

    public ViaShieldingChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "ViaShielding";
    }

    /// <summary>
    /// The base registrations are kept, and then via, polygon and region appliers are added.
    /// ProcessChildren routes child differences to these; the via applier uses the union parent to
    /// set union index and membership.
    /// </summary>
    protected override void RegisterChildrenAppliers()
    {
        base.RegisterChildrenAppliers();
        ChildrenAppliers.Add(new ViaChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new PolygonChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new RegionChangesApplier(Client, Logger));
    }

    /// <summary>
    /// Returns null for any handle not added by this instance, including unions already on the
    /// board from other sources.
    /// </summary>
    private IPCB_ViaShieldingSU FindViaShieldingByHandle(string handle)
    {
        if (viaShieldingDict.TryGetValue(handle, out var viaShielding))
            return viaShielding;

        return null;
    }

    /// <summary>
    /// There is no empty-handle check here, unlike the via applier. The union is created before its
    /// properties are validated.
    /// </summary>
    protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
        var viaShielding = EdpHelper.GetUnionManager(DestinationBoard)
            .CreateSmartUnion(TSmartUnionObjectType.eViaShielding) as IPCB_ViaShieldingSU;
        // If no property applies, the newly created union is removed through the union manager. No
        // child is processed and no handle is recorded.
        if (propertyValues.Any() && !SetViaShieldingProperties(changes, viaShielding, propertyValues))
        {
            EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(viaShielding);
            LogWithCallback(changes, false, ErrorCodes.UnknownError.ToString(),
                $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }

        // Children are processed only after the union's own properties succeed, with the union
        // passed as parentObject. The handle is stored after the children.
        ProcessChildren(GetChildrenChanges(changes), viaShielding);

        PcbHandles.SetHandle(viaShielding, changes.GetHandle());
        viaShieldingDict[changes.GetHandle()] = viaShielding;

        HasModifications = true;

        LogWithCallback(changes, true, ErrorCodes.Success.ToString(),
            $"\"{changes.GetDisplayText()}\" added");
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // The lookup uses only viaShieldingDict; the parentObject argument is not consulted.
        var viaShielding = FindViaShieldingByHandle(changes.GetHandle());
        if (viaShielding == null)
        {
            LogWithCallback(changes, false, ErrorCodes.TargetNotFound.ToString(),
                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // The whole smart union is removed through the union manager; this applier removes no
        // child objects one by one.
        EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(viaShielding);
        HasModifications = true;
        LogWithCallback(changes, true, ErrorCodes.Success.ToString(),
            $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // Update never creates a union; an unknown handle is reported as TargetNotFound.
        var viaShielding = FindViaShieldingByHandle(changes.GetHandle());
        if (viaShielding == null)
        {
            LogWithCallback(changes, false, ErrorCodes.TargetNotFound.ToString(),
                $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Only the differing properties are converted to values, so unchanged settings are not
        // written again.
        var propertyValues =
            DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
        if (propertyValues.Any() && !SetViaShieldingProperties(changes, viaShielding, propertyValues))
        {
            LogWithCallback(changes, false, ErrorCodes.UnknownError.ToString(),
                $"Cannot update \"{changes.GetDisplayText()}\"");
            return;
        }

        // Child differences run after the union's own properties, in the same order as add, and
        // only when those properties succeeded or there were none.
        ProcessChildren(GetChildrenChanges(changes), viaShielding);

        HasModifications = true;
        LogWithCallback(changes, true, ErrorCodes.Success.ToString(),
            $"\"{changes.GetDisplayText()}\" updated");
    }

    /// <summary>
    /// Same cache read-modify-write as in the via applier. Here it targets the template via that
    /// the union's options hold.
    /// </summary>
    private void SetSolderMaskBottomExpansion(IPCB_Via via, int value)
    {
        var innerPadCache = via.GetState_Cache();
        innerPadCache.SolderMaskBottomExpansion = value;
        via.SetState_Cache(innerPadCache);
        (via as IPCB_StackObject).InvalidateCache();
    }

    /// <summary>
    /// Same rule as in the via applier: layer ID 0 goes through the single size setter with the pad
    /// mode restored afterwards, and any other layer sets only its own stack size.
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
    /// Routes each name to one of three targets: the union, its options object, or the template via
    /// from those options. Returns true if at least one write counted. Unlike SetViaProperties, it
    /// makes no SetBaseProperties call, so only the names listed in this switch can apply.
    /// </summary>
    private bool SetViaShieldingProperties(ICMP_ObjectDifference changes, IPCB_ViaShieldingSU viaShielding,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
            return false;

        viaShielding.BeginModify();
        try
        {
            var successChanges = 0;

            // The options and template via are fetched once before the loop, and every option and
            // template setter below writes into these same instances.
            var options = viaShielding.GetState_Options();
            var templateVia = options?.GetState_TemplateVia();

            // PadStack is moved to the front so the template via's pad mode is set before
            // Shape.Size values, which SetShapeSize then preserves.
            var orderedPropertyValues = CommonHelper.PutPropertiesAtStart(propertyValues, new[] { "PadStack" });
            foreach (var propValue in orderedPropertyValues)
            {
                switch (propValue.GetName())
                {
                    // IPCB_ViaShieldingSU
                    case "Layer":
                        if (ChangeLayer(changes, viaShielding, propValue))
                            successChanges++;
                        break;
                    // UniqueId is written but never counted. A diff holding only UniqueId
                    // therefore returns false, which makes add remove the union and report
                    // UnknownError.
                    case "UniqueId":
                        ChangeUniqueId(changes, viaShielding, propValue);
                        break;

                    // IPCB_ViaShieldingOptions
                    case "GridStep":
                        if (SetCoordValue(changes, propValue, value => options.SetState_Step(value)))
                            successChanges++;
                        break;
                    case "Distance":
                        if (SetCoordValue(changes, propValue, value => options.SetState_Distance(value)))
                            successChanges++;
                        break;
                    case "RowSpacing":
                        if (SetCoordValue(changes, propValue, value => options.SetState_RowStep(value)))
                            successChanges++;
                        break;
                    case "MinBoundary":
                        if (SetCoordValue(changes, propValue, value => options.SetState_Pullback(value)))
                            successChanges++;
                        break;
                    case "RowCount":
                        if (SetIntValue(changes, propValue, value => options.SetState_RowCount(value)))
                            successChanges++;
                        break;
                    case "StaggerAlternateRows":
                        if (SetBoolValue(changes, propValue, value => options.SetState_Stagger(value)))
                            successChanges++;
                        break;
                    case "IsCopperShielded":
                        if (SetBoolValue(changes, propValue, value => options.SetState_AddCopper(value)))
                            successChanges++;
                        break;
                    case "WithClearanceCutout":
                        if (SetBoolValue(changes, propValue, value => options.SetState_AddPolyCutout(value)))
                            successChanges++;
                        break;
                    case "DefaultViaPadClearance":
                        if (SetCoordValue(changes, propValue, value => options.SetState_ViaPadClearance(value)))
                            successChanges++;
                        break;
                    // The names do not map one-to-one: AppliableNet sets the options' Net, while
                    // Net sets the options' ViaNet.
                    case "AppliableNet":
                        if (ChangeNet(changes, propValue, value => options.SetState_Net(value)))
                            successChanges++;
                        break;
                    case "Net":
                        if (ChangeNet(changes, propValue, value => options.SetState_ViaNet(value)))
                            successChanges++;
                        break;

                    // IPCB_Via (TemplateVia)
                    case "PadStack":
                        if (SetEnumValue<TPadMode>(changes, propValue, value => templateVia.SetState_Mode(value)))
                            successChanges++;
                        break;
                    case "Shape.Size":
                        if (SetLayerCoordValue(changes, propValue,
                                (layer, value) => SetShapeSize(templateVia, layer, value)))
                            successChanges++;
                        break;
                    case "ThermalRelief":
                        if (SetLayerThermalReliefValue(changes, propValue,
                                (layer, value) => SetThermalRelief(templateVia, layer, value)))
                            successChanges++;
                        break;
                    case "StartLayer":
                        if (ChangeLayer(changes, propValue, layer => templateVia.SetState_LowLayer(layer)))
                            successChanges++;
                        break;
                    case "EndLayer":
                        if (ChangeLayer(changes, propValue, layer => templateVia.SetState_HighLayer(layer)))
                            successChanges++;
                        break;
                    case "Hole.Size":
                        if (SetCoordValue(changes, propValue, value => templateVia.SetState_HoleSize(value)))
                            successChanges++;
                        break;
                    case "Hole.PositiveTolerance":
                        if (SetToleranceValue(changes, propValue,
                                value => templateVia.SetState_HolePositiveTolerance(value)))
                            successChanges++;
                        break;
                    case "Hole.NegativeTolerance":
                        if (SetToleranceValue(changes, propValue,
                                value => templateVia.SetState_HoleNegativeTolerance(value)))
                            successChanges++;
                        break;
                    // The solder mask expansion mode is set through the template via's
                    // IPCB_Primitive2 view, and the tenting flags below through its IPCB_Primitive
                    // view.
                    case "Expansion.SolderMask.Mode":
                        if (SetEnumValue<TMaskExpansionMode>(changes, propValue,
                                value =>
                                    (templateVia as IPCB_Primitive2).SetState_SolderMaskExpansionMode(value)))
                            successChanges++;
                        break;
                    case "UseSeparateExpansions":
                        if (SetBoolValue(changes, propValue, value => SetUseSeparateExpansions(templateVia, value)))
                            successChanges++;
                        break;
                    case "Expansion.SolderMask":
                        if (SetCoordValue(changes, propValue, value => SetSolderMaskExpansion(templateVia, value)))
                            successChanges++;
                        break;
                    case "ExpansionSolderMask.Bottom":
                        if (SetCoordValue(changes, propValue, value => SetSolderMaskBottomExpansion(templateVia, value)))
                            successChanges++;
                        break;
                    case "Expansion.SolderMaskFromHoleEdge":
                        if (SetBoolValue(changes, propValue,
                                value => templateVia.SetState_SolderMaskExpansionFromHoleEdge(value)))
                            successChanges++;
                        break;
                    case "Tented.Top":
                        if (SetBoolValue(changes, propValue,
                                value => (templateVia as IPCB_Primitive).SetState_IsTenting_Top(value)))
                            successChanges++;
                        break;
                    case "Tented.Bottom":
                        if (SetBoolValue(changes, propValue,
                                value => (templateVia as IPCB_Primitive).SetState_IsTenting_Bottom(value)))
                            successChanges++;
                        break;

                    // An unknown property name is logged as NotImplemented and the loop continues,
                    // so it alone does not make the result false.
                    default:
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            return successChanges > 0;
        }
        finally
        {
            // Invalidate runs before EndModify in the finally block, so the union is invalidated
            // even when nothing applied or a setter threw.
            viaShielding.Invalidate();
            viaShielding.EndModify();
        }
    }
}
