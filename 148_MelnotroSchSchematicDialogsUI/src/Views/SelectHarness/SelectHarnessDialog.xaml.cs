/*
 * Code-behind for the harness selection window that only loads its XAML content.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.SelectHarness;

public partial class SelectHarnessDialog : Window
{
    public SelectHarnessDialog()
    {
        InitializeComponent();
    }
}
