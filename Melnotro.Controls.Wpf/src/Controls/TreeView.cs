namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' tree view: a WPF TreeView.</summary>
    public class TreeView : System.Windows.Controls.TreeView
    {
    }
}
