/*
 * Moves keyboard focus to the next element below when Enter is released inside a TextBox, using
 * WPF's directional focus traversal from whichever element currently has keyboard focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.ProjectDialogs.UI.Behaviors;


public class TextBoxMoveFocusOnEnterPressed : Behavior<TextBox>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.PreviewKeyUp += this.AssociatedObject_KeyUp;
    }

    protected override void OnDetaching()
    {
        this.AssociatedObject.PreviewKeyUp -= this.AssociatedObject_KeyUp;
        base.OnDetaching();
    }

    private void AssociatedObject_KeyUp(object sender, KeyEventArgs e)
    {
        if(e.Key == Key.Return)
        {
            // The key-up is marked handled only when focus actually moved, so if nothing lies
            // below, the Enter key stays visible to later handlers.
            e.Handled = this.MoveToNextUIElement();
        }
    }

    private bool MoveToNextUIElement()
    {
        var request = new TraversalRequest(FocusNavigationDirection.Down);

        // Gets the element with keyboard focus.
        UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;

        // Change keyboard focus.
        if(elementWithFocus != null && elementWithFocus.MoveFocus(request))
            return true;

        return false;
    }
}
