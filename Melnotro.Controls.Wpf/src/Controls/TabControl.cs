namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' tab control: a WPF TabControl.</summary>
    public class TabControl : System.Windows.Controls.TabControl
    {
    }
}
