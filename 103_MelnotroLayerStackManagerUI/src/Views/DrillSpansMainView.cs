/*
 * Code-behind for the drill spans view. It builds the XAML-defined content and forwards
 * mouse-wheel events to GridScrollBehavior. Grid wheel events go with their sender, and arranger
 * wheel events go with this view's ScrollViewer.
 */
using Melnotro.LayerStackManager.UI.Behaviors;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Wpf;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries.Wpf.Controls;
using Melnotro.LayerStackManager.UI.Controls;

namespace Melnotro.LayerStackManager.UI.Views;

/// <summary>
/// Interaction logic for DrillSpansMainView.xaml
/// </summary>
public partial class DrillSpansMainView : DIView
{
    public DrillSpansMainView()
    {
        InitializeComponent();
    }

    private void GridOnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        GridScrollBehavior.GridMouseWheel(sender, e);
    }

    private void OnDxArrangerMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // Passes the named ScrollViewer element rather than the sender, so wheel input over the
        // arranger is applied to this view's scroll area.
        GridScrollBehavior.DxArrangerMouseWheel(ScrollViewer, e);
    }
}
