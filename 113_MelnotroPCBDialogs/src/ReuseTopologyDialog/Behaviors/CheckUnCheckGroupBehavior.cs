/*
 * Keeps a tri-state check box in sync with the IsChecked flags of the block groups in a list of
 * component targets, counting only the items whose IsRoutingDetected equals IsRoutingCriteria.
 * When the list is assigned, the behavior subscribes to PropertyChanged on each item's BlockGroup
 * and recomputes the box as checked, unchecked or mixed whenever a group's IsChecked changes. When
 * the user checks or unchecks the box, the new value is pushed to every matching group. The shared
 * isRecalculationInProgress flag stops the group notifications raised by that push from
 * recomputing the box part-way through.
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

internal class CheckUnCheckGroupBehavior : Behavior<CheckBox>
{
    /// <summary>
    /// Only PcbComponentTargetViewModel entries are read, and other objects in the list are
    /// ignored. The change callback moves the group subscriptions from the old list to the new one,
    /// and recomputes the box once a control is attached.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
        nameof(ItemsSource), typeof(IList), typeof(CheckUnCheckGroupBehavior),
        new PropertyMetadata(null, OnItemsSourceCollectionChanged));

    /// <summary>
    /// Selects which items make up the group: those whose IsRoutingDetected equals this value. It
    /// defaults to false.
    /// </summary>
    public static readonly DependencyProperty IsRoutingCriteriaProperty = DependencyProperty.Register(
       nameof(IsRoutingCriteria), typeof(bool), typeof(CheckUnCheckGroupBehavior),
       new PropertyMetadata(default(bool)));

    /// <summary>
    /// Set while the box is being recomputed or while groups are being written, so that nested
    /// notifications return early.
    /// </summary>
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
        if (d is CheckUnCheckGroupBehavior behavior)
        {
            behavior.TrySubscribeToCollectionChanged(e.OldValue as IList, e.NewValue as IList);

            // Before attachment there is no box to update, and OnAttached then does the first
            // computation.
            if (behavior.AssociatedObject != null)
            {
                behavior.UpdateStateOfCheckBox();
            }
        }
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        // The box is set before the Checked and Unchecked handlers are hooked, so this first state
        // is not pushed back to the groups.
        UpdateStateOfCheckBox();

        AssociatedObject.Checked += OnCheckBoxChecked;
        AssociatedObject.Unchecked += OnCheckBoxChecked;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.Checked -= OnCheckBoxChecked;
        AssociatedObject.Unchecked -= OnCheckBoxChecked;
        // Null as the new list means this call only unsubscribes from the current groups.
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
        // Only groups of items already in the list when it is assigned are watched. Items with a
        // null BlockGroup are skipped.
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
        // Notifications for any other property are ignored.
        if (string.Equals(e.PropertyName, nameof(PcbComponentTargetGroupViewModel.IsChecked)))
        {
            UpdateStateOfCheckBox();
        }
    }

    private void UpdateStateOfCheckBox()
    {
        // This call is skipped while OnCheckBoxChecked is writing the groups, which avoids one
        // recomputation per group during that loop.
        if (ItemsSource == null || isRecalculationInProgress)
        {
            return;
        }

        isRecalculationInProgress = true;

        try
        {
            bool allBlocksChecked = true;
            bool allBlocksUnchecked = true;

            // Example: with three matching items, two checked and one not, both flags end false
            // and the box becomes null (mixed). Non-matching items leave both flags unchanged.
            foreach (var block in ItemsSource.OfType<PcbComponentTargetViewModel>())
            {
                if (block.IsRoutingDetected == IsRoutingCriteria)
                {
                    if (block.BlockGroup.IsChecked)
                    {
                        allBlocksUnchecked = false;
                    }

                    if (!block.BlockGroup.IsChecked)
                    {
                        allBlocksChecked = false;
                    }
                }
            }

            // If no item matches, both flags stay true, and this first branch makes the box
            // checked.
            if (allBlocksChecked)
            {
                AssociatedObject.IsChecked = true;
            }
            else if (allBlocksUnchecked)
            {
                AssociatedObject.IsChecked = false;
            }
            else
            {
                // Mixed state
                AssociatedObject.IsChecked = null;
            }
        }
        finally
        {
            isRecalculationInProgress = false;
        }
    }

    private void OnCheckBoxChecked(object sender, RoutedEventArgs e)
    {
        if (ItemsSource == null)
        {
            return;
        }

        // Each group write below raises PropertyChanged. The flag makes UpdateStateOfCheckBox
        // return early until every group has its new value.
        isRecalculationInProgress = true;

        try
        {
            // A null (mixed) box state is written to the groups as false.
            bool isChecked = AssociatedObject.IsChecked ?? false;

            foreach (var item in ItemsSource.OfType<PcbComponentTargetViewModel>())
            {
                if (item.IsRoutingDetected == IsRoutingCriteria)
                {
                    item.BlockGroup.IsChecked = isChecked;
                }
            }
        }
        finally
        {
            isRecalculationInProgress = false;
        }
    }
}
