/*
 * Counts a component as one violation when the layer it sits on is not a signal layer; any
 * primitive other than an IPCB_Component is screened out by IsTypeForCheck before counting.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ComponentOnNonSignalLayerCheck : HealthCheckPrimitiveBase
    {
        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckComponentOnNonSignalLayer;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.Components.NonSignalLayer";
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is IPCB_Component;
        }

        protected override int GetViolationsCount(IAgileObject argPrimitive,
            IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext)
        {
            // The raw layer state is wrapped in PCB.V7_Layer only to ask IsSignalLayer; a
            // component on a signal layer yields 0.
            PCB.V7_Layer v7Layer = new PCB.V7_Layer((argPrimitive as IPCB_Component).GetState_V7Layer());
            return !v7Layer.IsSignalLayer() ? 1 : 0;
        }
    }
}
