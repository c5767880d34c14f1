namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' label: a WPF Label.</summary>
    public class Label : System.Windows.Controls.Label
    {
    }
}
