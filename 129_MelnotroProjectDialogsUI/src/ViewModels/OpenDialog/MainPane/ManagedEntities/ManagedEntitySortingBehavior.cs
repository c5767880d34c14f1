/*
 * Keeps folder rows ahead of project rows whenever the attached grid sorts, in either direction.
 * Each comparison reads both rows from the grid's item source and settles only mixed
 * folder/project pairs.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using DevExpress.Data;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using System.Windows;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;

public class ManagedEntitySortingBehavior : Behavior<GridControl>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.CustomColumnSort += OnCustomColumnSort;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.CustomColumnSort -= OnCustomColumnSort;
        
        base.OnDetaching();
    }
    
    private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
        // The event's row indices point into the source list, so rows are read from ItemsSource
        // rather than through grid row handles.
        var entities = (Melnotro.Controls.Wpf.ObservableCollectionEx<ManagedEntityViewModel>)AssociatedObject.ItemsSource;
        
        if (entities[e.ListSourceRowIndex1] is FolderViewModel && entities[e.ListSourceRowIndex2] is ProjectViewModel)
        {
            // The grid inverts the result for descending order, so it is pre-inverted here to keep
            // folders leading in both ascending and descending order.
            e.Result = e.SortOrder == ColumnSortOrder.Descending ? 1 : -1;
            e.Handled = true;
        }
        
        // When both rows are the same kind, Handled stays false and the grid compares the column
        // values itself.
        if (entities[e.ListSourceRowIndex1] is ProjectViewModel && entities[e.ListSourceRowIndex2] is FolderViewModel)
        {
            e.Result = e.SortOrder == ColumnSortOrder.Descending ? -1 : 1;
            e.Handled = true;
        }
    }
}
