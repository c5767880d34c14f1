using System.Windows;
using Melnotro.Comments.Exporter.UI.ViewModels;

namespace Melnotro.Comments.Exporter.UI;

/// <summary>
/// The export settings dialog over its view model; it closes with the result the view model asks
/// for.
/// </summary>
public partial class ExportSettingsDialogView : Window
{
    public ExportSettingsDialogView(ExportSettingsDialogViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
        viewModel.CloseRequested += (sender, result) => DialogResult = result;
    }
}
