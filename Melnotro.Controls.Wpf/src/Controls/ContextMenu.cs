namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' context menu: a WPF ContextMenu.</summary>
    public class ContextMenu : System.Windows.Controls.ContextMenu
    {
    }
}
