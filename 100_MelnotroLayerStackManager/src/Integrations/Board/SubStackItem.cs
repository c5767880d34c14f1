namespace Melnotro.LayerStackManager.Integrations.Board;

/// <summary>
/// Helper structure to display Substack name.
/// </summary>
public struct SubStackItem
{
    /// <summary>
    /// Identity holds the substack's Guid; DisplayName is only for display.
    /// </summary>
    public string DisplayName { get; set; }
    public Guid Identity { get; set; }
}
