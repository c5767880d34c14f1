namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' expander: a WPF Expander.</summary>
    public class Expander : System.Windows.Controls.Expander
    {
    }
}
