/*
 * WPF control for a local project; its constructor only loads the XAML content.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.Views.Connections;

public partial class LocalProjectView : UserControl
{
    public LocalProjectView() => InitializeComponent();
}
