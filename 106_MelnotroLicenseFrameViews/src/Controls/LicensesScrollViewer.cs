using Melnotro.Controls.Wpf.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ScrollBar = Melnotro.Controls.Wpf.ScrollBar;
using ScrollViewer = Melnotro.Controls.Wpf.ScrollViewer;

namespace Melnotro.License.FrameViews.Controls;

/// <summary>
/// This control solves the problem of having ScrollBar width impact the width of
/// the scrolled content. It also has a custom mouse wheel handler for smoother scrolling.
/// Apparently, modifying ScrollViewer's mouse wheel behavior via Inherit is not possible.
/// </summary>
public class LicensesScrollViewer : ScrollViewer
{
    /// <summary>
    /// Setting this hooks ScrollChanged on the new viewer and unhooks it from the old one.
    /// </summary>
    public static readonly DependencyProperty MainScrollViewerProperty =
        DependencyProperty.Register(
            nameof(MainScrollViewer),
            typeof(ScrollViewer),
            typeof(LicensesScrollViewer),
            new PropertyMetadata(null, ScrollViewerPropertyChangedCallback));

    private ScrollBar verticalScrollBar;

    /// <summary>
    /// The ScrollViewer which scroll position will be mirrored.
    /// </summary>
    public ScrollViewer MainScrollViewer
    {
        get => (ScrollViewer)GetValue(MainScrollViewerProperty);
        internal set => SetValue(MainScrollViewerProperty, value);
    }

    private static void ScrollViewerPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        LicensesScrollViewer licensesScrollViewer = (LicensesScrollViewer)d;
        if (e.OldValue != null)
        {
            ((ScrollViewer)e.OldValue).ScrollChanged -= licensesScrollViewer.MainScrollViewer_OnScrollChanged;
        }

        if (e.NewValue != null)
        {
            ((ScrollViewer)e.NewValue).ScrollChanged += licensesScrollViewer.MainScrollViewer_OnScrollChanged;
        }
    }

    private void MainScrollViewer_OnScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // When the LicensesScrollViewer focuses an element inside, e.g. a LicenseHostControl,
        // the MainScrollViewer will scroll down to expose it, if it's scrolled lower than the
        // top of the LicenseHostControl. The MainScrollViewer may want to scroll more, to expose
        // the bottom of this control.
        // In that case the MainScrollViewer will try to scroll down more than what it could,
        // and the LicensesScrollViewers VerticalOffset won't change, so we don't need to replicate
        // the MainScrollViewer's scrolling here- just ask it to keep the offset the same.
        if (MainScrollViewer != null && verticalScrollBar != null)
        {
            // The upper right corner position of LicensesScrollViewer in MainScrollViewer's coordinate system.
            var viewPositionInMainScrollViewer = TranslatePoint(new Point(ActualWidth, 0), MainScrollViewer);

            // This could break if we ever decide to replicate a horizontal ScrollViewer.
            if (viewPositionInMainScrollViewer.X > MainScrollViewer.ViewportWidth)
            {
                // The right edge of LicensesScrollViewer is now outside of the viewport.
                // E.x. MainScrollViewer is a ListBox, and ScrollViewer is entering/leaving the viewport.
                // In that case, the right edge of LicensesScrollViewer should match the right edge of MainScrollViewer.
                var horizontalDelta = viewPositionInMainScrollViewer.X - MainScrollViewer.ViewportWidth;
                // Shifts the bar left by the overflow so it stays at the main viewer's visible
                // right edge.
                verticalScrollBar.RenderTransform = new TranslateTransform(-horizontalDelta, 0);
            }
            else if (verticalScrollBar.RenderTransform != Transform.Identity)
            {
                // Reset only when a shift was applied, avoiding needless render invalidation.
                verticalScrollBar.RenderTransform = Transform.Identity;
            }
        }
    }

    /// <inheritdoc/>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The template may lack this part; then the bar is not restyled and the scroll mirroring
        // is skipped.
        verticalScrollBar = GetTemplateChild("PART_VerticalScrollBar") as ScrollBar;
        if (verticalScrollBar != null)
        {
            verticalScrollBar.Background = ResourceHelper.GetSolidBrushByKey("PanelBackgroundBrush");
        }
    }

    /// <inheritdoc/>
    protected override void OnMouseWheel(MouseWheelEventArgs e)
    {
        // Leaves an already handled wheel event alone, so nested controls keep their scrolling.
        if (e.Handled)
        {
            return;
        }

        // The mouse wheel handler of the regular ScrollViewer is a bit janky. Just force it to move by 1 line at a time.
        if (ScrollInfo != null)
        {
            // Each notch moves one unit whatever its size; a positive delta scrolls up.
            ScrollInfo.SetVerticalOffset(ScrollInfo.VerticalOffset - Math.Sign(e.Delta)); // -120 => 1 unit down.
        }

        // Marked handled even without ScrollInfo, so the wheel never bubbles to an outer viewer.
        e.Handled = true;
    }
}
