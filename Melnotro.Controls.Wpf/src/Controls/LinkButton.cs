namespace Melnotro.Controls.Wpf
{
    /// <summary>A button shown as a link; it toggles (its callers handle Checked and Unchecked).</summary>
    public class LinkButton : System.Windows.Controls.Primitives.ToggleButton
    {
    }
}
