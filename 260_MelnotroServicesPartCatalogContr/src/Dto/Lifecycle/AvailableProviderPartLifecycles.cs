/*
 * Groups one provider's id, name and verified description with the read-only list of lifecycle
 * entries it offers.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Lifecycle
{
    public class AvailableProviderPartLifecycles
    {
        public string ProviderId { get; set; }

        public string ProviderName { get; set; }

        public string ProviderVerifiedDescription { get; set; }

        public IReadOnlyList<ProviderPartLifecycleInfo> ProviderPartLifecycles { get; set; }
    }
}
