namespace Melnotro.Edp.ComponentSearch.View.Messages;

/// <summary>
/// Sent when the panel switches into or out of its compact layout.
/// </summary>
public class CompactModeChangedMessage
{
    public CompactModeChangedMessage(bool inCompactMode)
    {
        InCompactMode = inCompactMode;
    }

    public bool InCompactMode { get; }
}
