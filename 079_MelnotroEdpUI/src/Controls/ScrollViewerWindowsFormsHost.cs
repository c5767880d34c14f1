namespace Melnotro.Edp.UI.Controls
{
    /// <summary>
    /// Hosts a Windows Forms control (a host frame) in a WPF view that may scroll; disposing it
    /// lets the hosted control go.
    /// </summary>
    public class ScrollViewerWindowsFormsHost : Melnotro.Controls.Wpf.WinFormsHost
    {
        public System.Windows.Forms.Control ChildControl => Child;
    }
}
