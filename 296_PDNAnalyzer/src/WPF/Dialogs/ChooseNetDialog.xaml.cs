/*
 * Code-behind for a modal window whose OK button sets DialogResult to true and whose Cancel button
 * sets it to false, each then closing the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.Dialogs
{
    public partial class ChooseNetDialog : Melnotro.Controls.Wpf.Window
    {
        public ChooseNetDialog()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
