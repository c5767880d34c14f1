/*
 * Confirmation dialog for deleting a named network, offering a plain delete and a full delete.
 * Callers check DialogResult first, then IsDeleteFully to tell the two apart.
 */
using System.Windows;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Resources;

namespace PDNAnalyzer.UI.View;

public partial class DeleteNetworkWindow : Melnotro.Controls.Wpf.Window
{
    public DeleteNetworkWindow(string networkName)
    {
        InitializeComponent();

        IconContainer.Fill = (Brush)Application.Current?.TryFindResource(ResourceKeys.ImageMessageConfirmation);
        NetworkNameRun.Text = networkName;
    }

    /// <summary>
    /// Stays false unless the full-delete button was pressed, and means nothing when the dialog
    /// returns false.
    /// </summary>
    public bool IsDeleteFully { get; private set; }

    private void CancelButton_OnClick(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }

    private void DeleteNetworkButton_OnClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }

    private void DeleteNetworkFullyButton_OnClick(object sender, RoutedEventArgs e)
    {
        // Both delete buttons return true, so this flag is the only way the caller can tell them
        // apart.
        IsDeleteFully = true;
        DialogResult = true;
    }
}
