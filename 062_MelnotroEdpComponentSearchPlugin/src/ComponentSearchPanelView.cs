using DXP;

namespace Melnotro.Edp.ComponentSearch.Plugin;

/// <summary>
/// The host's Components panel: a panel form that the panel's content fills once it is first
/// shown; it tells when it is shown or hidden and whether its window exists.
/// </summary>
internal sealed class ComponentSearchPanelView : ServerPanelView
{
    public ComponentSearchPanelView(PanelControl panel, string viewName, string caption)
        : base(new ServerPanelForm(), viewName, caption)
    {
    }

    public event EventHandler<PanelStateEventArgs> PanelStateChanged;

    /// <summary>Whether the host made the panel's window.</summary>
    public bool PanelCreated { get; private set; }

    public override void ParentWindowCreated()
    {
        base.ParentWindowCreated();
        PanelCreated = true;
    }

    public override void ParentWindowDestroyed()
    {
        PanelCreated = false;
        base.ParentWindowDestroyed();
    }

    protected override void ShowImpl()
    {
        base.ShowImpl();
        PanelStateChanged?.Invoke(this, new PanelStateEventArgs(true));
    }

    protected override void HideImpl()
    {
        base.HideImpl();
        PanelStateChanged?.Invoke(this, new PanelStateEventArgs(false));
    }
}
