/*
 * Copies a grid column's rendered ActualWidth back into its Width. OnAttached binds a private
 * dependency property to the column's ActualWidth, and each change of that property writes the
 * value as a fixed GridColumnWidth; for example, ActualWidth 140 becomes Width 140.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class ColumnWidthTwoWayBindingBehavior : Behavior<GridColumn>
{
    protected static readonly DependencyProperty ColumnActualWidthProperty =
            DependencyProperty.Register
            (
                nameof(ColumnActualWidth),
                typeof(double),
                typeof(ColumnWidthTwoWayBindingBehavior),
                new PropertyMetadata(0.0, OnColumnActualWidthChanged)
            );

    /// <summary>
    /// Set only during OnDetaching so that resetting the bound property does not reach the column.
    /// </summary>
    private bool isDetaching;

    private static void OnColumnActualWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var behavior = (ColumnWidthTwoWayBindingBehavior)d;
        if (behavior.isDetaching)
            return;
        ((DependencyObject)behavior.AssociatedObject).SetValue(BaseColumn.WidthProperty, new GridColumnWidth((double)e.NewValue));
    }

    protected double ColumnActualWidth
    {
        get { return (double)GetValue(ColumnActualWidthProperty); }
        set { SetValue(ColumnActualWidthProperty, value); }
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        BindingOperations.SetBinding(this, ColumnActualWidthProperty, new Binding("ActualWidth") { Source = AssociatedObject });
    }

    protected override void OnDetaching()
    {
        isDetaching = true;
        // Clearing drops the binding and returns the property to its 0.0 default, which raises the
        // change callback; without the flag the column would be given a width of 0.
        ClearValue(ColumnActualWidthProperty);
        isDetaching = false;
        base.OnDetaching();
    }
}
