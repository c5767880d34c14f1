/*
 * WPF control shown without a workspace connection; the constructor only loads XAML.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.Views.Connections;

public partial class NotConnectionToWorkspaceView : UserControl
{
    public NotConnectionToWorkspaceView() => InitializeComponent();
}
