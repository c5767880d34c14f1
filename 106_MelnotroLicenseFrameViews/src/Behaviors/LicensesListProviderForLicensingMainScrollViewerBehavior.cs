/*
 * Lets a LicenseListPanel register itself with the main ScrollViewer. It writes the panel into
 * LicensingMainScrollViewerBehavior's attached LicenseListPanel property on that viewer. It clears
 * the property again on detach, on unload, or when MainScrollViewer is replaced. Setting or
 * clearing that attached property makes the viewer start or stop its height-based scroll handling.
 */
using System.Windows;
using System.Windows.Interactivity;
using Melnotro.License.FrameViews.Controls;
using Melnotro.Controls.Wpf;
using ScrollViewer = Melnotro.Controls.Wpf.ScrollViewer;

namespace Melnotro.License.FrameViews.Behaviors
{
    public class LicensesListProviderForLicensingMainScrollViewerBehavior :
        Behavior<LicenseListPanel>
    {
        public ScrollViewer MainScrollViewer
        {
            get => (ScrollViewer)GetValue(MainScrollViewerProperty);
            internal set => SetValue(MainScrollViewerProperty, value);
        }

        public static readonly DependencyProperty MainScrollViewerProperty =
            DependencyProperty.Register(
                "MainScrollViewer", typeof(ScrollViewer), typeof(LicensesListProviderForLicensingMainScrollViewerBehavior),
                new PropertyMetadata(default(ScrollViewer), ScrollViewerPropertyChangedCallback));

        /// <summary>
        /// The old viewer is cleared first so it drops its vertical handlers, and then the new
        /// viewer gets the panel. If this runs before attach, AssociatedObject is null, nothing
        /// changes on the new viewer, and OnAttached sets the panel later.
        /// </summary>
        private static void ScrollViewerPropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var behavior = (LicensesListProviderForLicensingMainScrollViewerBehavior)d;

            if (e.OldValue is ScrollViewer oldScrollViewer)
                LicensingMainScrollViewerBehavior.SetLicenseListPanel(oldScrollViewer, null);

            if (e.NewValue is ScrollViewer newScrollViewer)
                LicensingMainScrollViewerBehavior.SetLicenseListPanel(newScrollViewer, behavior.AssociatedObject);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            if (MainScrollViewer != null)
            {
                LicensingMainScrollViewerBehavior.SetLicenseListPanel(MainScrollViewer, AssociatedObject);
            }

            // Unloading runs OnDetaching directly, which clears the panel from the viewer while
            // the behavior itself stays attached.
            AssociatedObject.Unloaded += (s, a) => OnDetaching();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (MainScrollViewer != null)
            {
                LicensingMainScrollViewerBehavior.SetLicenseListPanel(MainScrollViewer, null);
            }
        }
    }
}
