/*
 * Holds one drill pair as fixed values given at construction and hands them back through the
 * IDrillPairInfo getters; PcbLayerStackInfo creates these for via spans and drill spans, and
 * nothing here changes after creation.
 */
using Basic;

using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers.Models
{
    public class PcbDrillPairInfo : IDrillPairInfo
    {
        private readonly bool isBackDrill;
        private readonly bool isMicroVia;
        private readonly string name;
        private readonly TV7_Layer startLayer;
        private readonly TV7_Layer stopLayer;

        /// <summary>
        /// Start and stop are PCB layer ids, which are the no-layer value when a span's layer had
        /// no PCB mapping.
        /// </summary>
        public PcbDrillPairInfo(string name, TV7_Layer startLayer, TV7_Layer stopLayer, bool isMicroVia, bool isBackDrill)
        {
            this.name = name;
            this.startLayer = startLayer;
            this.stopLayer = stopLayer;
            this.isMicroVia = isMicroVia;
            this.isBackDrill = isBackDrill;
        }

        public string GetState_Name() => name;
        public TV7_Layer GetState_StartLayerId() => startLayer;
        public TV7_Layer GetState_StopLayerId() => stopLayer;
        public bool GetState_IsMicroVia() => isMicroVia;
        public bool GetState_IsBackDrill() => isBackDrill;
    }
}
