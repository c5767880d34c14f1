namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

/// <summary>
/// Result record for one resolved conflict, with the resolve type applied and any pins renamed by a
/// swap.
/// </summary>
public class ResolvedConflict : UserActionResult
{
    /// <summary>
    /// Resolved conflict identifier.
    /// </summary>
    public int ConflictId { get; set; }

    /// <summary>
    /// One of the applied resolve type.
    /// </summary>
    public ResolveType ResolveType { get; set; }

    /// <summary>
    /// Pin id -> name map of renamed pins.
    /// </summary>
    public Dictionary<int, string> SwappedPins { get; set; }
}
