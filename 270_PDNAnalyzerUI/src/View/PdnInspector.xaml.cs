/*
 * Shows the inspector view bound to the supplied view model and maps Ctrl+Q to switching its
 * measurement system.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using PDNAnalyzer.UI.ViewModels;

namespace PDNAnalyzer.UI.View
{
    public partial class PdnInspector
    {
        private readonly PdnInspectorViewModel viewModel;

        public PdnInspector(PdnInspectorViewModel pdnInspectorViewModel)
        {
            viewModel = pdnInspectorViewModel;
            DataContext = viewModel;
            InitializeComponent();
        }

        private void OnViewKeyDown(object sender, KeyEventArgs e)
        {
            // Masking the modifiers means Control only needs to be among them, so Ctrl+Shift+Q
            // also triggers the switch.
            if (e.Key == Key.Q &&
                (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                viewModel.ChangeMeasurementSystem();
                e.Handled = true;
            }
        }
    }
}
