/*
 * Applies comparison differences of kind "ViaStitching" to via stitching smart unions of the
 * destination board. An add creates a union through the board's union manager and sets its
 * properties. It then passes nested child differences to a registered via applier, with the union
 * as their parent, and records the union under the difference handle in viaStitchingDict. Removes
 * and updates look the union up in that dictionary, so they only reach unions recorded there.
 * Property setting runs inside one BeginModify/EndModify bracket. Depending on the property name,
 * it writes to the union itself, to its options object, or to the template via held by those
 * options.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

using System.Linq;

using TeldeZa.Extensions;
using TeldeZa.Helpers;
using Melnotro.ChangesApplier.Pcb.Helpers;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applies ChangeCollection to over/with get/from Board.
    /// </summary>
    internal partial class ViaStitchingChangesApplier : BaseWithChildrenChangesApplier
    {
        /// <summary>
        /// Maps a difference handle to a via stitching union. Adds write to it, and removes and
        /// updates read from it.
        /// </summary>
        private Dictionary<string, IPCB_ViaStitchingSU> viaStitchingDict = new();

        public ViaStitchingChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger) { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            // An exact, case-sensitive string match decides whether this applier takes a
            // difference.
            return objectKind == "ViaStitching";
        }

        protected override void RegisterChildrenAppliers()
        {
            // The base registrations run first, then a via applier is added. Via differences
            // nested under a stitching difference are handled by it through ProcessChildren.
            base.RegisterChildrenAppliers();

            ChildrenAppliers.Add(new ViaChangesApplier(Client, Logger));
        }

        private IPCB_ViaStitchingSU? FindViaStitchingByHandle(string handle)
        {
            // An unknown handle yields null instead of throwing, and the remove and update
            // handlers log that as TargetNotFound.
            return viaStitchingDict.TryGetValue(handle, out var viaStitching) ? viaStitching : null;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // The values are materialized once, because the sequence is tested with Any here and
            // enumerated again inside SetViaStitchingProperties.
            var propValues = changes.EnumeratePropertyValues().ToList();

            // The union exists on the board before any property is set. If property setting fails
            // below, it is removed again through the same union manager before the failure is
            // logged.
            var viaStitching = DestinationBoard.GetUnionManager().CreateSmartUnion(TSmartUnionObjectType.eViaStitching) as IPCB_ViaStitchingSU;
            // An add with no property values skips property setting and still counts as success.
            // SetViaStitchingProperties returns false when no property counted as applied, for
            // example when every name falls into its default branch.
            if (propValues.Any() && !SetViaStitchingProperties(changes, viaStitching, propValues))
            {
                DestinationBoard.GetUnionManager().RemoveSmartUnion(viaStitching);

                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // Child differences are applied with the new union passed as their parent object,
            // before the handle is set and the union recorded.
            ProcessChildren(GetChildrenChanges(changes), viaStitching);

            viaStitching.SetHandle(changes.GetHandle());
            // Recording the union under the difference handle is what lets later remove and update
            // differences with the same handle find it. An existing entry for that handle is
            // overwritten.
            viaStitchingDict[changes.GetHandle()] = viaStitching;

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var viaStitching = FindViaStitchingByHandle(changes.GetHandle());
            if (viaStitching == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // The union is removed through the union manager, the same route used to create it.
            DestinationBoard.GetUnionManager().RemoveSmartUnion(viaStitching);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var viaStitching = FindViaStitchingByHandle(changes.GetHandle());
            if (viaStitching == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only changed properties are applied. They are converted from differences into plain
            // property values, so adds and updates share one setter routine.
            var propDiffValues = changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();
            // An update without property differences goes straight to child processing and is
            // still reported as success.
            if (propDiffValues.Any() && !SetViaStitchingProperties(changes, viaStitching, propDiffValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            ProcessChildren(GetChildrenChanges(changes), viaStitching);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Reads the via's cached state record, changes the one expansion field and writes the
        /// whole record back, so the other cached fields keep their values. The stack object's
        /// cache is invalidated afterwards.
        /// </summary>
        private void SetSolderMaskBottomExpansion(IPCB_Via via, int value)
        {
            var state_cache = via.GetState_Cache();
            state_cache.SolderMaskBottomExpansion = value;
            via.SetState_Cache(state_cache);

            (via as IPCB_StackObject)!.InvalidateCache();
        }

        private void SetShapeSize(IPCB_Via via, Basic.TV7_Layer layerV7, int size)
        {
            // For layer ID 0 the size is set for the via as a whole, and the pad mode is put back
            // in a finally block even if the setter throws. This keeps a mode such as one set by
            // the PadStack property earlier in the same loop. Any other layer gets a per-layer
            // stack size.
            if (layerV7.ID == 0)
            {
                var savedMode = via.GetState_Mode();

                try
                {
                    via.SetState_Size(size);
                }
                finally
                {
                    via.SetState_Mode(savedMode);
                }
            }
            else
            {
                via.SetState_StackSizeOnLayer(layerV7, size);
            }
        }

        /// <summary>
        /// Returns true only if at least one property was applied. A setter that reports failure
        /// just leaves the counter unchanged, and the loop continues with the next value.
        /// </summary>
        private bool SetViaStitchingProperties(ICMP_ObjectDifference changes, IPCB_ViaStitchingSU viaStitching, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty sequence returns false before BeginModify, so no modify bracket is opened.
            if (!propertyValues.Any())
            {
                return false;
            }

            viaStitching.BeginModify();
            try
            {
                int updateCounter = 0;

                // Offset, grid step, boundary, stagger, clearance and net go to the options
                // object. Pad stack, shape size, thermal relief, layer span, hole, solder mask and
                // tenting go to the template via taken from the options.
                var options = viaStitching.GetState_Options();
                var templateVia = options?.GetState_TemplateVia();

                // There is a problem with initialization of pad's stack that happens when properties like
                // NetName or PasteMaskExpansion are specified before stack/hole data are initialized;
                // so, the stack/pad properties should be handled first;

                foreach (var propValue in CommonHelper.PutPropertiesAtStart(propertyValues, "PadStack"))
                {
                    // A null name becomes an empty string, matches no case and is logged as
                    // NotImplemented.
                    var propName = propValue.GetName() ?? string.Empty;
                    switch (propName)
                    {
                        case "Layer":
                            if (ChangeLayer(changes, viaStitching, propValue))
                                updateCounter++;
                            break;
                        case "UniqueId":
                            // UniqueId is applied but not counted. A change that carries only
                            // UniqueId therefore makes the method return false, and the caller
                            // logs a failure.
                            ChangeUniqueId(changes, viaStitching, propValue);
                            break;
                        case "IsConstraintArea":
                            if (SetBoolValue(changes, propValue, value => viaStitching.SetState_IsConstrainArea(value)))
                                updateCounter++;
                            break;
                        case "Geometry":
                            // The area shape comes from the metadata, not the value, and counts as
                            // applied without any success check.
                            viaStitching.DeserializeAreaShape(propValue.GetMetadata());
                            updateCounter++;
                            break;
                        case "Offset.X":
                            if (SetCoordValue(changes, propValue, value => options!.SetState_OffsetX(value)))
                                updateCounter++;
                            break;
                        case "Offset.Y":
                            if (SetCoordValue(changes, propValue, value => options!.SetState_OffsetY(value)))
                                updateCounter++;
                            break;
                        case "GridStep":
                            if (SetCoordValue(changes, propValue, value => options!.SetState_Step(value)))
                                updateCounter++;
                            break;
                        case "MinBoundary":
                            if (SetCoordValue(changes, propValue, value => options!.SetState_Pullback(value)))
                                updateCounter++;
                            break;
                        case "StaggerAlternateRows":
                            if (SetBoolValue(changes, propValue, value => options!.SetState_Stagger(value)))
                                updateCounter++;
                            break;
                        case "DefaultViaPadClearance":
                            if (SetCoordValue(changes, propValue, value => options!.SetState_ViaPadClearance(value)))
                                updateCounter++;
                            break;
                        case "AppliableNet":
                            if (ChangeNet(changes, propValue, value => options!.SetState_Net(value)))
                                updateCounter++;
                            break;
                        case "PadStack":
                            if (this.SetEnumValue<TPadMode>(changes, propValue, value => templateVia!.SetState_Mode(value)))
                                updateCounter++;
                            break;
                        case "Shape.Size":
                            // Per-layer sizes go through SetShapeSize, which separates the
                            // whole-via case from per-layer stack sizes.
                            if (SetLayerCoordValue(changes, propValue, (layer, value) => SetShapeSize(templateVia!, layer, value)))
                                updateCounter++;
                            break;
                        case "ThermalRelief":
                            if (SetLayerThermalReliefValue(changes, propValue, (layer, value) => SetThermalRelief(templateVia!, layer, value)))
                                updateCounter++;
                            break;
                        case "StartLayer":
                            // StartLayer becomes the template via's low layer, and EndLayer its
                            // high layer.
                            if (ChangeLayer(changes, propValue, layer => templateVia!.SetState_LowLayer(layer)))
                                updateCounter++;
                            break;
                        case "EndLayer":
                            if (ChangeLayer(changes, propValue, layer => templateVia!.SetState_HighLayer(layer)))
                                updateCounter++;
                            break;
                        case "Hole.Size":
                            if (SetCoordValue(changes, propValue, value => templateVia!.SetState_HoleSize(value)))
                                updateCounter++;
                            break;
                        case "Hole.PositiveTolerance":
                            if (SetToleranceValue(changes, propValue, value => templateVia!.SetState_HolePositiveTolerance(value)))
                                updateCounter++;
                            break;
                        case "Hole.NegativeTolerance":
                            if (SetToleranceValue(changes, propValue, value => templateVia!.SetState_HoleNegativeTolerance(value)))
                                updateCounter++;
                            break;

                        case "Expansion.SolderMask.Mode":
                            // The solder mask mode setter lives on IPCB_Primitive2, so the
                            // template via is cast to that interface for this property only.
                            if (this.SetEnumValue<TMaskExpansionMode>(changes, propValue, value => (templateVia as IPCB_Primitive2)!.SetState_SolderMaskExpansionMode(value)))
                                updateCounter++;
                            break;
                        case "UseSeparateExpansions":
                            if (SetBoolValue(changes, propValue, value => SetUseSeparateExpansions(templateVia!, value)))
                                updateCounter++;
                            break;
                        case "Expansion.SolderMask":
                            if (SetCoordValue(changes, propValue, value => SetSolderMaskExpansion(templateVia!, value)))
                                updateCounter++;
                            break;
                        case "ExpansionSolderMask.Bottom":
                            // The bottom expansion is written through
                            // SetSolderMaskBottomExpansion, which edits the cached state record
                            // rather than calling a direct setter.
                            if (SetCoordValue(changes, propValue, value => SetSolderMaskBottomExpansion(templateVia!, value)))
                                updateCounter++;
                            break;
                        case "Expansion.SolderMaskFromHoleEdge":
                            if (SetBoolValue(changes, propValue, value => templateVia!.SetState_SolderMaskExpansionFromHoleEdge(value)))
                                updateCounter++;
                            break;
                        case "Tented.Top":
                            if (SetBoolValue(changes, propValue, value => templateVia!.SetState_IsTenting_Top(value)))
                                updateCounter++;
                            break;
                        case "Tented.Bottom":
                            if (SetBoolValue(changes, propValue, value => templateVia!.SetState_IsTenting_Bottom(value)))
                                updateCounter++;
                            break;

                        default:
                            // Unknown names are logged but leave the counter unchanged, so on
                            // their own they can't make the method succeed.
                            LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // For example, PadStack, Hole.Size and one unknown name give a counter of 2 when
                // both setters succeed, so the method returns true.
                return updateCounter > 0;
            }
            finally
            {
                // Invalidate and EndModify run in this order on every exit, including the return
                // inside the loop's try and any exception from a setter.
                viaStitching.Invalidate();
                viaStitching.EndModify();
            }
        }
    }
}
