/*
 * Sizes the content of the main licensing ScrollViewer and turns its scrollbars on only when the
 * viewer is too small. Horizontally, the width and extent-width handlers cap the content at 880
 * and show the bar when the viewer is narrower than 880 plus the content's side margins; otherwise
 * they allow up to 1280 and disable the bar. Vertically, setting the attached LicenseListPanel
 * property hooks height handlers. Those handlers keep the content tall enough to show everything
 * above the panel, plus 100 and the panel's HeightGivenToRequestTrialBorder. The handlers are
 * static and read everything from the sender and its attached property, so one set of delegates
 * serves every viewer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Melnotro.License.FrameViews.Controls;
using Melnotro.Controls.Wpf;
using ScrollViewer = Melnotro.Controls.Wpf.ScrollViewer;

namespace Melnotro.License.FrameViews.Behaviors
{
    public class LicensingMainScrollViewerBehavior : Behavior<ScrollViewer>
    {
        /// <summary>
        /// Slack in device-independent units, so a viewer within 2 of a limit still counts as
        /// fitting and the scrollbar does not switch on.
        /// </summary>
        private const double SizeComparisonTolerance = 2d;

        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.ScrollChanged += MainScrollViewerHorizontalOnScrollChanged;
            this.AssociatedObject.SizeChanged += MainScrollViewerHorizontalOnSizeChanged;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.ScrollChanged -= MainScrollViewerHorizontalOnScrollChanged;
            this.AssociatedObject.SizeChanged -= MainScrollViewerHorizontalOnSizeChanged;

            base.OnDetaching();
        }

        /// <summary>
        /// Only width matters to the horizontal layout, so resizes that change height alone return
        /// early.
        /// </summary>
        private static void MainScrollViewerHorizontalOnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!e.WidthChanged)
            {
                return;
            }

            UpdateMainScrollViewerHorizontalScroll(sender as ScrollViewer);
        }

        private static void MainScrollViewerHorizontalOnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // ScrollChanged also fires when only the offset moves. Only a change in extent width
            // means the content width changed and the layout needs checking again.
            if (e.ExtentWidthChange == 0)
            {
                return;
            }

            UpdateMainScrollViewerHorizontalScroll(sender as ScrollViewer);
        }

        private static void UpdateMainScrollViewerHorizontalScroll(ScrollViewer mainScrollViewer)
        {
            var content = mainScrollViewer?.Content as FrameworkElement;
            if (mainScrollViewer == null || content == null)
            {
                return;
            }

            // For example, with 20 left and right margins, minWidth is 920. A viewer 917 wide
            // gives 919 < 920, so the content is capped at 880 and the bar is shown. At 918 wide,
            // 920 is not below 920, so the cap becomes 1280 and the bar is disabled.
            double minWidth = 880d + content.Margin.Left + content.Margin.Right;
            if (mainScrollViewer.ActualWidth + SizeComparisonTolerance < minWidth)
            {
                content.MaxWidth = 880;
                mainScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            else
            {
                content.MaxWidth = 1280;
                mainScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }
        }

        public static readonly DependencyProperty LicenseListPanelProperty =
            DependencyProperty.RegisterAttached(nameof(LicenseListPanel), typeof(LicenseListPanel),
                typeof(LicensingMainScrollViewerBehavior),
                new PropertyMetadata(default(LicenseListPanel), LicenseListPanelPropertyChanged));

        public static LicenseListPanel GetLicenseListPanel(DependencyObject dependencyObject)
        {
            return (LicenseListPanel)dependencyObject.GetValue(LicenseListPanelProperty);
        }

        public static void SetLicenseListPanel(DependencyObject dependencyObject, LicenseListPanel value)
        {
            dependencyObject.SetValue(LicenseListPanelProperty, value);
        }

        private static void LicenseListPanelPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            // Because of the alias, only the Melnotro ScrollViewer is handled; other targets are
            // ignored.
            if (dependencyObject is not ScrollViewer mainScrollViewer)
            {
                return;
            }

            // Handlers are added only on a change from null to a panel and removed only on a
            // change from a panel to null. Swapping one panel for another keeps the existing
            // subscriptions, since the handlers look up the current panel on every call.
            if (e.OldValue == null && e.NewValue != null)
            {
                mainScrollViewer.SizeChanged += MainScrollViewerVerticalOnSizeChanged;
                mainScrollViewer.ScrollChanged += MainScrollViewerVerticalOnScrollChanged;
            }
            else if (e.OldValue != null && e.NewValue == null)
            {
                mainScrollViewer.SizeChanged -= MainScrollViewerVerticalOnSizeChanged;
                mainScrollViewer.ScrollChanged -= MainScrollViewerVerticalOnScrollChanged;
            }
        }

        private static void MainScrollViewerVerticalOnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ExtentHeightChange == 0)
            {
                return;
            }

            UpdateMainScrollViewerVerticalScroll(sender as ScrollViewer);
        }

        private static void MainScrollViewerVerticalOnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!e.HeightChanged)
            {
                return;
            }

            UpdateMainScrollViewerVerticalScroll(sender as ScrollViewer);
        }

        private static void UpdateMainScrollViewerVerticalScroll(ScrollViewer mainScrollViewer)
        {
            var content = mainScrollViewer?.Content as FrameworkElement;
            var licenseListPanel = GetLicenseListPanel(mainScrollViewer);
            if (mainScrollViewer == null || content == null || licenseListPanel == null)
            {
                return;
            }

            // TranslatePoint of the origin gives the panel's top-left corner in the content's
            // coordinates. For example, with Y at 240 and HeightGivenToRequestTrialBorder at 60,
            // minHeight is 400, and with 10 top and bottom margins the threshold is 420. A viewer
            // 417 high gives 419 < 420, so the content is capped at 400 and the vertical bar is
            // shown.
            var positionRelativeRootContainer =
                licenseListPanel.TranslatePoint(new Point(), content);
            double minHeight =
                positionRelativeRootContainer.Y + 100d +
                licenseListPanel.HeightGivenToRequestTrialBorder;
            double minHeightWithMargin = minHeight + content.Margin.Top + content.Margin.Bottom;

            if (mainScrollViewer.ActualHeight + SizeComparisonTolerance < minHeightWithMargin)
            {
                content.MaxHeight = minHeight;
                mainScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            else
            {
                // When everything fits, the height cap is lifted and the view is scrolled back to
                // the top, so no offset from the scrollable state carries over once the bar is
                // disabled.
                content.MaxHeight = double.PositiveInfinity;
                mainScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                mainScrollViewer.ScrollToVerticalOffset(0);
            }
        }
    }
}
