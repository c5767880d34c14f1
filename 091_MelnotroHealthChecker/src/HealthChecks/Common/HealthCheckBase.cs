/*
 * Template for a health check: Check filters by IsTypeForCheck, asks the subclass for a violation
 * count, and turns a positive count into a record tagged with HealthCheckId.
 */
using RT_PCB;
using Melnotro.HealthChecker.Records;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public abstract class HealthCheckBase : IHealthCheck, IAnalyticsNameGetter
    {
        public abstract THealthCheckId HealthCheckId();

        public virtual IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive))
                return null;

            // No unique context is passed here; a count of zero or below means the object passes,
            // and Check returns null.
            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            if (violationsCount <= 0)
                return null;

            return new HealthCheckRecord(HealthCheckId(), violationsCount);
        }

        public abstract string GetAnalyticsName();

        protected abstract int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext = null);

        protected abstract bool IsTypeForCheck(IAgileObject argPrimitive);
    }
}
