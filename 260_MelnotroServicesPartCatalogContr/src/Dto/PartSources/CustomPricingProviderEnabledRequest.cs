/*
 * Request body holding the single enabled flag for a custom pricing provider.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    public class CustomPricingProviderEnabledRequest
    {
        public bool Enabled { get; set; }
    }
}
