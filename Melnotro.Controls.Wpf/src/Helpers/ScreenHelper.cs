using System.Windows;

namespace Melnotro.Controls.Wpf.Helpers
{
    /// <summary>Places windows on the screen.</summary>
    public static class ScreenHelper
    {
        /// <summary>
        /// Centres the window, at its actual size, in the work area of the screen (the desktop
        /// without the task bar).
        /// </summary>
        public static void SetWindowCenterLocation(Window window)
        {
            Rect area = SystemParameters.WorkArea;
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Left = area.Left + (area.Width - window.ActualWidth) / 2;
            window.Top = area.Top + (area.Height - window.ActualHeight) / 2;
        }
    }
}
