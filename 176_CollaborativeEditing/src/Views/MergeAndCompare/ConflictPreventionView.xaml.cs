/*
 * WPF control for conflict prevention; the constructor only loads its XAML content.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.Views.MergeAndCompare;

public partial class ConflictPreventionView : UserControl
{
    public ConflictPreventionView() => InitializeComponent();
}
