/*
 * Expander for one revision, with a bindable revision name and a theme style keyed by its own
 * type. Collapsing leaves visible only the state controls flagged latest in the revision, and
 * expanding shows all of them again.
 */
using System.Windows;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Controls;

public class RevisionPanel : BasePanel
{
    public static readonly DependencyProperty RevisionNameProperty =
        DependencyProperty.Register(
            nameof(RevisionName),
            typeof (string),
            typeof (RevisionPanel),
            new PropertyMetadata(string.Empty));

    static RevisionPanel()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof (RevisionPanel),
            new FrameworkPropertyMetadata(typeof (RevisionPanel)));
    }

    public string RevisionName
    {
        get => (string)GetValue(RevisionNameProperty);
        set => SetValue(RevisionNameProperty, value);
    }

    /// <summary>
    /// Unlike the group panel, this does not set ParentCollapsed, and it reaches only the outermost
    /// StateControl on each visual branch.
    /// </summary>
    protected override void OnCollapsed()
    {
        base.OnCollapsed();

        this.FindElements<StateControl>(this)
            .ForEach(delegate(StateControl x)
            {
                x.Visibility = x.IsLatestInRevision
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            });
    }

    protected override void OnExpanded()
    {
        base.OnExpanded();

        this.FindElements<StateControl>(this)
            .ForEach(delegate(StateControl x)
            {
                x.Visibility = Visibility.Visible;
            });
    }
}
