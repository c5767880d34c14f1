/*
 * Hosts the manual link dialog as a modal window. A placement controller gets the window, the
 * caller's settings key and a new WindowPlacementStore. The dialog closes with true when the view
 * model raises Updated and with false on cancel. A newly selected grid row is scrolled into view
 * once pending layout has run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Controllers;
using Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;
using WindowPlacementController = Melnotro.Controls.Wpf.Controllers.WindowPlacementController;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.Views
{
    /// <summary>
    /// Interaction logic for ManualLinkDialogView.xaml
    /// </summary>
    public partial class ManualLinkDialogView : ExternallyOwnedWindow
    {
        /// <summary>
        /// The field keeps the placement controller referenced for as long as the window exists.
        /// </summary>
        private readonly WindowPlacementController placementController;

        public ManualLinkDialogView(ManualLinkDialogViewModel viewModel, string settingsKey)
        {
            placementController = new WindowPlacementController(this, settingsKey, new WindowPlacementStore());

            DataContext = viewModel;
            InitializeComponent();

            // Setting DialogResult closes a window opened with ShowDialog.
            viewModel.Updated+= (object _, EventArgs _) =>
            {
                DialogResult = true;
            };
        }


        private void CancelOnClick(object sender, RoutedEventArgs e) => DialogResult = false;
        private void DataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is not DataGrid dataGrid)
            {
                return;
            }

            if (dataGrid.SelectedItem is null)
            {
                return;
            }

            // The scroll is queued at Loaded priority so it runs after pending layout. The
            // selection is read again because it may have been cleared in between.
            dataGrid.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, () =>
            {
                var selectedItem = dataGrid.SelectedItem;
                if (selectedItem is null)
                {
                    return;
                }

                dataGrid.ScrollIntoView(selectedItem);
            });
        }
    }
}
