/*
 * A dialog that reports its outcome through DialogResult. The OK button sets it to true, while the
 * Cancel button or the Escape key set it to false. Escape is checked in a key-down handler, and
 * every other key leaves the result untouched.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Window = Melnotro.Controls.Wpf.Window;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;

public partial class LayerEditorDialog : Window
{
    public LayerEditorDialog()
    {
        InitializeComponent();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Escape)
        {
            DialogResult = false;
        }
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }

    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }
}
