namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' hyperlink: a WPF Hyperlink.</summary>
    public class Hyperlink : System.Windows.Documents.Hyperlink
    {
    }
}
