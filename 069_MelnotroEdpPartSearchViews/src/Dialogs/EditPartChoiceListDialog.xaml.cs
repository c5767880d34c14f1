/*
 * Modal dialog for editing a part choice list. On load it asks its
 * EditPartChoiceListDialogViewModel, if one is bound, to start loading dynamic data, then centers
 * on the mouse's screen; OK closes it with true.
 */
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.Dialogs
{
    public partial class EditPartChoiceListDialog
    {
        public EditPartChoiceListDialogViewModel Model => DataContext as EditPartChoiceListDialogViewModel;

        public EditPartChoiceListDialog()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void EditPartChoiceListDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            Model?.StartLoadingDynamicData();
            this.CenterWindowOnMouseScreen();
        }
    }
}
