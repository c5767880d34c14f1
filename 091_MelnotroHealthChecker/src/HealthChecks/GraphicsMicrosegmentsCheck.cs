/*
 * Narrows the shared microsegment check to graphics: IsRegionTypeForCheck accepts a region only
 * when its layer is mechanical or overlay, and that filter is all this class adds to the base
 * besides its id and analytics name.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class GraphicsMicrosegmentsCheck : MicrosegmentsCheckBase
    {
        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckMicrosegmentsGraphics;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.MicroSegmentsGraphics";
        }

        protected override bool IsRegionTypeForCheck(IAgileObject argPrimitive)
        {
            IPCB_Region2 region = argPrimitive as IPCB_Region2;
            PCB.V7_Layer v7Layer = new PCB.V7_Layer(region.GetState_V7Layer());
            return v7Layer.IsMechanicalLayer() || v7Layer.IsOverlayLayer();
        }
    }
}
