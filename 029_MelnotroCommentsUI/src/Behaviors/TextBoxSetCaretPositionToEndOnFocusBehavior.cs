/*
 * Moves a TextBox's caret to the end of its text each time the box gains keyboard focus, so typing
 * continues after the existing text.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Melnotro.Comments.UI.Behaviors
{
    public class TextBoxSetCaretPositionToEndOnFocusBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.GotKeyboardFocus += AssociatedObject_GotKeyboardFocus;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unsubscribing here ensures the handler does not keep firing for the TextBox once the
            // behavior is removed.
            AssociatedObject.GotKeyboardFocus -= AssociatedObject_GotKeyboardFocus;
        }

        private void AssociatedObject_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is TextBox tbox)
            {
                // Text.Length is one past the last character; for "abc" the index is 3, which
                // places the caret after the c.
                tbox.CaretIndex = tbox.Text.Length;
                tbox.ScrollToEnd();
                tbox.Focus();
            }
        }
    }
}
