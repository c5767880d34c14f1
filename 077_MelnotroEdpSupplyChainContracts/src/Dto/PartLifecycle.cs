namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    /// <summary>
    /// Pairs one lifecycle data provider with the status value it reported.
    /// </summary>
    public class PartLifecycle
    {
        /// <summary>
        /// ID of the Lifecycle Data Provider
        /// </summary>
        public string ProviderId { get; set; }

        /// <summary>
        /// Verified Value of the Lifecycle Status
        /// </summary>
        public string LifecycleId { get; set; }
    }
}
