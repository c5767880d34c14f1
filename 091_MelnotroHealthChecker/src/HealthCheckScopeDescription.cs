/*
 * Collects one scope's data source and check pairs in a set and returns that same set rather than
 * a copy. The struct's default field equality decides which entries count as duplicates.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker
{
    [ExcludeFromCodeCoverage]
    public class HealthCheckScopeDescription : IHealthCheckScopeDescription
    {
        private HashSet<DataSourceChecks> rules;

        public HealthCheckScopeDescription()
        {
            rules = new HashSet<DataSourceChecks>();
        }

        public void Add(DataSourceChecks argDataSourceChecks)
        {
            rules.Add(argDataSourceChecks);
        }

        public ISet<DataSourceChecks> GetChecksWithDataSource()
        {
            return rules;
        }
    }
}
