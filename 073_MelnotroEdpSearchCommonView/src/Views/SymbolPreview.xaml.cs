using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides SymbolPreview.xaml UI.
/// </summary>
public partial class SymbolPreview : PreviewControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SymbolPreview"/> class.
    /// </summary>
    public SymbolPreview()
    {

        this.InitializeComponent();
    }

    /// <summary>
    /// Same resize rule as the footprint preview: the height follows the drag, and changes that
    /// would go below zero are dropped.
    /// </summary>
    private void ResizeThumb_OnDragDelta(object sender, DragDeltaEventArgs e)
    {
        double newHeight = SymbolPartPreview.HostHeight + e.VerticalChange;
        if (newHeight >= 0)
        {
            SymbolPartPreview.HostHeight = newHeight;
        }
    }
}
