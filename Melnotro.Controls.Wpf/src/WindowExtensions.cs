using System.Windows;

namespace Melnotro.Controls.Wpf
{
    /// <summary>Placement of windows.</summary>
    public static class WindowExtensions
    {
        /// <summary>Shows the window in the middle of the screen (not of its owner).</summary>
        public static void CenterWindowOnScreen(this Window window)
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
