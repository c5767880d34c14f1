/*
 * Code-behind for the repository-creation window: the OK click handler marks the dialog result as
 * accepted and closes, while other ways of closing leave no true result.
 */
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;
using Window = Melnotro.Controls.Wpf.Window;

namespace Melnotro.Vcs.Git.UI.Views;

/// <summary>
/// Interaction logic for CreateRepositoryView.xaml
/// </summary>
public partial class CreateRepositoryView : Window, ICreateRepositoryView
{
    public CreateRepositoryView()
    {
        this.InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
        Close();
    }
}
