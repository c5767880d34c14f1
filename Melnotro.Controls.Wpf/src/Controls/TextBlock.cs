namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' text block: a WPF TextBlock.</summary>
    public class TextBlock : System.Windows.Controls.TextBlock
    {
    }
}
