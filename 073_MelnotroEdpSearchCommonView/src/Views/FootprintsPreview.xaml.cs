using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides FootprintsPreview.xaml UI.
/// </summary>
public partial class FootprintsPreview : PreviewControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FootprintsPreview"/> class.
    /// </summary>
    public FootprintsPreview()
    {

        this.InitializeComponent();
    }

    /// <summary>
    /// Dragging the thumb changes the preview host height by the vertical delta; a drag that would
    /// make it negative is ignored rather than clamped to zero.
    /// </summary>
    private void ResizeThumb_OnDragDelta(object sender, DragDeltaEventArgs e)
    {
        double newHeight = PcbFootprint.HostHeight + e.VerticalChange;
        if (newHeight >= 0)
        {
            PcbFootprint.HostHeight = newHeight;
        }
    }
}
