namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Where lifecycle providers were loaded from.
    /// </summary>
    public enum PartLifecycleProviderSource
    {
        Server,
        Document,
        // Sources the catalog and documents name, at the end so no stored value moves.
        Cloud,
        ExtraData,
        Template
    }
}
