namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' radio button: a WPF RadioButton.</summary>
    public class RadioButton : System.Windows.Controls.RadioButton
    {
    }
}
