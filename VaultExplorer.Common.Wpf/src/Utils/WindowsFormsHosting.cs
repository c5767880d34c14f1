using System.Windows;
using System.Windows.Forms.Integration;

namespace VaultExplorer.Common.Wpf.Utils
{
    /// <summary>
    /// A Windows Forms control (a preview's viewer) shown in a WPF view: bound to a host's HostedControl,
    /// it becomes the host's child.
    /// </summary>
    public static class WindowsFormsHosting
    {
        public static readonly DependencyProperty HostedControlProperty = DependencyProperty.RegisterAttached(
            "HostedControl", typeof(System.Windows.Forms.Control), typeof(WindowsFormsHosting),
            new PropertyMetadata(null, (d, e) =>
            {
                if (d is WindowsFormsHost host)
                    host.Child = e.NewValue as System.Windows.Forms.Control;
            }));

        public static System.Windows.Forms.Control GetHostedControl(DependencyObject element) => (System.Windows.Forms.Control)element.GetValue(HostedControlProperty);

        public static void SetHostedControl(DependencyObject element, System.Windows.Forms.Control value) => element.SetValue(HostedControlProperty, value);
    }
}
