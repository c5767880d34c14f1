/*
 * Outcome of one health check for a part: the check id, level, tag and message.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class HealthCheckResult
    {
        public string HealthCheckId { get; set; }

        public HealthCheckLevel HealthCheckLevel { get; set; }

        public string Tag { get; set; }

        public string Message { get; set; }

    }
}
