namespace SystemBom.Parser
{
    /// <summary>
    /// A line of a parsed BOM, its values as the BOM file writes them.
    /// </summary>
    public interface IBomItem
    {
        string DesignItemId { get; }

        string Comment { get; }

        string Description { get; }

        string Quantity { get; }

        string Designator { get; }
    }
}
