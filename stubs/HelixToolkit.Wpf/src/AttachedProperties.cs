// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): the name attached to a model.
using System.Windows;

namespace HelixToolkit.Wpf
{
    public static class AttachedProperties
    {
        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached(
            "Name", typeof(string), typeof(AttachedProperties), new PropertyMetadata(null));

        public static string GetName(DependencyObject obj) => (string)obj.GetValue(NameProperty);

        public static void SetName(DependencyObject obj, string value) => obj.SetValue(NameProperty, value);
    }
}
