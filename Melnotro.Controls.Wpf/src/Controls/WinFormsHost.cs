namespace Melnotro.Controls.Wpf
{
    /// <summary>Hosts a Windows Forms control inside a WPF view.</summary>
    public class WinFormsHost : System.Windows.Forms.Integration.WindowsFormsHost
    {
    }
}
