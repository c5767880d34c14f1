/*
 * Scrolls a DevExpress grid row into view when a bound boolean reaches a chosen value. The
 * behavior is attached to an element inside a row. When TriggerBoolProperty changes to a value
 * equal to TargetValue, the change callback treats the element's DataContext as RowData and asks
 * that row's view to scroll to it.
 */
using System.Windows;
using System.Windows.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews.Behaviors;

public class TableViewRowScrollIntoViewOnValueTriggerBehavior : Behavior<FrameworkElement>
{
    public static readonly DependencyProperty TriggerBoolPropertyProperty = DependencyProperty.Register(
        nameof(TriggerBoolProperty),
        typeof(bool),
        typeof(TableViewRowScrollIntoViewOnValueTriggerBehavior),
        new PropertyMetadata(false, TriggerPropertyChangedCallback)
    );

    public static readonly DependencyProperty TargetValueProperty =
        DependencyProperty.Register(nameof(TargetValue),
            typeof(bool),
            typeof(TableViewRowScrollIntoViewOnValueTriggerBehavior),
            new PropertyMetadata(false)
        );
    /// <summary>
    /// Runs only when the value actually changes, so with both defaults false nothing happens until
    /// the trigger moves. For example, with TargetValue true, a change from false to true scrolls
    /// and a change from true to false returns early.
    /// </summary>
    private static void TriggerPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var newNewValue = e.NewValue;

        if (newNewValue is not bool triggerBoolProperty)
        {
            return;
        }

        if (d is not TableViewRowScrollIntoViewOnValueTriggerBehavior behavior)
        {
            return;
        }

        if (triggerBoolProperty != behavior.TargetValue)
        {
            return;
        }

        // Returns when the behavior is not attached or the element is not inside a grid row,
        // because RowData supplies both the view and the row.
        if (behavior.AssociatedObject?.DataContext is not RowData rowData)
        {
            return;
        }

        var grid = rowData.View;

        if (rowData.Row == null || grid == null)
        {
            return;
        }

        rowData.View.ScrollIntoView(rowData.Row);
    }

    public bool TriggerBoolProperty
    {
        get => (bool)GetValue(TriggerBoolPropertyProperty);
        set => SetValue(TriggerBoolPropertyProperty, value);
    }

    public bool TargetValue
    {
        get => (bool)GetValue(TargetValueProperty);
        set => SetValue(TargetValueProperty, value);
    }
}
