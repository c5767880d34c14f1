/*
 * WPF control for local changes; its constructor only loads the XAML content.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.Views.MergeAndCompare;

public partial class LocalChangesView : UserControl
{
    public LocalChangesView() => InitializeComponent();
}
