namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' check box: a WPF CheckBox.</summary>
    public class CheckBox : System.Windows.Controls.CheckBox
    {
    }
}
