namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    /// <summary>
    /// How a net conflict was resolved.
    /// </summary>
    public enum ResolveType
    {
        Confirm,
        Revert,
        Swap,
        SwapWire,
        MergePins,
        ExternalNetNameWithSwaps,
    }
}
