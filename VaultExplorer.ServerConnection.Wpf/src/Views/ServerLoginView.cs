using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VaultExplorer.ServerConnection.Wpf.Views
{
    /// <summary>
    /// The sign-in panel (no XAML of it is in the tree): a sign-in button while the user is signed
    /// out, else the servers to connect to, over its ServerLoginViewModel.
    /// </summary>
    public class ServerLoginView : UserControl
    {
        public ServerLoginView()
        {
            var panel = new StackPanel { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            var signIn = new Button { Content = "Sign In" };
            signIn.SetBinding(Button.CommandProperty, new Binding("SignInCommand"));
            var servers = new ItemsControl();
            servers.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Servers"));
            servers.DisplayMemberPath = "Name";
            panel.Children.Add(signIn);
            panel.Children.Add(servers);
            Content = panel;
        }
    }
}
