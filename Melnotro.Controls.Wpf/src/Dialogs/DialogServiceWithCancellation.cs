using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>
    /// The loading progress window of a task that the user may cancel: its text and a Cancel button
    /// bound to the view model's cancel command; one at a time.
    /// </summary>
    public static class DialogServiceWithCancellation
    {
        private static System.Windows.Window window;

        public static void ShowLoadingProgressDialog(ProcessViewModel viewModel)
        {
            HideLoadingProgressDialog();
            var cancel = new Button { Content = "Cancel", HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(16, 0, 16, 16), Command = viewModel.CancelCommand };
            window = new System.Windows.Window
            {
                Title = viewModel.Title,
                Width = viewModel.Width,
                Height = viewModel.Height,
                Content = new StackPanel { Children = { new TextBlock { Text = viewModel.Text, Margin = new Thickness(16) }, cancel } },
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false
            };
            new WindowInteropHelper(window).Owner = viewModel.Owner;
            window.Show();
        }

        public static void HideLoadingProgressDialog()
        {
            window?.Close();
            window = null;
        }
    }
}
