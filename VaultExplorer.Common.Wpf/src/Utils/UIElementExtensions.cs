using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace VaultExplorer.Common.Wpf.Utils
{
    public static class UIElementExtensions
    {
        /// <summary>
        /// Moves the keyboard focus to the element's first focusable child; false when there is none.
        /// </summary>
        public static bool TryFocusDirectChild(this UIElement element)
        {
            return element.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        /// <summary>
        /// Gives a dialog (or a view shown in one) the system's dialog font; a window is also kept off
        /// the task bar and centred on its owner.
        /// </summary>
        public static void ApplyDialogsTheme(this FrameworkElement element)
        {
            element.SetValue(TextElement.FontFamilyProperty, SystemFonts.MessageFontFamily);
            element.SetValue(TextElement.FontSizeProperty, SystemFonts.MessageFontSize);
            if (element is Window window)
            {
                window.ShowInTaskbar = false;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
        }
    }
}
