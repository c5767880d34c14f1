using System.Windows.Controls;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.Views.Design;

public partial class DesignCompareView : UserControl
{
    public DesignCompareView()
    {
        InitializeComponent();
    }

    private void OnPreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
    {
        // An event already handled elsewhere is left alone so it is neither scrolled nor forwarded
        // twice.
        if (e.Handled) return;

        // Marking the original handled keeps the ListView from scrolling itself as well as the
        // outer viewer.
        e.Handled = true;

        // Issue: Inside the ListView there are several hovered controls that will break the scrolling on the first PreviewMouseWheel event.
        // Example exideMatrixView, the controls in that view are used when hovering
        // To avoid the scrolling bug we use ScrollViewer.RaiseEvnet instead.
        var eventArgs = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = MouseWheelEvent,
            Source = sender
        };
        // A new MouseWheel event raised on RootScrollViewer scrolls the outer area by the same
        // Delta.
        RootScrollViewer.RaiseEvent(eventArgs);
    }
}
