using System.Windows.Controls;

namespace Melnotro.PCB.CollaborateMerge.Module.Views.ChildViews;

/// <summary>
/// The main page: the board's VCS status, its latest revision, the collaborators' regions.
/// </summary>
public partial class MainView : UserControl
{
    public MainView()
    {
        InitializeComponent();
    }
}
