/*
 * Returns a health check's analytics name when it implements IAnalyticsNameGetter; for any other
 * check it returns a fixed placeholder text.
 */
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker
{
    public static class HealthCheckAnalyticsNameGetter
    {
        public static string Get(IHealthCheck argHealthCheck)
        {
            if(argHealthCheck is IAnalyticsNameGetter)
            {
                return (argHealthCheck as IAnalyticsNameGetter).GetAnalyticsName();
            }
            return "Analytics name doesn't registred for type argHealthCheck";
        }
    }
}
