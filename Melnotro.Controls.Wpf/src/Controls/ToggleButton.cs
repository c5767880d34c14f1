namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' toggle button: a WPF ToggleButton.</summary>
    public class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
    }
}
