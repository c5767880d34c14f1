/*
 * Modal part search dialog bound to a PartSearchDialogViewModel. OK closes it with a true result,
 * and on load it centers itself and may start a search.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch;

namespace Melnotro.Edp.PartSearch.Views.Dialogs
{
    public partial class PartSearchDialog
    {
        public PartSearchDialogViewModel ViewModel => DataContext as PartSearchDialogViewModel;

        public PartSearchDialog()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, global::System.Windows.RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void PartSearchDialog_OnLoaded(object sender, global::System.Windows.RoutedEventArgs e)
        {
            this.CenterWindowOnMouseScreen();
            // The search runs only when a view model is bound and its AutoStartSearch is set. It
            // uses the model's SearchString, with false as the second argument.
            if (ViewModel != null && ViewModel.AutoStartSearch)
                ViewModel.PartSearchViewModel.Search(ViewModel.SearchString, false);
        }
    }
}
