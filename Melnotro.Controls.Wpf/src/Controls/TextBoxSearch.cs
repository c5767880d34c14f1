namespace Melnotro.Controls.Wpf
{
    /// <summary>The text box of a search field; callers react to its TextChanged.</summary>
    public class TextBoxSearch : System.Windows.Controls.TextBox
    {
    }
}
