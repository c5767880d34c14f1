using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Represents an base control that presents a preview to show a title and count.
/// </summary>
public class PreviewControl : UserControl
{
    /// <summary>
    /// Whether name of preview is highlighted.
    /// </summary>
    public static readonly DependencyProperty IsNameHighlightedProperty = DependencyProperty.Register(
        nameof(IsNameHighlighted), typeof(bool), typeof(PreviewControl), new PropertyMetadata(false));

    /// <summary>
    /// Brush of preview highlight.
    /// </summary>
    public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register(
        nameof(HighlightBrush), typeof(Brush), typeof(PreviewControl), new PropertyMetadata(null));

    /// <summary>
    /// Whether to hide the edit selected preview button.
    /// </summary>
    public static readonly DependencyProperty HideEditButtonProperty = DependencyProperty.Register(
        nameof(HideEditButton), typeof(bool), typeof(PreviewControl), new PropertyMetadata(false));

    /// <summary>
    /// Whether name of preview is highlighted.
    /// </summary>
    public bool IsNameHighlighted
    {
        // Defaults to false; when true the preview name is shown highlighted.
        get => (bool)GetValue(IsNameHighlightedProperty);
        set => SetValue(IsNameHighlightedProperty, value);
    }

    /// <summary>
    /// Brush of preview highlight.
    /// </summary>
    public Brush HighlightBrush
    {
        // Defaults to null; derived previews bind their highlight to this brush.
        get => (Brush)GetValue(HighlightBrushProperty);
        set => SetValue(HighlightBrushProperty, value);
    }

    /// <summary>
    /// Whether to hide the toggle edit button.
    /// </summary>
    public bool HideEditButton
    {
        // Defaults to false, so the edit button is shown unless hidden explicitly.
        get => (bool)GetValue(HideEditButtonProperty);
        set => SetValue(HideEditButtonProperty, value);
    }
}
