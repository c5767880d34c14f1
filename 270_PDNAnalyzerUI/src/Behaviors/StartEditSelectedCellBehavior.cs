using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace PDNAnalyzer.UI.Behaviors;

/// <summary>
/// Register this Behavior on DataGrid and set BeginEdit to the CurrentCell
/// when this cell became focused
/// </summary>
public class StartEditSelectedCellBehavior : Behavior<DataGridCell>
{
    protected override void OnAttached()
    {
        AssociatedObject.Selected += AssociatedObjectOnSelected;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.Selected -= AssociatedObjectOnSelected;
    }

    /// <summary>
    /// Selecting the cell puts it straight into edit mode, so the user never needs a second click
    /// or key press.
    /// </summary>
    private void AssociatedObjectOnSelected(object sender, RoutedEventArgs e)
    {
        AssociatedObject.IsEditing = true;
    }
}
