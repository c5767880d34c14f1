/*
 * Code-behind for the subcircuit selection window, which the user can move by pressing the mouse
 * anywhere on it and dragging.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.SelectSubcircuit;

public partial class SelectSubcircuitDialog : Window
{
    public SelectSubcircuitDialog()
    {
        InitializeComponent();
    }

    private void SelectSubcircuitDialog_OnMouseDown(
        object sender,
        MouseButtonEventArgs e)
    {
        DragMove();
    }
}
