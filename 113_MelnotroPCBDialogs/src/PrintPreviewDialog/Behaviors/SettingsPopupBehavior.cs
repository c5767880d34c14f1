/*
 * Manages keyboard focus for a settings popup. On open it remembers the focused element and moves
 * focus to the first focusable tab stop inside the popup. Pressing Enter returns focus to the
 * remembered element and closes the popup, and the remembered element is cleared when the popup
 * closes.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Behaviors
{
    public class SettingsPopupBehavior: Behavior<Popup>
    {
        IInputElement elementToReturnFocusOnClose;

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Opened += Popup_Opened;
            AssociatedObject.KeyDown += Popup_KeyDown;
            AssociatedObject.Closed += Popup_Closed;
        }

        private void Popup_Closed(object sender, System.EventArgs e)
        {
            // Cleared so that a later Enter cannot refocus an element remembered from an earlier
            // opening.
            elementToReturnFocusOnClose = null;
        }

        private void Popup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (elementToReturnFocusOnClose is not null)
                {
                    // Focus is restored before the popup closes; if nothing was focused at open
                    // time, focus is left where it is.
                    Keyboard.Focus(elementToReturnFocusOnClose);
                }

                AssociatedObject.IsOpen = false;
                e.Handled = true;
            }
        }

        void Popup_Opened(object sender, System.EventArgs e)
        {
            var popup = (Popup)sender;
            elementToReturnFocusOnClose = Keyboard.FocusedElement;
            Keyboard.Focus(FindFocusableInputControl((UIElement)popup.Child));
        }

        /// <summary>
        /// Depth-first over the logical tree, returning the element itself when it is focusable and
        /// a tab stop, otherwise the first such descendant, or null when none exists.
        /// </summary>
        IInputElement FindFocusableInputControl(UIElement uiElem)
        {
            if (uiElem.Focusable && KeyboardNavigation.GetIsTabStop(uiElem))
            {
                return uiElem as IInputElement;
            }

            foreach (var child in LogicalTreeHelper.GetChildren(uiElem))
            {
                if (child is not UIElement childElem)
                {
                    continue;
                }

                var resultElem = FindFocusableInputControl(childElem);
                if (resultElem is not null)
                {
                    return resultElem;
                }
            }

            return null;
        }
    }
}
