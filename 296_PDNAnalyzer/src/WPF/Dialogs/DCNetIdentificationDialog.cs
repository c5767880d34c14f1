/*
 * Code-behind for the DC net identification window. Picking a row in the list asks the DataContext
 * view model to highlight that net on the board. Closing through OK or Cancel sets DialogResult
 * and clears any highlight before the window closes.
 */
using Melnotro.Controls.Wpf;
using PCB;
using PDNA.Services;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.Dialogs
{
    public partial class DCNetIdentificationDialog: Melnotro.Controls.Wpf.Window
    {
        /// <summary>
        /// Holds the result of HighlightNet, so ClearHighlight only asks the board to clear when a
        /// highlight was actually made.
        /// </summary>
        private bool hasHighlightedNet = false;

        public DCNetIdentificationDialog()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            ClearHighlight();
            this.Close();

        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            ClearHighlight();
            this.Close();
        }

        private void CheckPotentialCheckBox_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Returns null when the DataContext is some other type, in which case highlighting and
        /// clearing do nothing.
        /// </summary>
        DCNetIdentificationViewModel GetDCNetIdentificationViewModel()
        {
            return this.DataContext as DCNetIdentificationViewModel;
        }

        void ClearHighlight()
        {
            if (hasHighlightedNet)
            {
                var vm = GetDCNetIdentificationViewModel();
                if (vm != null)
                {
                    vm.ClearHighlightNet();
                    hasHighlightedNet = false;
                }
            }
        }

        /// <summary>
        /// Only a ListView sender whose selected value is a DCNetDataViewModel triggers a
        /// highlight.
        /// </summary>
        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is System.Windows.Controls.ListView sv)
            {
                var vm = GetDCNetIdentificationViewModel();
                var selectedNet = sv.SelectedValue as DCNetDataViewModel;

                if (vm!=null && selectedNet != null)
                {
                    hasHighlightedNet = vm.HighlightNet(selectedNet);
                }
            }
        }
    }
}
