/*
 * Opens a LinkButton's context menu below the button on a left click, unless
 * DisableLeftClickMenuOpening is true. The click handler is registered with handledEventsToo, so
 * it runs even after another handler has marked the click handled. When the menu opens, a Closed
 * handler is added and isContextMenuOpen blocks reopening. On close the flag resets, the button's
 * IsChecked is cleared, and for a Controls.Wpf.ContextMenu the Closed handler is removed.
 * attachedCount goes up once per opening and down once per removal.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.Behaviors;

public class LinkButtonContextMenuBehavior : Behavior<LinkButton>
{
    private long attachedCount;
    private bool isContextMenuOpen;

    public bool DisableLeftClickMenuOpening
    {
        get => (bool)GetValue(DisableLeftClickMenuOpeningProperty);
        set => SetValue(DisableLeftClickMenuOpeningProperty, value);
    }

    /// <summary>
    /// Defaults to false, so left-click opening stays on unless it is set.
    /// </summary>
    public static readonly DependencyProperty DisableLeftClickMenuOpeningProperty = DependencyProperty.Register(nameof(DisableLeftClickMenuOpening), typeof(bool),
        typeof(LinkButtonContextMenuBehavior), new PropertyMetadata(false));

    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(AssociatedObject_Click), true);
    }
    
    private void AssociatedObject_Click(object sender, RoutedEventArgs e)
    {
        if (DisableLeftClickMenuOpening)
            return;

        // The open flag stops a click made while the menu is showing from adding a second Closed
        // handler.
        if (sender is LinkButton { ContextMenu: not null } linkButton && !isContextMenuOpen)
        {
            linkButton.ContextMenu.AddHandler(System.Windows.Controls.ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed), true);
            Interlocked.Increment(ref attachedCount);

            // The placement is set before IsOpen so the menu opens anchored at the button's bottom
            // edge.
            linkButton.ContextMenu.PlacementTarget = linkButton;
            linkButton.ContextMenu.Placement = PlacementMode.Bottom;
            linkButton.ContextMenu.IsOpen = true;
            isContextMenuOpen = true;
        }
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        AssociatedObject.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(AssociatedObject_Click));
    }
    
    private void ContextMenu_Closed(object sender, RoutedEventArgs e)
    {
        // The flag is reset first, so the next click can reopen the menu even when the sender type
        // check below fails.
        isContextMenuOpen = false;
        if (sender is Controls.Wpf.ContextMenu contextMenu)
        {
            contextMenu.RemoveHandler(System.Windows.Controls.ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed));
            Interlocked.Decrement(ref attachedCount);
        }
        AssociatedObject.IsChecked = false;
    }
}
