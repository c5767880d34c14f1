/*
 * Follows the same filter-and-count flow as HealthCheckBase.Check, but the record also carries the
 * checked object, so the issue can be traced back to it.
 */
using RT_PCB;
using Melnotro.HealthChecker.Records;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public abstract class HealthCheckPrimitiveBase : HealthCheckBase
    {
        public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive))
                return null;
            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            if (violationsCount <= 0)
                return null;

            // The object becomes null here if it is not an IPCB_Primitive.
            return new HealthCheckPrimitiveRecord(HealthCheckId(), violationsCount, argPrimitive as IPCB_Primitive);
        }
    }
}
