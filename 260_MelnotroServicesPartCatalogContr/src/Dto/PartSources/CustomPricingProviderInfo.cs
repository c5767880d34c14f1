/*
 * Lists one custom pricing provider by key and name, together with its enabled and configured
 * flags.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    public class CustomPricingProviderInfo
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public bool Enabled { get; set; }

        public bool Configured { get; set; }
    }
}
