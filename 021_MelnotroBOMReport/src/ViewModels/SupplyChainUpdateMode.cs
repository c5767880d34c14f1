namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// How the report gets supply chain data: from the cache, or asked from the server again.
    /// </summary>
    public enum SupplyChainUpdateMode
    {
        Cached,
        Live
    }
}
