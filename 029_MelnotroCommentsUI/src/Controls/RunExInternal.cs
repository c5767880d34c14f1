namespace Melnotro.Comments.UI.Controls;

using System.Windows;
using System.Windows.Documents;

/// <summary>
/// A run of a comment's text that carries a data context (its comment) and is shown highlighted
/// when it names a mention.
/// </summary>
public class RunExInternal : Run
{
    public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register(
        nameof(IsHighlighted), typeof(bool), typeof(RunExInternal), new PropertyMetadata(false));

    public bool IsHighlighted
    {
        get => (bool)GetValue(IsHighlightedProperty);
        set => SetValue(IsHighlightedProperty, value);
    }
}
