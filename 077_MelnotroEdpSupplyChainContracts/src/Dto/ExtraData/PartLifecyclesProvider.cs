using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// Groups every lifecycle status that a single provider offers.
    /// </summary>
    public class PartLifecyclesProvider
    {
        /// <summary>
        /// Provider Id
        /// </summary>
        public string ProviderId { get; set; }
        
        /// <summary>
        /// Provider Name
        /// </summary>
        public string ProviderName { get; set; }

        public string ProviderVerifiedDescription { get; set; }
        
        /// <summary>
        /// Provider Part Lifecycle List
        /// </summary>
        public List<ProviderPartLifecycleInfo> ProviderPartLifecycles { get; set; }
    }
}
