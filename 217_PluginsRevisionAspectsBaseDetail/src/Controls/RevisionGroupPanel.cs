/*
 * Expander for a revision group whose name, state caption and colour, position flags, scheme depth
 * and level are bindable properties. Its look comes from a theme style keyed by its own type.
 * Collapsing hides every nested panel found below it except the one marked latest in the group,
 * and marks each as having a collapsed parent. Expanding shows them all again and clears that
 * mark.
 */
using System.Windows;
using System.Windows.Media;
using DXP;
using Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Classes;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Controls;

public class RevisionGroupPanel : BasePanel
{
    public static readonly DependencyProperty RevisionGroupNameProperty =
        DependencyProperty.Register(
            nameof(RevisionGroupName),
            typeof (string),
            typeof (RevisionGroupPanel),
            new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty StateCaptionProperty =
        DependencyProperty.Register(
            nameof(StateCaption),
            typeof (string),
            typeof (RevisionGroupPanel),
            new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty StateForegroundProperty =
        DependencyProperty.Register(
            nameof(StateForeground),
            typeof (Brush),
            typeof (RevisionGroupPanel),
            new PropertyMetadata());

    public static readonly DependencyProperty IsFirstInGroupProperty =
        DependencyProperty.Register(
            nameof(IsFirstInGroup),
            typeof (bool),
            typeof (RevisionGroupPanel),
            new PropertyMetadata(false));

    /// <summary>
    /// Defaults to RevisionDepthOne until a binding supplies the real scheme depth.
    /// </summary>
    public static readonly DependencyProperty SchemeDepthProperty =
        DependencyProperty.Register(
            nameof(SchemeDepth),
            typeof (RevisionDepth),
            typeof (RevisionGroupPanel),
            new PropertyMetadata(RevisionDepth.RevisionDepthOne));

    public static readonly DependencyProperty LevelProperty =
        DependencyProperty.Register(nameof(Level),
            typeof (TRevisionLevel),
            typeof (RevisionGroupPanel),
            new PropertyMetadata(TRevisionLevel.Major));

    /// <summary>
    /// Overriding the default style key makes WPF look up the theme style registered for
    /// RevisionGroupPanel instead of using the Expander style.
    /// </summary>
    static RevisionGroupPanel()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof (RevisionGroupPanel),
            new FrameworkPropertyMetadata(typeof (RevisionGroupPanel)));
    }

    public string RevisionGroupName
    {
        get => (string)GetValue(RevisionGroupNameProperty);
        set => SetValue(RevisionGroupNameProperty, value);
    }

    public string StateCaption
    {
        get => (string)GetValue(StateCaptionProperty);
        set => SetValue(StateCaptionProperty, value);
    }

    public Brush StateForeground
    {
        get => (SolidColorBrush)GetValue(StateForegroundProperty);
        set => SetValue(StateForegroundProperty, value);
    }

    public bool IsFirstInGroup
    {
        get => (bool)GetValue(IsFirstInGroupProperty);
        set => SetValue(IsFirstInGroupProperty, value);
    }

    public RevisionDepth SchemeDepth
    {
        get => (RevisionDepth)GetValue(SchemeDepthProperty);
        set => SetValue(SchemeDepthProperty, value);
    }

    public TRevisionLevel Level
    {
        get => (TRevisionLevel)GetValue(LevelProperty);
        set => SetValue(LevelProperty, value);
    }

    /// <summary>
    /// FindElements stops at the first BasePanel on each branch, so only the outermost nested
    /// panels change; panels inside those keep their own visibility. Example: with three revision
    /// panels and only the last flagged IsLatestInGroup, one stays visible after collapse.
    /// </summary>
    protected override void OnCollapsed()
    {
        base.OnCollapsed();

        this.FindElements<BasePanel>(this)
            .ForEach(delegate(BasePanel x)
            {
                x.Visibility = x.IsLatestInGroup
                    ? Visibility.Visible
                    : Visibility.Collapsed;
                x.ParentCollapsed = true;
            });
    }

    /// <summary>
    /// Undoes OnCollapsed for the same set of panels: each becomes visible and loses the
    /// collapsed-parent mark, whatever its IsLatestInGroup value.
    /// </summary>
    protected override void OnExpanded()
    {
        base.OnExpanded();

        this.FindElements<BasePanel>(this)
            .ForEach(delegate(BasePanel x)
            {
                x.Visibility = Visibility.Visible;
                x.ParentCollapsed = false;
            });
    }
}
