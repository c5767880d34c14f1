/*
 * Attached properties that copy an element's ActualWidth and ActualHeight into the bindable
 * ObservedWidth and ObservedHeight properties. Setting Observe to true subscribes to SizeChanged
 * and copies the current size at once. Setting it to false unsubscribes.
 */
using System.Windows;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Behaviors
{
  public static class ElementSizeBehavior
  {
    /// <summary>
    /// The change callback runs only when the value actually changes, so setting true twice does
    /// not add a second SizeChanged handler.
    /// </summary>
    public static readonly DependencyProperty ObserveProperty = DependencyProperty.RegisterAttached(
      "Observe",
      typeof(bool),
      typeof(ElementSizeBehavior),
      new FrameworkPropertyMetadata(OnObserveChanged));

    /// <summary>
    /// Stays at the default 0 until Observe is turned on for the element.
    /// </summary>
    public static readonly DependencyProperty ObservedWidthProperty =
      DependencyProperty.RegisterAttached("ObservedWidth", typeof(double), typeof(ElementSizeBehavior));

    public static readonly DependencyProperty ObservedHeightProperty =
      DependencyProperty.RegisterAttached("ObservedHeight", typeof(double), typeof(ElementSizeBehavior));

    public static bool GetObserve(FrameworkElement frameworkElement)
    {
      return (bool)frameworkElement.GetValue(ObserveProperty);
    }

    public static void SetObserve(FrameworkElement frameworkElement, bool observe)
    {
      frameworkElement?.SetValue(ObserveProperty, observe);
    }

    public static double GetObservedWidth(FrameworkElement frameworkElement)
    {
      return (double)frameworkElement.GetValue(ObservedWidthProperty);
    }

    public static void SetObservedWidth(FrameworkElement frameworkElement, double observedWidth)
    {
      frameworkElement?.SetValue(ObservedWidthProperty, observedWidth);
    }

    public static double GetObservedHeight(FrameworkElement frameworkElement)
    {
      return (double)frameworkElement.GetValue(ObservedHeightProperty);
    }

    public static void SetObservedHeight(FrameworkElement frameworkElement, double observedHeight)
    {
      frameworkElement?.SetValue(ObservedHeightProperty, observedHeight);
    }

    private static void OnObserveChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
    {
      // Only FrameworkElement targets are supported; the cast throws for any other
      // DependencyObject.
      var frameworkElement = (FrameworkElement)dependencyObject;

      if ((bool)e.NewValue)
      {
        frameworkElement.SizeChanged += OnSizeChanged;
        // Copies the size right away, because an element that is already laid out may not raise
        // SizeChanged again.
        UpdateObservedSizes(frameworkElement);
      }

      else
      {
        // After unsubscribing, the observed properties keep the last size they were given.
        frameworkElement.SizeChanged -= OnSizeChanged;
      }
    }

    private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      UpdateObservedSizes((FrameworkElement)sender);
    }

    private static void UpdateObservedSizes(FrameworkElement frameworkElement)
    {
      // SetCurrentValue changes the value without replacing a binding set on the property, so a
      // OneWayToSource binding keeps working.
      frameworkElement.SetCurrentValue(ObservedWidthProperty, frameworkElement.ActualWidth);
      frameworkElement.SetCurrentValue(ObservedHeightProperty, frameworkElement.ActualHeight);
    }
  }
}
