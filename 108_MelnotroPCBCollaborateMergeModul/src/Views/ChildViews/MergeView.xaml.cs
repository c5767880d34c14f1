using System.Windows.Controls;

namespace Melnotro.PCB.CollaborateMerge.Module.Views.ChildViews;

/// <summary>
/// The merge page: the compared revision's kinds of difference, its layers with differences and
/// the differences of the layer chosen, each merged to the board on its own.
/// </summary>
public partial class MergeView : UserControl
{
    public MergeView()
    {
        InitializeComponent();
    }
}
