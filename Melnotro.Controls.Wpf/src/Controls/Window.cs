namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' window: a WPF Window.</summary>
    public class Window : System.Windows.Window
    {
    }
}
