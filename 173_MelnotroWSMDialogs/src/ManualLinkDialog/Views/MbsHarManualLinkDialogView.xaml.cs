/*
 * Code-behind for a dialog window bound to the given view model: it closes with a true result when
 * the view model raises Updated and with false on cancel, and keeps the selected data grid row
 * scrolled into view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Controllers;
using Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.Views;

public partial class MbsHarManualLinkDialogView : ExternallyOwnedWindow
{
    private readonly WindowPlacementController placementController;

    public MbsHarManualLinkDialogView(MbsHarManualLinkDialogViewModel viewModel, string settingsKey)
    {
        placementController = new WindowPlacementController(this, settingsKey, new WindowPlacementStore());
        DataContext = viewModel;
        InitializeComponent();
        // Setting DialogResult on a window opened with ShowDialog closes it, so an update ends the
        // dialog.
        viewModel.Updated += (_, _) => { DialogResult = true; };
    }

    private void CancelOnClick(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }

    private void DataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender is not DataGrid dataGrid) return;

        if (dataGrid.SelectedItem == null) return;

        // Deferred to Loaded priority so scrolling runs after layout; selection is rechecked
        // because it may be cleared meanwhile.
        dataGrid.Dispatcher.BeginInvoke(() =>
        {
            if (dataGrid.SelectedItem == null) return;

            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
        }, DispatcherPriority.Loaded);
    }
}
