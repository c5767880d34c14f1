namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' combo box: a WPF ComboBox.</summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }
}
