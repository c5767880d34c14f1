namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' slider: a WPF Slider.</summary>
    public class Slider : System.Windows.Controls.Slider
    {
    }
}
