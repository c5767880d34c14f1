/*
 * Registers an attached string property, ErrorText, that any UIElement can carry. It defaults to
 * an empty string and is read and written through the static Get/Set pair that WPF's
 * attached-property pattern looks for.
 */
using System.Windows;

namespace ComponentSync.Server.Utility
{
    public class AttachedError : DependencyObject
    {
        public static readonly DependencyProperty ErrorTextProperty =
            DependencyProperty.RegisterAttached("ErrorText", typeof(string), typeof(AttachedError), new PropertyMetadata(string.Empty));

        public static void SetErrorText(UIElement element, string value)
        {
            element.SetValue(ErrorTextProperty, value);            
        }

        public static string GetErrorText(UIElement element)
        {
            return (string)element.GetValue(ErrorTextProperty);
        }
    }
}
