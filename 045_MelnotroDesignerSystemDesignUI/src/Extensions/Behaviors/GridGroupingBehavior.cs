/*
 * Groups an attached DevExpress GridControl by its first column, and applies that again every time
 * the grid's items source changes.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Melnotro.Designer.SystemDesign.UI.Extensions.Behaviors;

public class GridGroupingBehavior : Behavior<GridControl>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.ItemsSourceChanged += OnAssociatedObjectItemsSourceChanged;
    }

    private void OnAssociatedObjectItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
    {
        // A grid with no columns yet is left ungrouped.
        if (AssociatedObject.Columns.Count > 0)
        {
            AssociatedObject.Columns[0].GroupIndex = 0;
        }
    }
}
