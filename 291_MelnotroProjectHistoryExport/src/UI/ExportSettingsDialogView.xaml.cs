/*
 * A window that hands its view model a reference to itself, then binds to it as the data context
 * once its XAML is loaded.
 */
using System.Windows;
using Melnotro.ProjectHistory.Export.UI.ViewModels;

namespace Melnotro.ProjectHistory.Export.UI
{
    public partial class ExportSettingsDialogView : Melnotro.Controls.Wpf.Window
    {
        public ExportSettingsDialogView(ExportSettingsDialogViewModel viewModel)
        {
            InitializeComponent();
            viewModel.SetView(this);
            DataContext = viewModel;
        }
    }
}
