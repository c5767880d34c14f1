namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' scroll viewer: a WPF ScrollViewer.</summary>
    public class ScrollViewer : System.Windows.Controls.ScrollViewer
    {
    }
}
