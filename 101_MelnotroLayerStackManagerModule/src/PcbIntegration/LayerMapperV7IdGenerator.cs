/*
 * Hands out PCB V7 layer ids for stack layer types through a shared LayerGroupsCounter, and sorts
 * V7 layers into LayerSpecimen group codes. Calls that only read the current layer pass false as
 * the counter's last argument, while calls that generate ids pass true.
 * GetFirstAvailableLayerFromMapping keeps asking the counter for the next id in a layer type's
 * group, and skips ids already in use when no side is given. LayerMappingGroup describes one such
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using System.Runtime.InteropServices;
using PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{

    public class LayerMapperV7IdGenerator
    {
        private LayerGroupsCounter groupsCounter;

        public LayerMapperV7IdGenerator()
        {
            groupsCounter = new LayerGroupsCounter();
            groupsCounter.Reset();
        }

        public void Reset()
        {
            groupsCounter.Reset();
        }
        
        /// <summary>
        /// Checks run in order and the first match wins, so a layer that passes several tests gets
        /// the earliest group; anything unmatched maps to None.
        /// </summary>
        public byte GetLayerGroupCode(V7_Layer v7_Layer)
        {
            if (v7_Layer.InSignalLayers())
                return (byte) LayerSpecimen.Copper;

            if (v7_Layer.InInternalPlanes())
                return (byte) LayerSpecimen.InternalPlane;

            if (v7_Layer.InMechanicalLayers())
                return (byte) LayerSpecimen.Mechanical;

            if (v7_Layer.IsSolderMaskLayer())
                return (byte) LayerSpecimen.SolderMask;

            if (v7_Layer.IsOverlayLayer())
                return (byte) LayerSpecimen.Overlay;

            if (v7_Layer.IsPasteMaskLayer())
                return (byte) LayerSpecimen.PasteMask;

            if (v7_Layer.InDielectricLayers())
                return (byte) LayerSpecimen.Dielectric;

            return (byte) LayerSpecimen.None;
        }

        internal byte GetLayerGroupCode(Guid layerTypeId, Side? side)
        {
            var layer = groupsCounter.GetCurrentLayer(layerTypeId, side, false);
            return GetLayerGroupCode(layer);
        }
        
        public V7_Layer GenerateNewV7Id(Guid layerTypeId, Side? side)
        {
            return groupsCounter.GetCurrentLayer(layerTypeId, side, true);
        }

        public TV7_Layer GetFirstAvailableLayerFromMapping(Guid layerTypeId, Side? side, IEnumerable<TV7_Layer> usedLayers)
        {
            var newV7Layer = V7_Layer.NoLayer();
            var group = groupsCounter.GetGroupByLayerType(layerTypeId);

            // A layer type that belongs to no group yields NoLayer without touching the counter.
            if (group == null)
            {
                return newV7Layer.Data;
            }

            // Each pass requests the next id with the advance flag set. The loop stops once the
            // group's CurrentNumber exceeds MaxCount, returning the value last produced, or when
            // NoLayer comes back.
            do
            {
                newV7Layer = groupsCounter.GetCurrentLayer(layerTypeId, side, true);

                // it is not our layer
                if (group.CurrentNumber > group.MaxCount)
                    break;

                // it is core 
                if (side is null)
                {
                    // With no side, ids already in usedLayers are skipped; with a side, the first
                    // id produced is taken as is.
                    if (!usedLayers.Any(usedLayer => usedLayer.Equals(newV7Layer.Data)))
                    {
                        return newV7Layer.Data;
                    }
                }
                else
                {
                    return newV7Layer.Data;
                }

            } while (!newV7Layer.Equals(V7_Layer.NoLayer()));

            return newV7Layer.Data;

        }
    }

    /// <summary>
    /// Groups layer type ids under one numbering. CurrentNumber and Count start at zero and are
    /// settable from outside, while the type ids, the MaxCount cap and the delegate that builds a
    /// V7 layer from the two counters are fixed at construction.
    /// </summary>
    internal class LayerMappingGroup
    {
        public Guid[] LayerTypeIds { get; }
        public int CurrentNumber { get; set; }
        public int Count { get; set; }
        public int MaxCount { get; }
        public delegate V7_Layer GetV7LayerFunc(int currentNumber, int count);
        public GetV7LayerFunc GetV7Layer { get; }
        public bool CountOnlyEnabledLayersOnStack { get; }

        public LayerMappingGroup(Guid[] layerTypeIds, int maxCount, GetV7LayerFunc getV7Layer, bool countOnlyEnabledLayersOnStack)
        {
            LayerTypeIds = layerTypeIds;
            MaxCount = maxCount;
            GetV7Layer = getV7Layer;
            CountOnlyEnabledLayersOnStack = countOnlyEnabledLayersOnStack;
        }

        public bool LayerBelongsToGroup(Guid layerTypeId)
        {
            // Linear search over the group's type ids.
            return LayerTypeIds.Any(t => t == layerTypeId);
        }
    }
}
