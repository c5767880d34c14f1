using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// One lifecycle status as a given provider defines it, including the provider's name and icon.
    /// </summary>
    public class ProviderPartLifecycleInfo
    {
        /// <summary>
        /// Lifecycle ID
        /// </summary>
        public string Id { get; set; }

        public LifecycleRiskLevel RiskLevel { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string ProviderVerifiedDescription { get; set; }

        /// <summary>
        /// Order is used for sorting in UI. Minimum sort order is 0.
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// Provider Icon
        /// </summary>
        public Uri ProviderIconUrl { get; set; }

        /// <summary>
        /// Provider Name
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// Gives "ProviderName - DisplayName". A null part prints as empty text, so the separator
        /// is always present.
        /// </summary>
        public override string ToString() => $"{ProviderName} - {DisplayName}";
    }
}
