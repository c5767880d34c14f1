using System.Windows;
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Controls.Wpf.Extensions;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Names an element's help topic by the server that owns it and the topic name; setting either
    /// gives the element the <see cref="HelpKey"/> that <see cref="HelpWindowDecorator"/> would.
    /// </summary>
    public static class Help
    {
        public static readonly DependencyProperty ServerNameProperty = DependencyProperty.RegisterAttached(
            "ServerName", typeof(string), typeof(Help), new PropertyMetadata(null, OnChanged));

        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached(
            "Name", typeof(string), typeof(Help), new PropertyMetadata(null, OnChanged));

        public static string GetServerName(DependencyObject element) => (string)element.GetValue(ServerNameProperty);

        public static void SetServerName(DependencyObject element, string value) => element.SetValue(ServerNameProperty, value);

        public static string GetName(DependencyObject element) => (string)element.GetValue(NameProperty);

        public static void SetName(DependencyObject element, string value) => element.SetValue(NameProperty, value);

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, HelpKey> Preferences = new();

        /// <summary>Names the help topic of a preferences page (an options form of the host).</summary>
        public static void RegisterHelpPreference(object page, string serverName, string name)
        {
            Preferences.Remove(page);
            Preferences.Add(page, new HelpKey(serverName, name));
        }

        /// <summary>The help topic a preferences page was registered with; null when none.</summary>
        public static HelpKey GetHelpPreference(object page) => Preferences.TryGetValue(page, out var key) ? key : null;

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element && GetServerName(d) != null)
                new HelpWindowDecorator(new HelpKey(GetServerName(d), GetName(d))).ApplyTo(element);
        }
    }
}
