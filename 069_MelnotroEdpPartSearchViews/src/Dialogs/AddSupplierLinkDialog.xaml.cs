/*
 * Modal dialog whose DataContext is expected to be an AddSupplierLinkDialogViewModel. On load it
 * starts that model's initial search, if a model is bound, and centers itself on the mouse's
 * screen; OK closes it reporting true.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.Dialogs
{
    public partial class AddSupplierLinkDialog
    {
        public AddSupplierLinkDialogViewModel Model => DataContext as AddSupplierLinkDialogViewModel;

        public AddSupplierLinkDialog()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, global::System.Windows.RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void AddSupplierLinkDialog_OnLoaded(object sender, global::System.Windows.RoutedEventArgs e)
        {
            Model?.StartInitialSearch();
            this.CenterWindowOnMouseScreen();
        }
    }
}
