namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// Describes one custom pricing provider and whether the current organization can use it.
    /// </summary>
    public class CustomPricingProviderInfo
    {
        public string Key { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// True if provider is available for current organization; always false if <see cref="Configured"/> is false.
        /// </summary>
        public bool Enabled { get; set; }
        /// <summary>
        /// True if provider is configured; false if provider might be available, but it's disabled for all organizations.
        /// </summary>
        public bool Configured { get; set; }
    }
}
