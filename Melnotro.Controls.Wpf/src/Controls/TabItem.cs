namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' tab: a WPF TabItem.</summary>
    public class TabItem : System.Windows.Controls.TabItem
    {
    }
}
