/*
 * Builds the shared context that a given health check needs.
 */
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker
{
    public interface IHealthCheckDynamicContextGetter
    {
        IHealthCheckCommonContext Get(IHealthCheck argHealthCheck);
    }
}
