/*
 * Records, for each layer-stack layer, the PCB layer id assigned to it, keyed by the layer's Id.
 */
using Melnotro.Infrastructure.Collections;
using System;
using Basic;
using PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    class LsmToPcbStackupMapping
    {
        public class LayerMap
        {
            public LayerMap(ILayer lsmLayer, TV7_Layer newPcbLayerId)
            {
                LsmLayer = lsmLayer;
                PcbGuid = lsmLayer.Id;
                NewPcbLayerId = newPcbLayerId;
                // The old id starts as NoLayer until it is set from outside.
                OldPcbLayerId = V7_Layer.NoLayer().Data;
            }
        
            public ILayer LsmLayer { get; }
            public Guid PcbGuid { get; set; }
            public TV7_Layer NewPcbLayerId { get; }
            public TV7_Layer OldPcbLayerId { get; set; }
        }
        
        /// <summary>
        /// The key comes from LsmLayer.Id, not PcbGuid, so changing PcbGuid leaves lookups
        /// unchanged.
        /// </summary>
        public HashedCollection<Guid, LayerMap> LayerMapping { get; } = new HashedCollection<Guid, LayerMap>(map => map.LsmLayer.Id);
    }
}
