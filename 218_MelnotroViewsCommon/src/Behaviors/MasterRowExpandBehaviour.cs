/*
 * Keeps a DevExpress grid's master-detail expansion in step with a ShowDetail flag on each row
 * object. Setting the attached property on a TableView hooks the grid's expand and collapse events
 * so they write that flag. It also re-expands rows whose flag is set whenever a new items source
 * is assigned.
 */
using System.Collections.Specialized;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace Melnotro.Views.Common.Behaviors;

/// <summary>
/// Every row item in a grid using the behaviour must implement this, because the handlers cast each
/// row to it and would throw InvalidCastException otherwise.
/// </summary>
public interface IHierarchySource
{
    bool ShowDetail { get; set; }
}

public static class MasterRowExpandedBehaviour
{
    public static readonly DependencyProperty UseExpandedBehaviourProperty =
        DependencyProperty.RegisterAttached("UseExpandedBehaviour", typeof(bool),
            typeof(MasterRowExpandedBehaviour), new FrameworkPropertyMetadata(false, OnPropertyChanged));

    public static void SetUseExpandedBehaviour(DependencyObject o, object value)
    {
        o.SetValue(UseExpandedBehaviourProperty, value);
    }

    public static string GetUseExpandedBehaviour(DependencyObject o)
    {
        return o.GetValue(UseExpandedBehaviourProperty)?.ToString();
    }

    private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TableView view)
        {
            view.Grid.ItemsSourceChanged += (sender, args) =>
            {
                // Expansion is restored only for sources that raise change notifications; any
                // other items source is skipped.
                if (view.Grid.ItemsSource is not INotifyCollectionChanged) return;
                var count = view.Grid.VisibleRowCount;

                // The loop walks visible row indices 0 to count-1 and skips rows that are already
                // expanded.
                for (var i = 0; i < count; i++)
                    if (((IHierarchySource)view.Grid.GetRow(i)).ShowDetail && !view.Grid.IsMasterRowExpanded(i))
                        view.Grid.ExpandMasterRow(i);
            };

            // These handlers record each expand or collapse on the row, and the loop above reads
            // that record back after the source changes.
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
