namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Where lifecycle providers were loaded from.
    /// </summary>
    public enum PartLifecycleProviderSource
    {
        Server,
        Document
    }
}
