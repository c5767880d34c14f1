using System.Windows;
using System.Windows.Controls;

namespace CollaborativeEditing.Views;

/// <summary>
/// Interaction logic for CollaborativeEditingView.xaml.
/// </summary>
public partial class CollaborativeEditingView : UserControl
{
    /// <summary>
    /// InitializeComponent loads the XAML markup; named elements exist only after it runs.
    /// </summary>
    public CollaborativeEditingView() => InitializeComponent();
}
