/*
 * WPF control for commit information whose constructor only loads its XAML content.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.Views;

public partial class CommitInformationView : UserControl
{
    public CommitInformationView() => InitializeComponent();
}
