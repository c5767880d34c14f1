/*
 * Code-behind for the multi-line text editor window; its OK handler sets DialogResult to true, the
 * value the runner needs before it copies the edited text back.
 */
using System.Windows;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.MultipleLineTextEditor;

public partial class MultipleLineTextEditorDialog : Melnotro.Controls.Wpf.Window
{
    public MultipleLineTextEditorDialog()
    {
        InitializeComponent();
    }

    private void OkClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }
}
