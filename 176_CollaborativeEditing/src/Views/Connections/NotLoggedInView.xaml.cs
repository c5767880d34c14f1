/*
 * WPF control shown when not logged in; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.Views.Connections;

public partial class NotLoggedInView : UserControl
{
    public NotLoggedInView() => InitializeComponent();
}
