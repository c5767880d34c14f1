/*
 * Code-behind for a modal window that closes itself and reports the choice through DialogResult:
 * true from the OK button, false from Cancel.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.Dialogs
{
    public partial class ChooseBoardFileDialog : Melnotro.Controls.Wpf.Window
    {
        public ChooseBoardFileDialog()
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
