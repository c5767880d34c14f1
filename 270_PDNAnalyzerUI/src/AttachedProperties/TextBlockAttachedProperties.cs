using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.AttachedProperties;

/// <summary>
/// A TextBlock with AutoTooltip set to true shows a tooltip only while its text is cut off, and the
/// check is repeated on every size change.
/// </summary>
public static class TextBlockAttachedProperties
{
    /// <summary>
    /// Defaults to false; the change callback adds or removes the SizeChanged handler.
    /// </summary>
    public static readonly DependencyProperty AutoTooltipProperty = DependencyProperty.RegisterAttached(
        "AutoTooltip",
        typeof(bool),
        typeof(TextBlockAttachedProperties),
        new PropertyMetadata(false, OnAutoTooltipPropertyChanged)
    );

    /// <summary>
    /// Should be set on true
    /// </summary>
    /// <param name="dependencyObject">DependencyObject that the attached property will be bound to</param>
    /// <param name="value">New value</param>
    public static void SetAutoTooltip(DependencyObject dependencyObject, bool value)
    {
        dependencyObject.SetValue(AutoTooltipProperty, value);
    }

    /// <summary>
    /// Get the current AutoTooltip value
    /// </summary>
    /// <param name="dependencyObject">Is the current dependency object that the value will be retrieved from.</param>
    /// <returns>Returns the value of the AutoTooltip</returns>
    public static bool GetAutoTooltip(DependencyObject dependencyObject)
    {
        return (bool)dependencyObject.GetValue(AutoTooltipProperty);
    }

    /// <summary>
    /// Check AutoTooltip attached property and update ToolTip attached property
    /// </summary>
    private static void OnAutoTooltipPropertyChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
        // Other element types are ignored, so setting the property on them has no effect.
        if (dependencyObject is not TextBlock textBlock)
        {
            return;
        }

        if ((bool)eventArgs.NewValue)
        {
            // Checked once immediately, because no SizeChanged may follow if the size never
            // changes.
            SetTooltipBasedOnTrimmingState(textBlock);
            textBlock.SizeChanged += OnTextBlockSizeChanged;
        }
        else
        {
            textBlock.SizeChanged -= OnTextBlockSizeChanged;
        }
    }

    /// <summary>
    /// Update ToolTip attached property based on internal content size
    /// </summary>
    private static void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs eventArgs)
    {
        if (sender is TextBlock textBlock)
        {
            SetTooltipBasedOnTrimmingState(textBlock);
        }
    }

    /// <summary>
    /// Set the tool tip when the text is trimmed, otherwise clear it
    /// </summary>
    private static void SetTooltipBasedOnTrimmingState(TextBlock textBlock)
    {
        // The text counts as trimmed when the arranged width is below the unconstrained desired width. Example:
        // desired 120, actual 80 gives a tooltip; actual 120 clears it.
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        bool isTrimmed = textBlock.ActualWidth < textBlock.DesiredSize.Width;
        // A custom AutoTooltipText takes precedence; when it is null the tooltip repeats the Text
        // itself.
        string tooltipText = GetAutoTooltipText(textBlock) ?? textBlock.Text;
        ToolTipService.SetToolTip(textBlock, isTrimmed ? tooltipText : null);
    }

    /// <summary>
    /// Set the custom AutoTooltipText value
    /// </summary>
    /// <param name="dependencyObject">DependencyObject that the attached property will be bound to</param>
    /// <param name="value">New value</param>
    public static void SetAutoTooltipText(DependencyObject dependencyObject, string value)
    {
        dependencyObject.SetValue(AutoTooltipTextProperty, value);
    }

    /// <summary>
    /// Get the current AutoTooltipText value
    /// </summary>
    /// <param name="dependencyObject">Is the current dependency object that the value will be retrieved from.</param>
    /// <returns>Returns the value of the AutoTooltipText</returns>
    public static string GetAutoTooltipText(DependencyObject dependencyObject)
    {
        return (string)dependencyObject.GetValue(AutoTooltipTextProperty);
    }

    /// <summary>
    /// Defaults to null, so the tooltip uses the TextBlock's own Text unless this is set.
    /// </summary>
    public static readonly DependencyProperty AutoTooltipTextProperty =
        DependencyProperty.RegisterAttached(
            "AutoTooltipText",
            typeof(string),
            typeof(TextBlockAttachedProperties),
            new PropertyMetadata(null)
        );
}
