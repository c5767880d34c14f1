/*
 * Shows a set of options; the clicked element's Tag becomes the view model's ResponseKey and the
 * dialog closes, so callers read the choice from ViewModel afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Workflow.Models;
using Workflow.ViewModels;
using Workflow.Views.BaseControls;

namespace Workflow.Views
{
    /// <summary>
    /// Interação lógica para OptionsDialog.xaml
    /// </summary>
    public partial class OptionsDialog : Melnotro.Controls.Wpf.Window
    {
        public OptionsDialog(OptionsDialogViewModel viewModel)
            : base()
        {
            ViewModel = viewModel;
            InitializeComponent();
            DataContext = ViewModel;
        }

        public OptionsDialogViewModel ViewModel { get; }

        private void Option_Click(object sender, RoutedEventArgs e)
        {
            // Each clickable option needs a Tag, because a null Tag throws here.
            ViewModel.ResponseKey = ((FrameworkElement)sender).Tag.ToString();
            this.Close();
        }
    }
}
