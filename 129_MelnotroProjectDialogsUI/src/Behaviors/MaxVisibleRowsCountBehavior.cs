/*
 * Computes how many rows fit into a grid table view's height and publishes the count in
 * MaxVisibleRowsCount. The count is recalculated on Loaded and on every height change, from the
 * view's ActualHeight and the RowHeight supplied to the behavior.
 */
using System;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class MaxVisibleRowsCountBehavior : Behavior<GridTableView>
{
    public static readonly DependencyProperty MaxVisibleRowsCountProperty = DependencyProperty.RegisterAttached("MaxVisibleRowsCount", typeof(int), typeof(MaxVisibleRowsCountBehavior), new FrameworkPropertyMetadata(0));
    public static readonly DependencyProperty RowHeightProperty = DependencyProperty.RegisterAttached("RowHeight", typeof(double), typeof(MaxVisibleRowsCountBehavior), new FrameworkPropertyMetadata(0.0));

    /// <summary>
    /// The same object as AssociatedObject, kept so that OnDetaching removes the handlers from the
    /// view they were added to.
    /// </summary>
    private GridTableView tableView;

    public int MaxVisibleRowsCount
    {
        get => (int)GetValue(MaxVisibleRowsCountProperty);
        set => SetValue(MaxVisibleRowsCountProperty, value);
    }

    public double RowHeight
    {
        get => (double)GetValue(RowHeightProperty);
        set => SetValue(RowHeightProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        tableView = AssociatedObject;
        if (tableView != null)
        {
            tableView.Loaded += TableViewOnLoaded;
            tableView.SizeChanged += TableViewOnSizeChanged;
        }
    }

    protected override void OnDetaching()
    {
        if (tableView != null)
        {
            tableView.Loaded -= TableViewOnLoaded;
            tableView.SizeChanged -= TableViewOnSizeChanged;
        }

        base.OnDetaching();
    }

    private void TableViewOnLoaded(object sender, RoutedEventArgs e)
    {
        CalculateMaxVisibleRowsCount();
    }

    private void TableViewOnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (e.HeightChanged)
        {
            CalculateMaxVisibleRowsCount();
        }
    }

    private void CalculateMaxVisibleRowsCount()
    {
        // Reset first, so every early return below leaves 0 rather than a stale count.
        MaxVisibleRowsCount = 0;

        // A RowHeight of 0 would divide to infinity, and a zero or NaN height means the view has
        // not been measured yet.
        if (tableView == null || RowHeight == 0.0 || double.IsNaN(tableView.ActualHeight) || Math.Abs(tableView.ActualHeight) == 0.0)
        {
            return;
        }

        // Ceiling counts a partly visible row: ActualHeight 250 with RowHeight 24 gives 10.42, so
        // 11. A change to RowHeight alone does not trigger this calculation.
        MaxVisibleRowsCount = Convert.ToInt32(Math.Ceiling(tableView.ActualHeight / RowHeight));
    }
}
