using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>
    /// The loading progress window shown while a long task runs: it appears after the given delay
    /// (at once for none), unless the task ends before, and one at a time.
    /// </summary>
    public static class DialogService
    {
        private static Window window;
        private static DispatcherTimer timer;

        public static void ShowLoadingProgressDialog(string title, string description, int loadingProgressDelayMs = 0)
        {
            HideLoadingProgressDialog();
            window = new Window
            {
                Title = title,
                Content = new TextBlock { Text = description, Margin = new Thickness(16) },
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowInTaskbar = false
            };
            if (loadingProgressDelayMs <= 0)
            {
                window.Show();
                return;
            }

            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(loadingProgressDelayMs) };
            timer.Tick += (sender, e) =>
            {
                timer?.Stop();
                window?.Show();
            };
            timer.Start();
        }

        public static void HideLoadingProgressDialog()
        {
            timer?.Stop();
            timer = null;
            window?.Close();
            window = null;
        }
    }
}
