/*
 * Focuses the grid's first row when the grid control is loaded, so the view starts on row 0; the
 * handler is removed on detach.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class GridSelectFirstRowOnLoadBehavior : Behavior<GridControl>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.Loaded += AssociatedObject_Loaded;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.Loaded -= AssociatedObject_Loaded;
        base.OnDetaching();
    }

    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
        AssociatedObject.View.MoveFocusedRow(0);
    }
}
