namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' button: a WPF Button.</summary>
    public class Button : System.Windows.Controls.Button
    {
    }
}
