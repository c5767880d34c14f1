/*
 * Modal dialog for editing supplier links. It centers on the mouse's screen when loaded and closes
 * with a true DialogResult on OK.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views.Dialogs
{
    public partial class EditSupplierLnksDialog
    {
        public EditSupplierLnksDialog()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void EditSupplierLnksDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.CenterWindowOnMouseScreen();
        }
    }
}
