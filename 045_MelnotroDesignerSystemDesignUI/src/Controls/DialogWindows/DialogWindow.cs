using System.Windows;

namespace Melnotro.Designer.SystemDesign.UI.Controls.DialogWindows
{
    /// <summary>
    /// Base of the system designer's modal dialog windows: a dialog without taskbar entry, centred
    /// on its owner.
    /// </summary>
    public class DialogWindow : Window
    {
        public DialogWindow()
        {
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
