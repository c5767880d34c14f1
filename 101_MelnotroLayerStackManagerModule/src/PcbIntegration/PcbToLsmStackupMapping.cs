/*
 * Holds two lookup collections: board layer stacks keyed by their string id together with the
 * stackup data they pair with, and board layers keyed by V7LayerKey with their default stackup
 * layer and optional layer type.
 */
using System;
using Melnotro.Infrastructure.Collections;
using Melnotro.LayerStackManager;
using PCB;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    internal class PcbToLsmStackupMapping
    {
        public PcbToLsmStackupMapping()
        {
            LayerStackMapping = new HashedCollection<string, LayerStackMap>(map => map.PcbLayerStackId);
            // Every key hashes alike, since equality may compare either Guids or board layer ids.
            LayerMapping = new HashedCollection<V7LayerKey, LayerMap>(map => new V7LayerKey(map.PcbLayerId, map.LsmDefaultLayer.Id));
        }

        public HashedCollection<string, LayerStackMap> LayerStackMapping { get; }
        public HashedCollection<V7LayerKey, LayerMap> LayerMapping { get; }

        public class LayerMap
        {
            public LayerMap(Basic.TV7_Layer pcbLayerId, LayerData lsmDefaultLayer, Guid? lsmLayerTypeId)
            {
                PcbLayerId = pcbLayerId;
                LsmDefaultLayer = lsmDefaultLayer;
                LsmLayerTypeId = lsmLayerTypeId;
            }
            public Basic.TV7_Layer PcbLayerId { get; }
            public LayerData LsmDefaultLayer { get; }
            public Guid? LsmLayerTypeId { get; }

        }
        public class LayerStackMap
        {
            public LayerStackMap(IPCB_LayerStack pcbLayerStack, LayerStackData lsmLayerStack)
            {
                // Id() is read once here, so the key stays fixed for the life of the map.
                PcbLayerStackId = pcbLayerStack.Id();
                PcbLayerStack = pcbLayerStack;
                LsmLayerStack = lsmLayerStack;
            }
            public string PcbLayerStackId { get; }
            public IPCB_LayerStack PcbLayerStack { get; }
            public LayerStackData LsmLayerStack { get; }
        }

        /// <summary>
        /// Key pairing a board layer id with an optional Guid, matched through Equals alone.
        /// </summary>
        public class V7LayerKey
        {
            private readonly Basic.TV7_Layer layer;
            private readonly Guid? layerGuid;

            public V7LayerKey(Basic.TV7_Layer layer, Guid? layerGuid)
            {
                this.layer = layer;
                this.layerGuid = layerGuid;
            }

            public override int GetHashCode()
            {
                return 0;
            }

            public override bool Equals(object obj)
            {
                // The argument decides the rule: if it carries a Guid, only Guids are compared and
                // a key without one never matches it; otherwise only board layer ids are compared,
                // so a key built with a null Guid finds a map by board layer alone.
                if (obj is V7LayerKey v7Key)
                {
                    if (v7Key.layerGuid != null)
                    {
                        return layerGuid == v7Key.layerGuid;
                    }

                    return v7Key.layer.Equals(layer);
                }

                return false;
            }
        }
    }
}
