/*
 * Gives a name to the dictionary from scope to check description, and adds no members of its own.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.HealthChecker.DataSources;
using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.HealthChecker
{
    [ExcludeFromCodeCoverage]
    public class HealthCheckRulesBase : Dictionary<THealthCheckScope, IHealthCheckScopeDescription>
    {
    }
}
