/*
 * Modal dialog for adding a part choice. When loaded it centers itself on the screen under the
 * mouse, and its OK handler closes it with a true DialogResult.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views.Dialogs
{
    public partial class AddPartChoiceDialog
    {
        public AddPartChoiceDialog()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void AddPartChoiceDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.CenterWindowOnMouseScreen();
        }
    }
}
