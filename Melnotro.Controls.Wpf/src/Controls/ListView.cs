namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' list view: a WPF ListView.</summary>
    public class ListView : System.Windows.Controls.ListView
    {
    }
}
