using System.Windows;
using System.Windows.Interactivity;

namespace PDNAnalyzer.UI.Behaviors;

/// <summary>
/// Set focus to the element, which is set to AssociatedObject
/// when trigger is fired (f.e. MouseEnter, DragEnter ...)
/// </summary>
public class TakeFocusAction : TriggerAction<UIElement>
{
    /// <summary>
    /// The trigger parameter is ignored; only the associated element receives focus.
    /// </summary>
    protected override void Invoke(object parameter)
    {
        AssociatedObject.Focus();
    }
}
