using System.Windows;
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
    }
}
