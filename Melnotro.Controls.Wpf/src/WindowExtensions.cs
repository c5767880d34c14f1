using System.Windows;

namespace Melnotro.Controls.Wpf
{
    public static class WindowExtensions
    {
        /// <summary>Places the window in the middle of the working area of the screen the mouse is on.</summary>
        public static void CenterWindowOnMouseScreen(this System.Windows.Window window)
        {
            var screen = System.Windows.Forms.Screen.FromPoint(System.Windows.Forms.Control.MousePosition).WorkingArea;
            var source = PresentationSource.FromVisual(window);
            // Screen pixels to device-independent units; 1:1 until the window has a source.
            double scaleX = source?.CompositionTarget?.TransformFromDevice.M11 ?? 1.0;
            double scaleY = source?.CompositionTarget?.TransformFromDevice.M22 ?? 1.0;
            double width = double.IsNaN(window.Width) ? window.ActualWidth : window.Width;
            double height = double.IsNaN(window.Height) ? window.ActualHeight : window.Height;
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Left = screen.Left * scaleX + (screen.Width * scaleX - width) / 2;
            window.Top = screen.Top * scaleY + (screen.Height * scaleY - height) / 2;
        }

        /// <summary>Shows the window in the middle of the screen (not of its owner).</summary>
        public static void CenterWindowOnScreen(this Window window)
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
