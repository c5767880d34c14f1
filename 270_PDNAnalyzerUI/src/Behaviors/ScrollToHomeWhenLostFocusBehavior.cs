using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace PDNAnalyzer.UI.Behaviors;

/// <summary>
/// For some reason when TextBox has selection and calling ScrollToHome form TakeFocusAction
/// the effect is not noticed (horizontal scroll doesn't move)
/// After losing focus horizontal scroll works before focusing,
/// I don't know why it happens, therefore this behavior was created.
/// </summary>
public class ScrollToHomeWhenLostFocusBehavior : Behavior<TextBox>
{
    protected override void OnAttached()
    {
        AssociatedObject.LostFocus += AssociatedObjectOnLostFocus;
        
        base.OnAttached();
    }

    /// <summary>
    /// Static handler uses the sender, so one delegate serves every attached TextBox; the text
    /// scrolls back to its start once focus leaves.
    /// </summary>
    private static void AssociatedObjectOnLostFocus(object sender, RoutedEventArgs routedEventArgs)
    {
        (sender as TextBox)?.ScrollToHome();
    }
}
