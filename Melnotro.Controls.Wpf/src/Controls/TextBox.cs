namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' text box: a WPF TextBox.</summary>
    public class TextBox : System.Windows.Controls.TextBox
    {
    }
}
