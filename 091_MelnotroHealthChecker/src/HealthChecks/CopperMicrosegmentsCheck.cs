/*
 * Narrows the shared microsegment check to copper: a region passes the filter only when it lies on
 * an electrical layer and IsBoardCategory from the base class is false for it.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class CopperMicrosegmentsCheck : MicrosegmentsCheckBase
    {
        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckMicrosegmentsCopper;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.MicroSegmentsCopper";
        }

        protected override bool IsRegionTypeForCheck(IAgileObject argPrimitive)
        {
            IPCB_Region2 region = argPrimitive as IPCB_Region2;
            PCB.V7_Layer v7Layer = new PCB.V7_Layer(region.GetState_V7Layer());
            // Non-electrical layers are rejected first, so IsBoardCategory runs only for regions
            // on electrical layers.
            if (!v7Layer.IsElectricalLayer())
                return false;
            if (IsBoardCategory(region))
                return false;

            return true;
        }
    }
}
