/*
 * A fixed-border confirmation dialog for purging history. It sets the storage-manager caption, the
 * help topic and a set size, and exposes the view model's purge data for reading.
 */
using PurgeHistoryData = Melnotro.VersionControl.Contracts.Models.PurgeHistoryData;

namespace Melnotro.VersionControl.Wpf.Dialogs
{
    public class PurgeHistoryConfirmation : WpfServerDialog, IPurgeHistoryConfirmationDialog
    {
        private readonly IPurgeHistoryConfirmationViewModel viewModel;

        public PurgeHistoryConfirmation(IPurgeHistoryConfirmationView view, IPurgeHistoryConfirmationViewModel viewModel)
            : base(view as System.Windows.Controls.UserControl, viewModel)

        {
            this.viewModel = viewModel;
            this.Title = Properties.Resources.StorageManager_ConfirmPurgeHistoryCaption;
            HelpName = "PurgeHistoryForm";
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        }

        /// <summary>
        /// Read-only: it returns whatever purge data the view model holds when read.
        /// </summary>
        public PurgeHistoryData PurgeData
        {
            get { return viewModel.PurgeData; }
        }

        protected override void SetSize()
        {
            // Sets a 590x445 size; no minimum size is set.
            this.Size = new System.Windows.Size(590, 445);

        }

    }

}
