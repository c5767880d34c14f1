/*
 * Attached Command property that runs the command when a scrollable descendant of the element is
 * scrolled to the bottom. Setting the property registers a handler for the bubbling ScrollChanged
 * event. Each event is then filtered by extent, command state and position, and runs are throttled
 * to at most one per second.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public static class ExecuteOnScrollToEnd
{
    /// <summary>
    /// Tolerance passed to IsScrolledToEnd; with 0 the view must be at the exact bottom.
    /// </summary>
    private const double OffsetRows = 0;

    private static readonly TimeSpan SuppressMultipleRunDelay = TimeSpan.FromSeconds(1);
    /// <summary>
    /// Static, so the one-second window is shared by every element using this property rather than
    /// kept per element.
    /// </summary>
    private static DateTime lastFireTime = DateTime.MinValue;

    public static readonly DependencyProperty CommandProperty =
        DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(ExecuteOnScrollToEnd),
            new PropertyMetadata(null, OnCommandPropertyChanged));

    public static ICommand GetCommand(DependencyObject obj)
    {
        return (ICommand)obj.GetValue(CommandProperty);
    }

    public static void SetCommand(DependencyObject obj, ICommand value)
    {
        obj.SetValue(CommandProperty, value);
    }

    private static void OnCommandPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        (sender as UIElement)?.AddHandler(ScrollViewer.ScrollChangedEvent,new ScrollChangedEventHandler(ScrollChanged));
    }

    private static void ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // Ignores unmeasured or empty scroll areas and events with no vertical movement, such as
        // horizontal scrolling.
        if (e.ExtentHeight <= 0 ||
            e.ViewportHeight <= 0 ||
            e.VerticalChange == 0)
        {
            return;
        }

        if (sender is not UIElement uiElement)
        {
            return;
        }

        ICommand command = GetCommand(uiElement);
        if (command == null)
        {
            return;
        }

        // Content that fits inside the viewport cannot scroll, so it never counts as reaching the
        // end.
        if (!(e.ViewportHeight < e.ExtentHeight) || !command.CanExecute(null))
        {
            return;
        }

        if (!IsScrolledToEnd(e.ExtentHeight, e.ViewportHeight, e.VerticalOffset, OffsetRows))
        {
            return;
        }

        var currentTime = DateTime.Now;
        if (currentTime < lastFireTime + SuppressMultipleRunDelay)
        {
            return;
        }

        lastFireTime = currentTime;

        command.Execute(null);
    }

    /// <summary>
    /// Example: extent 1000, viewport 200 and offset 800 give 0, which returns true; offset 790
    /// gives 10, which exceeds a tolerance of 0, so false.
    /// </summary>
    public static bool IsScrolledToEnd(double extentHeight, double viewportHeight, double verticalOffset, double offset)
    {
        return extentHeight - viewportHeight - verticalOffset <= offset;
    }
}
