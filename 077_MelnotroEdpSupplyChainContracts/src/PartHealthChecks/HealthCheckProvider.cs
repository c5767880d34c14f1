/*
 * A health check provider: its id, display name and icon URLs.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class HealthCheckProvider
    {
        public string ProviderId { get; set; }

        public string Name { get; set; }

        public HealthCheckProviderIcon Icon { get; set; }
    }
}
