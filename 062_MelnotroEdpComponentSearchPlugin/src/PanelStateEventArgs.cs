namespace Melnotro.Edp.ComponentSearch.Plugin;

/// <summary>The Components panel was shown (true) or hidden (false).</summary>
public class PanelStateEventArgs : EventArgs
{
    public PanelStateEventArgs(bool state) => State = state;

    public bool State { get; }
}
