/*
 * Code-behind for the connection point assignment window that only loads its XAML content.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.ConnectionPointObjectsAssignment;

public partial class ConnectionPointObjectAssignmentDialog : Window
{
    public ConnectionPointObjectAssignmentDialog()
    {
        InitializeComponent();
    }
}
