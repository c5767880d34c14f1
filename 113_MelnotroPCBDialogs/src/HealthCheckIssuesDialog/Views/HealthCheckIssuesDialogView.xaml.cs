/*
 * Dialog window bound to the health-check view model, which closes itself when the view model
 * reports that one of its commands has run. Main sets a true result, while the other commands just
 * close the window.
 */
using System.Windows;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.ViewModels;

namespace Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Views
{
    public partial class HealthCheckIssuesDialogView
    {
        readonly HealthCheckIssuesViewModel viewModel;

        public HealthCheckIssuesDialogView(HealthCheckIssuesViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            DataContext = viewModel;
            
            viewModel.MainCommandExecuted += OnMainCommandExecuted;
            viewModel.AdditionalCommandExecuted += OnAdditionalCommandExecuted;
        }

        /// <summary>
        /// The handler detaches first so that it acts only once, then closes the window without
        /// setting a dialog result.
        /// </summary>
        void OnAdditionalCommandExecuted(object sender, System.EventArgs e)
        {
            viewModel.AdditionalCommandExecuted -= OnAdditionalCommandExecuted;
            Close();
        }

        void OnMainCommandExecuted(object sender, System.EventArgs e)
        {
            viewModel.MainCommandExecuted -= OnMainCommandExecuted;
            // Setting DialogResult to true closes the modal window and makes ShowDialog return
            // true; the handler detaches first so that it fires only once.
            DialogResult = true;
        }

        void OnCancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
