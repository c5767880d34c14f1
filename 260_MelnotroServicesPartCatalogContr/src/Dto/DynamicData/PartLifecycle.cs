namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    /// <summary>
    /// A part's lifecycle as a provider reports it.
    /// </summary>
    public class PartLifecycle
    {
        public string ProviderId { get; set; }

        public string LifecycleId { get; set; }
    }
}
