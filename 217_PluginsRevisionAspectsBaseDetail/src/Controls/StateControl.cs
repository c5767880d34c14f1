using System.Windows;
using System.Windows.Controls;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Controls;

/// <summary>
/// One lifecycle state of a revision in the lifecycle view; a collapsed revision panel keeps only the
/// revision's latest state visible.
/// </summary>
public class StateControl : Control
{
    public static readonly DependencyProperty IsLatestInRevisionProperty =
        DependencyProperty.Register(
            nameof(IsLatestInRevision),
            typeof(bool),
            typeof(StateControl),
            new PropertyMetadata(false));

    public bool IsLatestInRevision
    {
        get => (bool)GetValue(IsLatestInRevisionProperty);
        set => SetValue(IsLatestInRevisionProperty, value);
    }
}
