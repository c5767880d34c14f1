/*
 * Attached property that keeps each master row's expansion in a DevExpress TableView in step with
 * the row's IHierarchySource.ShowDetail flag. When the property changes on a TableView, it
 * subscribes handlers to the view's grid. A newly assigned items source reopens every row flagged
 * to show detail. User expansions and collapses write the flag back.
 */
using System.Collections.Specialized;
using System.Windows;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels;
using DevExpress.Xpf.Grid;

namespace Melnotro.Sch.SchematicDialogs.UI.Behaviours;

public static class MasterRowExpandedBehaviour
{
    public static readonly DependencyProperty UseExpandedBehaviourProperty =
        DependencyProperty.RegisterAttached("UseExpandedBehaviour", typeof(bool), typeof(MasterRowExpandedBehaviour),
            new FrameworkPropertyMetadata(false, OnPropertyChanged));

    public static void SetUseExpandedBehaviour(DependencyObject o, object value)
    {
        o.SetValue(UseExpandedBehaviourProperty, value);
    }

    public static string? GetUseExpandedBehaviour(DependencyObject o)
    {
        return (string?)o.GetValue(UseExpandedBehaviourProperty);
    }

    private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TableView view)
        {
            // Expansion is restored only when a new items source is assigned, and only if that
            // source raises collection-change notifications; other sources are left as the grid
            // draws them.
            view.Grid.ItemsSourceChanged += (_, _) =>
            {
                if (view.Grid.ItemsSource is not INotifyCollectionChanged)
                {
                    return;
                }
                var rowsCount = view.Grid.VisibleRowCount;
                for (var i = 0; i < rowsCount; i++)
                {
                    // Every visible row is cast to IHierarchySource, so a row type that does not
                    // implement it throws here.
                    var rowData = (IHierarchySource)view.Grid.GetRow(i);
                    // Rows that should stay closed, or are already open, are skipped.
                    if (!rowData.ShowDetail || view.Grid.IsMasterRowExpanded(i))
                    {
                        continue;
                    }
                    view.Grid.ExpandMasterRow(i);
                }
            };
            // These two handlers run on every user toggle, so ShowDetail survives the next
            // items-source change.
            view.Grid.MasterRowExpanded += OnMasterRowExpanded;
            view.Grid.MasterRowCollapsed += OnMasterRowCollapsed;
        }
    }

    private static void OnMasterRowCollapsed(object sender, RowEventArgs e)
    {
        ((IHierarchySource)e.Row).ShowDetail = false;
    }

    private static void OnMasterRowExpanded(object sender, RowEventArgs e)
    {
        ((IHierarchySource)e.Row).ShowDetail = true;
    }
}
