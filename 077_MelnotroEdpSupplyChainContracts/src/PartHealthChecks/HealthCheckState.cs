/*
 * User-set state of a health check, identified by HealthCheckId: enabled flag and per-rule states.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class HealthCheckState
    {
        public string HealthCheckId { get; set; }

        public bool Enabled { get; set; }

        public IEnumerable<HealthCheckRuleState> Rules { get; set; }
    }
}
