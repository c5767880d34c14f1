using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.Wpf.Views
{
    /// <summary>
    /// The wait window of a long task: its message, its progress and a cancel button; the task starts
    /// when the window is shown and the window closes when the task ends.
    /// </summary>
    public class PleaseWaitView : Window
    {
        public PleaseWaitView(PleaseWaitViewModel viewModel)
        {
            DataContext = viewModel;
            Width = 400;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var message = new TextBlock { Margin = new Thickness(8), TextWrapping = TextWrapping.Wrap };
            message.SetBinding(TextBlock.TextProperty, new Binding(nameof(PleaseWaitViewModel.ProgressMessage)));
            var progress = new ProgressBar { Height = 16, Margin = new Thickness(8, 0, 8, 8), Maximum = 100 };
            progress.SetBinding(System.Windows.Controls.Primitives.RangeBase.MaximumProperty, new Binding(nameof(PleaseWaitViewModel.ProgressMaxValue)));
            progress.SetBinding(System.Windows.Controls.Primitives.RangeBase.ValueProperty, new Binding(nameof(PleaseWaitViewModel.ProgressValue)));
            var cancel = new Button { Content = "Cancel", Width = 80, Margin = new Thickness(8), HorizontalAlignment = HorizontalAlignment.Right };
            cancel.SetBinding(Button.CommandProperty, new Binding(nameof(PleaseWaitViewModel.CancelCommand)));
            var panel = new StackPanel();
            panel.Children.Add(message);
            panel.Children.Add(progress);
            panel.Children.Add(cancel);
            Content = panel;

            Loaded += async (s, e) =>
            {
                try
                {
                    await viewModel.Start();
                }
                finally
                {
                    Close();
                }
            };
        }
    }
}
