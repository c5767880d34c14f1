/*
 * Flags a master layer stack as one violation when, in any of its substacks, the electrical or the
 * mechanical layers are not listed in ascending V7 layer id order. GetViolationsCount checks
 * electrical layers first and stops at the first reordered substack, so the count is only ever 0
 * or 1.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class LayerIndicesDisorderCheck : HealthCheckBase, IBoolHealthCheck
    {
        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckLayerIndicesDisorder;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Layers.IndexesDisorder";
        }

        protected override bool IsTypeForCheck(IAgileObject argLayerStack)
        {
            return argLayerStack is IPCB_MasterLayerStack;
        }

        protected override int GetViolationsCount(IAgileObject argLayerStack, IHealthCheckCommonContext argContext,
            IHealthCheckUniqueContext argUniqueContext)
        {
            IPCB_MasterLayerStack layerStack = argLayerStack as IPCB_MasterLayerStack;
            return ((IsMasterLayersReordered(layerStack, TLayerClassID.eLayerClass_Electrical) ||
                     IsMasterLayersReordered(layerStack, TLayerClassID.eLayerClass_Mechanical))) ? 1 : 0;
        }

        private static bool IsMasterLayersReordered(IPCB_MasterLayerStack argLayerStack, TLayerClassID argLayerClass)
        {
            for (int i = 0, substackCount = argLayerStack.SubstackCount(); i < substackCount; i++)
            {
                if (IsLayersReordered(argLayerStack.GetState_Substacks(i), argLayerClass))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Walks the layers of one class with First/Next and compares each to the one before; e.g.
        /// ids 1, 3, 2 stop at 2 &lt; 3 and return true. A stack with no layer or one layer of the
        /// class returns false, and equal ids do not count as a reorder.
        /// </summary>
        private static bool IsLayersReordered(IPCB_LayerStack argLayerStack, TLayerClassID argLayerClass)
        {
            IPCB_LayerObject layer = argLayerStack.First(argLayerClass);
            IPCB_LayerObject prev = layer;

            while (layer != null)
            {
                layer = argLayerStack.Next(argLayerClass, layer);
                if (layer == null)
                    break;

                if (layer.V7_LayerID().ID < prev.V7_LayerID().ID)
                    return true;

                prev = layer;
            }

            return false;
        }
    }
}
