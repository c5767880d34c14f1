/*
 * Pairs one health check data source with the list of checks to run over what it yields, and the
 * scope descriptions hold these pairs. Both values are set once in the constructor and are only
 * read after that. The list stays the caller's object, so it can still be changed through the
 * getter.
 */
using Melnotro.HealthChecker.DataSources;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker
{
    [ExcludeFromCodeCoverage]
    public struct DataSourceChecks
    {
        private readonly IHealthCheckDataSource healthCheckDataSource;

        private readonly IList<IHealthCheck> healthChecks;

        public DataSourceChecks(IHealthCheckDataSource argHealthCheckDataSource, IList<IHealthCheck> argHealthChecks)
        {
            this.healthCheckDataSource = argHealthCheckDataSource;
            this.healthChecks = argHealthChecks;
        }

        public IHealthCheckDataSource HealthCheckDataSource
        {
            get
            {
                return this.healthCheckDataSource;
            }
        }

        public IList<IHealthCheck> HealthChecks
        {
            get
            {
                return this.healthChecks;
            }
        }
    }
}
