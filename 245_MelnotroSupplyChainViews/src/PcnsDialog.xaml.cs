/*
 * Code-behind for a dialog that centres itself on the screen under the mouse pointer once it
 * loads.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// Interaction logic for PcnsDialog.xaml
    /// </summary>
    public partial class PcnsDialog
    {
        public PcnsDialog()
        {
            InitializeComponent();
        }

        private void PcnsDialog_Loaded(object sender, RoutedEventArgs e)
        {
            this.CenterWindowOnMouseScreen();
        }
    }
}
