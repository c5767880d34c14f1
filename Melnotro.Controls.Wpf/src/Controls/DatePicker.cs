namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' date picker: a WPF DatePicker.</summary>
    public class DatePicker : System.Windows.Controls.DatePicker
    {
    }
}
