using System.Windows.Controls;

namespace Melnotro.PCB.CollaborateMerge.Module.Views;

/// <summary>
/// The panel's content: the page its view model shows (main, history or merge), each in its view.
/// </summary>
public partial class PanelView : UserControl
{
    public PanelView()
    {
        InitializeComponent();
    }
}
