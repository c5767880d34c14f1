/*
 * Microsegment check limited to regions in the board category; the segment search itself is
 * inherited from MicrosegmentsCheckBase.
 */
namespace Melnotro.HealthChecker.HealthChecks
{

    public class BoardMicrosegmentsCheck : MicrosegmentsCheckBase
    {
        public override RT_PCB.THealthCheckId HealthCheckId() => RT_PCB.THealthCheckId.eHealthCheckMicrosegmentsBoard;

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.MicroSegmentsBoard";
        }

        protected override bool IsRegionTypeForCheck(IAgileObject argPrimitive) =>
            IsBoardCategory(argPrimitive as RT_PCB.IPCB_Region2);
    }
}
