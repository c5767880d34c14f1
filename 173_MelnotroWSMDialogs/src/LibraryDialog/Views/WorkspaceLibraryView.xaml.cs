/*
 * Loads the XAML-defined content of the workspace library view through InitializeComponent in its
 * constructor, and adds no other behavior.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WorkspaceLibraryView.xaml
    /// </summary>
    public partial class WorkspaceLibraryView : UserControl
    {
        public WorkspaceLibraryView()
        {
            this.InitializeComponent();
        }
    }
}
