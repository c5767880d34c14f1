namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' scroll bar: a WPF ScrollBar.</summary>
    public class ScrollBar : System.Windows.Controls.Primitives.ScrollBar
    {
    }
}
