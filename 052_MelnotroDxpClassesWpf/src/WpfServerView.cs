using System.Runtime.InteropServices;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>A server's panel view whose form shows a WPF control.</summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class WpfServerView : DXP.ServerPanelView
{
    public WpfServerView(WpfServerPanelForm form, string name, string caption)
        : base(form, name, caption)
    {
    }
}
