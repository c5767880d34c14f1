using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using UserControl = System.Windows.Controls.UserControl;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A server panel form that shows a WPF control: the control fills the form through an element
/// host. A control given as a factory is made when the form first loads.
/// </summary>
public class WpfServerPanelForm : DXP.ServerPanelForm
{
    private readonly ElementHost host = new() { Dock = DockStyle.Fill };
    private Func<UserControl>? createControl;

    public WpfServerPanelForm(UserControl control)
    {
        Controls.Add(host);
        host.Child = control;
    }

    public WpfServerPanelForm(Func<UserControl> createControl)
    {
        Controls.Add(host);
        this.createControl = createControl;
    }

    /// <summary>The WPF control shown; null until a factory-made control is made.</summary>
    public UserControl? Control => host.Child as UserControl;

    protected override void OnLoad(EventArgs e)
    {
        if (createControl != null)
        {
            host.Child = createControl();
            createControl = null;
        }
        base.OnLoad(e);
    }

    /// <summary>A control that hears the panel's visibility is told when the panel is shown or hidden.</summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        (host.Child as IVisibilityDependentPanel)?.VisibilityHandler?.VisibleChanged(Visible);
    }
}
