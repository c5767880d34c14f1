/*
 * Keeps a toggling link button in sync with the IsExpanded flags of the block groups in a list of
 * component targets, counting only the items whose IsRoutingDetected equals IsRoutingCriteria.
 * When the list is assigned, the behavior subscribes to each item's BlockGroup and recomputes the
 * button when a group's IsExpanded changes. When the button is toggled, its value is written to
 * every matching group. The shared isRecalculationInProgress flag is honoured in both directions,
 * so a write in one direction does not start the other.
 */
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Behaviors;

internal class ExpandCollapseGroupBehavior : Behavior<LinkButton>
{
    /// <summary>
    /// Only PcbComponentTargetViewModel entries take part. On change, subscriptions move from the
    /// old list to the new one, but the button state is not recomputed here; that happens on attach
    /// or on the next IsExpanded change.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
        nameof(ItemsSource), typeof(IList), typeof(ExpandCollapseGroupBehavior),
        new PropertyMetadata(null, OnItemsSourceCollectionChanged));

    /// <summary>
    /// Items whose IsRoutingDetected equals this value form the group. It defaults to false.
    /// </summary>
    public static readonly DependencyProperty IsRoutingCriteriaProperty = DependencyProperty.Register(
        nameof(IsRoutingCriteria), typeof(bool), typeof(ExpandCollapseGroupBehavior),
        new PropertyMetadata(default(bool)));

    private bool isRecalculationInProgress;

    public bool IsRoutingCriteria
    {
        get => (bool)GetValue(IsRoutingCriteriaProperty);
        set => SetValue(IsRoutingCriteriaProperty, value);
    }

    public IList ItemsSource
    {
        get => (IList)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    private static void OnItemsSourceCollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ExpandCollapseGroupBehavior behavior)
        {
            behavior.TrySubscribeToCollectionChanged(e.OldValue as IList, e.NewValue as IList);
        }
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        // The initial state is set before the toggle handlers are attached, so it is not written
        // back to the groups.
        UpdateStateOfLinkButton();

        AssociatedObject.Checked += OnLinkButtonChecked;
        AssociatedObject.Unchecked += OnLinkButtonChecked;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.Checked -= OnLinkButtonChecked;
        AssociatedObject.Unchecked -= OnLinkButtonChecked;
        // Passing null as the new list only removes the current subscriptions.
        TrySubscribeToCollectionChanged(ItemsSource, null);
        base.OnDetaching();
    }

    private void TrySubscribeToCollectionChanged(IList oldValue, IList newValue)
    {
        if (oldValue != null)
        {
            UnsubscribeFromCollectionChanged(oldValue);
        }

        if (newValue != null)
        {
            SubscribeToCollectionChanged(newValue);
        }
    }

    private void SubscribeToCollectionChanged(IList newValue)
    {
        // Items added to the list after assignment are not watched, and items with a null
        // BlockGroup are skipped.
        foreach (var item in newValue.OfType<PcbComponentTargetViewModel>())
        {
            if (item.BlockGroup != null)
            {
                item.BlockGroup.PropertyChanged += OnComponentPropertyChanged;
            }
        }
    }

    private void UnsubscribeFromCollectionChanged(IList oldValue)
    {
        foreach (var item in oldValue.OfType<PcbComponentTargetViewModel>())
        {
            if (item.BlockGroup != null)
            {
                item.BlockGroup.PropertyChanged -= OnComponentPropertyChanged;
            }
        }
    }

    private void OnComponentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only IsExpanded changes trigger a recomputation.
        if (string.Equals(e.PropertyName, nameof(PcbComponentTargetGroupViewModel.IsExpanded)))
        {
            UpdateStateOfLinkButton();
        }
    }

    private void OnLinkButtonChecked(object sender, RoutedEventArgs e)
    {
        // While UpdateStateOfLinkButton is setting the button, any toggle event it raises here
        // returns early, so the recomputed state is not pushed back to the groups.
        if (ItemsSource == null || isRecalculationInProgress)
        {
            return;
        }

        // Each IsExpanded write raises PropertyChanged. The flag keeps UpdateStateOfLinkButton
        // from running for every group during this loop.
        isRecalculationInProgress = true;

        try
        {
            foreach (var item in ItemsSource.OfType<PcbComponentTargetViewModel>())
            {
                if (item.IsRoutingDetected == IsRoutingCriteria)
                {
                    // A null button state collapses the matching groups.
                    item.BlockGroup.IsExpanded = AssociatedObject.IsChecked ?? false;
                }
            }
        }
        finally
        {
            isRecalculationInProgress = false;
        }
    }

    private void UpdateStateOfLinkButton()
    {
        if (ItemsSource == null || isRecalculationInProgress)
        {
            return;
        }

        // Example: two matching groups, one expanded and one collapsed, clear both flags and land
        // in the mixed branch. Zero matching groups leave both flags true and give true.
        isRecalculationInProgress = true;

        try
        {
            bool allBlocksExpanded = true;
            bool allBlocksCollapsed = true;

            foreach (var block in ItemsSource.OfType<PcbComponentTargetViewModel>())
            {
                if (block.IsRoutingDetected == IsRoutingCriteria)
                {
                    if (block.BlockGroup.IsExpanded)
                    {
                        allBlocksCollapsed = false;
                    }

                    if (!block.BlockGroup.IsExpanded)
                    {
                        allBlocksExpanded = false;
                    }
                }
            }

            // Expanded wins over collapsed when both flags are still true, which happens only when
            // no item matches.
            if (allBlocksExpanded)
            {
                AssociatedObject.IsChecked = true;
            }
            else if (allBlocksCollapsed)
            {
                AssociatedObject.IsChecked = false;
            }
            else
            {
                // Mixed state
                AssociatedObject.IsChecked = true;
            }
        }
        finally
        {
            isRecalculationInProgress = false;
        }
    }
}
