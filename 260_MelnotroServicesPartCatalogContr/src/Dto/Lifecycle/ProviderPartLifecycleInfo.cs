/*
 * One lifecycle entry: an id, a display name, a description, an integer SortOrder and a RiskLevel
 * from the dynamic data contracts.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Lifecycle
{
    public class ProviderPartLifecycleInfo
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public int SortOrder { get; set; }

        public RiskLevel RiskLevel { get; set; }
    }
}
