using System.Windows;
using System.Windows.Controls;

namespace HyperLynxConnector.WPF
{
    /// <summary>
    /// The notice shown when the panel first opens: the connector is free to use and HyperLynx needs its
    /// own licence. Its check box asks not to show the notice again.
    /// </summary>
    public class TrialMessage : Melnotro.Controls.Wpf.Window
    {
        public CheckBox CheckboxAgain { get; } = new CheckBox { Content = "Do not show this message again", Margin = new Thickness(0, 8, 0, 8) };

        public TrialMessage()
        {
            Title = "HyperLynx Connector";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var ok = new Button { Content = "OK", Width = 80, HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true };
            ok.Click += (s, e) => Close();
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = "The HyperLynx Connector is free to use.\nHyperLynx itself runs with its own licence.", TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(CheckboxAgain);
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
