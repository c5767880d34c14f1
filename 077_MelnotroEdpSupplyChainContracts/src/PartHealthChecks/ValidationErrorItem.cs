/*
 * A validation error tied to a health check id and a rule id.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class ValidationErrorItem
    {
        public string HealthCheckId { get; set; }

        public string RuleId { get; set; }

        public string Message { get; set; }
    }
}
