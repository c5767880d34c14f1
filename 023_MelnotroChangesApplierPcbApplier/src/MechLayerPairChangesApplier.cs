/*
 * Applies differences of kind "MechanicalLayerPair" to the board's collection of mechanical layer
 * pairs, which are addressed by index. Updates and removals locate a pair by the handle of its
 * layer pair. Additions instead identify a pair by the two layer IDs taken from the "Layer1" and
 * "Layer2" metadata, and reuse an existing pair with the same IDs. Once the pair index is known,
 * SetMechLayerPairProperties applies "Kind" at that index. Results go through LogWithCallback and
 * set HasModifications.
 */
using RT_ClientServerInterface;
using RT_Comparison.Helpers;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using Basic;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class MechLayerPairChangesApplier : BaseChangesApplier
    {
        public MechLayerPairChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return (objectKind == "MechanicalLayerPair");
        }

        /// <summary>
        /// Reads each layer ID from the property's metadata, not its value, and both IDs must parse
        /// as unsigned integers. A missing property passes null to TryParse, which fails. The out
        /// layers are preset to ID 0 so they are assigned even when the method returns false.
        /// </summary>
        private bool GetLayerPair(IEnumerable<ICMP_PropertyValue> propertyValues, out TV7_Layer layer1, out TV7_Layer layer2)
        {
            layer1 = new TV7_Layer { ID = 0 };
            layer2 = new TV7_Layer { ID = 0 };
            var layer1Property = DiffHelper.FindPropertyByName(propertyValues, "Layer1");
            var layer2Property = DiffHelper.FindPropertyByName(propertyValues, "Layer2");
            if (!uint.TryParse(layer1Property?.GetMetadata(), out uint layerId1) ||
                !uint.TryParse(layer2Property?.GetMetadata(), out uint layerId2))
                return false;
            layer1.ID = layerId1;
            layer2.ID = layerId2;
            return true;
        }

        /// <summary>
        /// Walks the pairs by index and returns the position of the first pair whose layer pair
        /// carries the handle, or -1 when none does.
        /// </summary>
        private int FindMechLayerIndexByHandle(string handle)
        {
            var mechanicalPairs = DestinationBoard!.GetState_MechanicalPairs();
            int mechLayerCount = mechanicalPairs.Count();
            for (int i = 0; i < mechLayerCount; i++)
            {
                if (PcbHandles.GetHandle(mechanicalPairs.GetState_LayerPair(i)) == handle)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Matching is order-sensitive: a stored pair (3, 5) is not found by a query for (5, 3).
        /// </summary>
        private int FindMechLayerIndexByIds(uint layerId1, uint layerId2)
        {
            var mechanicalPairs = DestinationBoard!.GetState_MechanicalPairs();
            var count = mechanicalPairs.Count();
            for (int i = 0; i < count; i++)
            {
                var pair = mechanicalPairs.GetState_LayerPair(i);
                if (pair.Layer1.ID == layerId1 && pair.Layer2.ID == layerId2)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            TV7_Layer layer1;
            TV7_Layer layer2;
            if (!GetLayerPair(propertyValues, out layer1, out layer2))
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot add \"{changes.GetDisplayText()}\" because property \"Layer1/Layer2\" not found or invalid");
                return;
            }

            // Reusing a pair with the same two IDs keeps a repeated add from creating a duplicate;
            // otherwise AddPair supplies the index of the new pair.
            int pairIndex = FindMechLayerIndexByIds(layer1.ID, layer2.ID);
            if (pairIndex < 0)
            {
                pairIndex = DestinationBoard!.GetState_MechanicalPairs().AddPair(layer1, layer2);
            }

            // The returned flag is not checked here, so an add whose only properties are "Layer1"
            // and "Layer2" applies no property and is still logged as success.
            SetMechLayerPairProperties(changes, pairIndex, propertyValues);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var index = FindMechLayerIndexByHandle(changes.GetHandle());
            if (index < 0)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // The pair is read at the found index and then removed by its two layers, because
            // RemovePair takes layers rather than an index.
            var mechPair = DestinationBoard!.GetState_MechanicalPairs().GetState_LayerPair(index);
            DestinationBoard!.GetState_MechanicalPairs().RemovePair(mechPair.Layer1, mechPair.Layer2);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var index = FindMechLayerIndexByHandle(changes.GetHandle());
            if (index < 0)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only properties that differ are applied, and, as with add, the result of
            // SetMechLayerPairProperties has no effect on the success log.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
            SetMechLayerPairProperties(changes, index, propertyValues);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Returns true only when "Kind" was applied, because it is the only property that
        /// increments the count.
        /// </summary>
        private bool SetMechLayerPairProperties(ICMP_ObjectDifference changes, int mechLayerPairIndex, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            // The Kind lambda captures this collection together with the index, so the kind is
            // written to the pair at mechLayerPairIndex.
            var mechPairs = DestinationBoard!.GetState_MechanicalPairs();

            int modifications = 0;
            foreach (var propertyValue in propertyValues)
            {
                string name = propertyValue.GetName();
                switch (name)
                {
                    case "Kind":
                        if (SetEnumValue<TMechanicalLayerPairKind>(changes, propertyValue, value => mechPairs.SetState_LayerPairKind(mechLayerPairIndex, value)))
                        {
                            modifications++;
                        }
                        break;
                    // Layer1 and Layer2 define the pair's identity and are read by GetLayerPair,
                    // so they are skipped here without a NotImplemented log.
                    case "Layer1":
                        break;
                    case "Layer2":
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
