/*
 * Code-behind for the measurement table that turns input into view model calls. A row click
 * selects its measurement with the Ctrl and Shift state, a value click selects that value, and the
 * clear handler passes a null measurement with the same modifiers. Ctrl+A selects all and Ctrl+C
 * copies. The view model is whatever DataContext holds, so handlers using ?. do nothing without
 * one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.SimData.DocumentViews.ViewModels;
using Melnotro.SimData.DocumentViews.Model;

namespace Melnotro.SimData.DocumentViews.Views.Controls;

public partial class ExpressionMeasurementTable : UserControl
{
    public ExpressionMeasurementTable()
    {
        InitializeComponent();
    }

    public ExpressionMeasurementTableViewModel ViewModel => DataContext as ExpressionMeasurementTableViewModel;

    private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
    {
        // Marking the request handled keeps ancestors such as a ScrollViewer from scrolling to the
        // element that asked to be brought into view.
        e.Handled = true;
    }

    private void OnItemsControlSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (sender is not ItemsControl control)
            return;

        // Re-measures the items control against its new actual size so its layout follows the
        // change.
        var availableSpace = new Size(control.ActualWidth, control.ActualHeight);
        control.Measure(availableSpace);
    }

    private void OnSelectExpressionMeasurement(object sender, MouseButtonEventArgs e)
    {
        // Works only when the sender is a Border whose Child is a Grid carrying the measurement as
        // DataContext; otherwise null is passed on.
        var expressionMeasurement = ((sender as Border)?.Child as Grid)?.DataContext as ExpressionMeasurement;
        var isCtrlKeyDown = Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
        var isShiftKeyDown = Keyboard.Modifiers.HasFlag(ModifierKeys.Shift);
        ViewModel?.SelectExpressionMeasurementWithModifier(expressionMeasurement, isCtrlKeyDown, isShiftKeyDown);
        // Taking focus routes later key presses such as Ctrl+A and Ctrl+C to this control; Handled
        // stops the click bubbling to ancestor handlers.
        Focus();
        e.Handled = true;
    }

    private void OnSelectExpressionMeasurementValue(object sender, MouseButtonEventArgs e)
    {
        var textBlock = sender as Melnotro.Controls.Wpf.TextBlock;
        // The measurement comes from the nearest Grid ancestor of the text block, and the value
        // from the Tag on that text block.
        var expressionMeasurement = FindParent<Grid>(textBlock)?.DataContext as ExpressionMeasurement;
        var valueInfo = textBlock?.Tag as ExpressionMeasurement.ValueInfo;
        ViewModel?.SelectExpressionMeasurementValue(expressionMeasurement, valueInfo);
    }

    private void OnClearExpressionMeasurementSelection(object sender, MouseButtonEventArgs e)
    {
        var isCtrlKeyDown = Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
        var isShiftKeyDown = Keyboard.Modifiers.HasFlag(ModifierKeys.Shift);
        ViewModel?.SelectExpressionMeasurementWithModifier(null, isCtrlKeyDown, isShiftKeyDown);
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // Without Ctrl no key is acted on, other keys with Ctrl are ignored, and the event is
        // never marked handled.
        if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            return;

        switch (e.Key)
        {
            case Key.A:
                ViewModel.SelectAll();
                break;
            case Key.C:
                ViewModel.CopySelected();
                break;
        }
    }

    /// <summary>
    /// Walks visual parents upward and returns the first of type T, never the child itself; null
    /// for a null child or when the root is reached without a match.
    /// </summary>
    private T FindParent<T>(DependencyObject child) where T : DependencyObject
    {
        if (child is null)
            return null;

        DependencyObject parentObject = VisualTreeHelper.GetParent(child);

        if (parentObject is null)
            return null;

        if (parentObject is T parent)
            return parent;

        return FindParent<T>(parentObject);
    }
}
