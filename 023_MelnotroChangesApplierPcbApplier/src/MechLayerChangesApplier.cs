/*
 * Applies add, remove and update differences of kind "MechanicalLayer" to the destination board,
 * locating layers by the handle stored on each layer object. An add reuses a layer that already
 * carries the handle, otherwise it creates one from the "LayerId" property; in both cases it
 * enables the layer before applying properties. A remove only disables the layer. Add and update
 * both send their property lists through SetMechLayerProperties, report each outcome through
 * LogWithCallback, and set HasModifications only on success.
 */
using RT_ClientServerInterface;
using RT_Comparison.Helpers;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using Basic;
using TeldeZa.Helpers;
using ClientServer;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class MechLayerChangesApplier : BaseChangesApplier
    {
        public MechLayerChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        /// <summary>
        /// The string comparison is ordinal and case-sensitive, so only the exact string
        /// "MechanicalLayer" selects this applier.
        /// </summary>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return (objectKind == "MechanicalLayer");
        }

        /// <summary>
        /// Scans the layer objects returned by EdpHelper for the first one whose handle equals the
        /// given one, and returns null when none matches; the search is linear in the number of
        /// layers.
        /// </summary>
        private IPCB_MechanicalLayer? FindMechLayerByHandle(string handle)
        {
            return EdpHelper.GetLayerObjects(DestinationBoard!, false, true, false, false).Cast<IPCB_MechanicalLayer>().Where(l => PcbHandles.GetHandle(l) == handle).FirstOrDefault();
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            if (string.IsNullOrEmpty (changes.GetHandle ()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText ()}\" because object handle is empty");
                return;
            }

            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // A layer that already holds this handle is reused, so repeating the same add enables
            // and updates that layer instead of creating a second one.
            var mechLayer = FindMechLayerByHandle(changes.GetHandle());
            uint layerId;
            if (mechLayer == null)
            {
                // A new layer needs "LayerId" present and parseable as an unsigned integer: "57"
                // gives 57, while "-1" or "abc" stop the add with TargetNotFound.
                var layerIdProperty = DiffHelper.FindPropertyByName(propertyValues, "LayerId");
                if (layerIdProperty == null || !uint.TryParse(layerIdProperty.GetValue(), out layerId))
                {
                    LogWithCallback(changes, false, "TargetNotFound", $"Cannot add \"{changes.GetDisplayText()}\" because property \"LayerId\" not found or invalid");
                    return;
                }

                var layerStack = DestinationBoard!.GetState_MasterStack() as IPCB_MasterLayerStack2;
                // The layer is created through the master stack with the requested ID and tagged
                // with the difference's handle, which lets later remove and update calls find it
                // through FindMechLayerByHandle.
                var layer = layerStack!.CreateLayerWithId(new TV7_Layer
                                { ID = layerId }, changes.GetHandle()) as IPCB_MechanicalLayer;
                mechLayer = layer;
            }

            // The as cast yields null when creation returns something other than a mechanical
            // layer, and this check catches that case.
            if (mechLayer == null)
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // The layer is enabled before properties are applied, so it stays enabled even if
            // property application then fails.
            mechLayer!.SetState_MechLayerEnabled(true);

            // With no properties the add succeeds right after enabling. With properties,
            // SetMechLayerProperties must count at least one change, so a list holding only
            // "LayerId" is logged as UnknownError.
            if (propertyValues.Any() && (!SetMechLayerProperties(changes, mechLayer, propertyValues)))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText ()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var mechLayer = FindMechLayerByHandle(changes.GetHandle());
            if (mechLayer == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Removal keeps the layer object and only disables it, so a later add with the same
            // handle finds it and re-enables it.
            mechLayer.SetState_MechLayerEnabled(false);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var mechLayer = FindMechLayerByHandle(changes.GetHandle());
            if (mechLayer == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only the property differences are converted to values, so an update applies just the
            // properties that changed.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
            if (propertyValues.Any() && (!SetMechLayerProperties(changes, mechLayer, propertyValues)))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Returns true when at least one property changed. For example, "Name" plus a "Kind"
        /// accepted by SetEnumValue gives a count of 2, while "LayerId" alone gives 0 and false.
        /// Unknown names are logged as NotImplemented but leave the count unchanged.
        /// </summary>
        private bool SetMechLayerProperties(ICMP_ObjectDifference changes, IPCB_MechanicalLayer mechLayer, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            int modifications = 0;
            foreach (var propertyValue in propertyValues)
            {
                string name = propertyValue.GetName();
                switch (name)
                {
                    case "Name":
                        mechLayer.SetState_LayerName(propertyValue.GetValue());
                        modifications++;
                        break;
                    case "Kind":
                        if (SetEnumValue<TMechanicalLayerKind>(changes, propertyValue, value => mechLayer.SetState_Kind(value)))
                        {
                            modifications++;
                        }
                        break;
                    // "LayerId" is used only when the layer is created and is skipped here, so an
                    // update that changes the ID has no effect on the layer.
                    case "LayerId":
                        break;
                    default:
                        LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            return modifications > 0;
        }
    }
}
