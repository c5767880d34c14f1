/*
 * Describes a scope as the set of DataSourceChecks entries it covers.
 */
using System.Collections.Generic;

namespace Melnotro.HealthChecker
{
    public interface IHealthCheckScopeDescription
    {
        ISet<DataSourceChecks> GetChecksWithDataSource();
    }
}
