/*
 * Window that binds the view model and registers itself as its closer, so commands in the model
 * can shut it.
 */
using Melnotro.Client.Dialogs.LicenseIssueDialog.ViewModels;
using Melnotro.Controls.Wpf;

namespace Melnotro.Client.Dialogs.LicenseIssueDialog.Views
{
    public partial class LicenseIssueDialogView : ExternallyOwnedWindow, ICloseDialog
    {
        public LicenseIssueDialogView(LicenseIssueDialogViewModel model)
        {
            DataContext = model;
            model.Dialog = this;
            InitializeComponent();
        }

        void ICloseDialog.Close()
        {
            // The explicit implementation is reachable only through ICloseDialog.
            base.Close();
        }
    }
}
