/*
 * Ties the vertical scrolling of elements together through a static registry of loaded behaviours.
 * On Loaded, each behaviour finds its scroll viewer and the top of its visual tree, then registers
 * itself. On ScrollChanged, it pushes the new vertical offset to every other registered behaviour
 * that has the same root. Unloading or detaching unhooks the behaviour and unregisters it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Infrastructure.Wpf.Extensions;

namespace Melnotro.LayerStackManager.UI.Behaviors
{
    /// <summary>
    /// Keeps the vertical scroll offsets of the elements of one view in step: the elements that
    /// carry this behaviour under the same root scroll together (the layer grid, the span tables
    /// and the graphics of a view). Each element scrolls through its own scroll viewer, or its
    /// first inner one.
    /// </summary>
    public class SynchronizeOffsetBehavior : System.Windows.Interactivity.Behavior<FrameworkElement>
    {
        /// <summary>
        /// The registry is shared by all instances, and a behaviour is in it only while it is
        /// loaded and has a scroll viewer.
        /// </summary>
        private static readonly List<SynchronizeOffsetBehavior> Attached = new List<SynchronizeOffsetBehavior>();

        private ScrollViewer scrollViewer;
        private DependencyObject root;
        private bool synchronizing;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += OnLoaded;
            AssociatedObject.Unloaded += OnUnloaded;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= OnLoaded;
            AssociatedObject.Unloaded -= OnUnloaded;
            Release();
            base.OnDetaching();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Releasing first keeps a repeated Loaded from subscribing or registering the
            // behaviour twice.
            Release();
            scrollViewer = AssociatedObject as ScrollViewer ?? AssociatedObject.FindVisualChildren<ScrollViewer>().FirstOrDefault();
            // Without a scroll viewer, the behaviour stays unregistered and does nothing.
            if (scrollViewer == null)
                return;
            root = GetRoot(AssociatedObject);
            scrollViewer.ScrollChanged += OnScrollChanged;
            Attached.Add(this);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e) => Release();

        private void Release()
        {
            if (scrollViewer != null)
                scrollViewer.ScrollChanged -= OnScrollChanged;
            scrollViewer = null;
            root = null;
            Attached.Remove(this);
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // A change with no vertical movement, such as a horizontal scroll, is not forwarded.
            // Neither is any change that arrives while this instance is applying an offset from
            // another behaviour.
            if (synchronizing || e.VerticalChange == 0)
                return;
            // The ToList snapshot keeps the loop independent of any changes to the registry.
            foreach (var other in Attached.Where(b => b != this && b.root == root).ToList())
                other.ScrollTo(e.VerticalOffset);
        }

        private void ScrollTo(double offset)
        {
            synchronizing = true;
            try
            {
                scrollViewer.ScrollToVerticalOffset(offset);
            }
            finally
            {
                synchronizing = false;
            }
        }

        private static DependencyObject GetRoot(DependencyObject element)
        {
            var current = element;
            // Walks up until GetParent returns null; elements that share this top object scroll
            // together.
            while (VisualTreeHelper.GetParent(current) is DependencyObject parent)
                current = parent;
            return current;
        }
    }
}
