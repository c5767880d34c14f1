/*
 * Hands out board layer ids for stackup layers by layer type. Each LayerMappingGroup in the table
 * lists the type ids it accepts, a maximum count, a factory that turns a running number and a
 * total into a V7_Layer, and a flag. A caller calls Reset, then CountLayer once per stackup layer
 * so each group knows its total, then GetCurrentLayer in stack order, which numbers layers through
 * each group's CurrentNumber. Count and CurrentNumber live on the shared group objects, so
 * counting has to finish before numbering starts.
 */
using System;
using Melnotro.LayerStackManager.LayerSchema;
using PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    internal class LayerGroupsCounter
    {
        private static V7_Layer GetDielectricLayer(int number)
        {
            return new V7_Layer
            {
                Flags = 0x0201,
                N = (ushort)number
            };
        }

        /// <summary>
        /// Groups are searched in this order and the first group listing a type wins. In the signal
        /// group only the last of two or more layers becomes BottomLayer: with four, numbers 1 to 3
        /// give SignalLayer(1) to SignalLayer(3) and 4 gives BottomLayer, while a single layer
        /// stays SignalLayer(1).
        /// </summary>
        private LayerMappingGroup[] layerGroups = 
        {
            new LayerMappingGroup(new[]{BaseLayerSchemaTypes.OverlayLayerTypeId}, 2, (currentNumber, count) =>
            {
                return currentNumber == 1
                    ? V7_Layer.TopOverlay()
                    : V7_Layer.BottomOverlay();
            }, true),
            new LayerMappingGroup(new[]{BaseLayerSchemaTypes.PasteMaskTypeId}, 2, (currentNumber, count) =>
            {
                return currentNumber == 1
                    ? V7_Layer.TopPaste()
                    : V7_Layer.BottomPaste();
            }, true),
            new LayerMappingGroup(new[]{BaseLayerSchemaTypes.SolderMaskLayerTypeId,BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId}, 2, (currentNumber, count) =>
            {
                return currentNumber == 1 ? V7_Layer.TopSolder() : V7_Layer.BottomSolder();
            }, true),
            new LayerMappingGroup(new[] {StandardLayerSchemaTypes.SignalLayerTypeId, PELayerSchemaTypes.PEConductiveLayerTypeId, PELayerSchemaTypes.PENonConductiveLayerTypeId}, 32, (currentNumber, count) =>
            {
                return currentNumber > 1 && currentNumber == count
                    ? V7_Layer.BottomLayer() 
                    : V7_Layer.SignalLayer((ulong)currentNumber);
            }, false),
            new LayerMappingGroup(new[] {StandardLayerSchemaTypes.PlaneLayerTypeId}, 16, (currentNumber, count) => V7_Layer.InternalPlaneLayer((ulong)currentNumber), false),
            new LayerMappingGroup(new[] {StandardLayerSchemaTypes.IsolationLayerTypeId, StandardLayerSchemaTypes.PrepregLayerTypeId,
                StandardLayerSchemaTypes.CoreLayerTypeId,StandardLayerSchemaTypes.AdhesiveLayerTypeId,
                PELayerSchemaTypes.PEIsolationLayerTypeId,PELayerSchemaTypes.PEPrepregLayerTypeId,
                PELayerSchemaTypes.PECoreLayerTypeId,StandardLayerSchemaTypes.StiffenerLayerTypeId}, 65535, (i, count) => GetDielectricLayer(i), true),
        };

        public void Reset()
        {
            foreach (var layerGroup in layerGroups)
            {
                layerGroup.Count = 0;
                // Numbering is one-based, matching the factories that treat number 1 as the top
                // side.
                layerGroup.CurrentNumber = 1;
            }
        }

        public LayerMappingGroup GetGroupByLayerType(Guid typeId)
        {
            foreach (var group in layerGroups)
            {
                if (group.LayerBelongsToGroup(typeId))
                {
                    return group;
                }
            }

            return null;
        }

        public void CountLayer(Guid layerTypeId)
        {
            var group = GetGroupByLayerType(layerTypeId);
            if (group == null)
            {
                // Types outside every group are not counted.
                return;
            }

            group.Count++;
        }

        public V7_Layer GetCurrentLayer(Guid typeId, Side? side, bool incrementCurrentNumber)
        {
            var group = GetGroupByLayerType(typeId);
            if (group == null)
            {
                // An unknown type yields NoLayer rather than null.
                return V7_Layer.NoLayer();
            }

            // A fixed side bypasses the running number: Top uses number 1 and Bottom number 2,
            // with MaxCount as the total, and CurrentNumber is left untouched.
            if (side == Side.Top)
            {
                return group.GetV7Layer(1, group.MaxCount);
            }
            if (side == Side.Bottom)
            {
                return group.GetV7Layer(2, group.MaxCount);
            }

            var v7Layer = group.GetV7Layer(group.CurrentNumber, group.Count);
            // Without incrementing, the next call for this group returns the same layer again.
            if (incrementCurrentNumber)
            {
                group.CurrentNumber++;
            }
            return v7Layer;
        }
    }
}
