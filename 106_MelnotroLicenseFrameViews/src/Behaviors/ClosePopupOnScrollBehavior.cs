/*
 * Closes a Popup whenever a chosen ScrollViewer scrolls. The ScrollViewer property's change
 * callback moves the ScrollChanged handler from the old viewer to the new one, and OnAttached
 * hooks a viewer that is already set. The popup's Unloaded and Loaded events unhook and rehook
 * that handler. Each subscription uses the same instance method, so a removal always matches an
 * earlier addition.
 */
using System.Windows;
using System.Windows.Interactivity;
using Melnotro.Controls.Wpf;

namespace Melnotro.License.FrameViews.Behaviors
{
    public class ClosePopupOnScrollBehavior
        : Behavior<System.Windows.Controls.Primitives.Popup>
    {
        public ScrollViewer ScrollViewer
        {
            get => (ScrollViewer)GetValue(ScrollViewerProperty);
            internal set => SetValue(ScrollViewerProperty, value);
        }

        public static readonly DependencyProperty ScrollViewerProperty =
            DependencyProperty.Register(
                "ScrollViewer", typeof(ScrollViewer), typeof(ClosePopupOnScrollBehavior),
                new PropertyMetadata(default(ScrollViewer), ScrollViewerPropertyChangedCallback));

        /// <summary>
        /// Only the handler moves here and AssociatedObject is not read, so this works before or
        /// after the behavior is attached; the old viewer is unhooked so that replacing the viewer
        /// stops it from closing this popup.
        /// </summary>
        private static void ScrollViewerPropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var behavior = (ClosePopupOnScrollBehavior)d;

            if (e.OldValue is ScrollViewer oldScrollViewer)
                oldScrollViewer.ScrollChanged -= behavior.ScrollViewer_ScrollChanged;

            if (e.NewValue is ScrollViewer newScrollViewer)
                newScrollViewer.ScrollChanged += behavior.ScrollViewer_ScrollChanged;
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            if (ScrollViewer != null)
                ScrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;

            // Unloading the popup detaches it, which unhooks the handler; loading it again rehooks it.
            AssociatedObject.Unloaded += (s, e) => OnDetaching();
            AssociatedObject.Loaded += (s, e) =>
            {
                if (ScrollViewer != null)
                {
                    // Removing first keeps repeated Loaded events, or a handler still present from
                    // OnAttached, from stacking a second subscription.
                    ScrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                    ScrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
                }
            };
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (ScrollViewer != null)
            {
                ScrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
            }
        }

        private void ScrollViewer_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            // ScrollChanged bubbles up from nested scroll viewers, so comparing OriginalSource
            // skips scrolling inside child viewers. The IsLoaded check leaves an unloaded popup
            // alone.
            if (e.OriginalSource == ScrollViewer && AssociatedObject.IsLoaded)
                AssociatedObject.IsOpen = false;
        }
    }
}
