using System.Windows;

namespace ConstraintsManager.UI.ProjectMigration;

public partial class ProjectMigrationDialog : Melnotro.Controls.Wpf.Window
{
    public ProjectMigrationDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    ///     Handle a click on the Cancel button.
    /// </summary>
    private void OnCancelClick(object sender, RoutedEventArgs routedEventArgs)
    {
        // Setting DialogResult closes the window and makes ShowDialog return this value; it throws
        // unless the window was shown modally.
        DialogResult = false;
    }

    /// <summary>
    ///     Handle a click on the OK button.
    /// </summary>
    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }
}
