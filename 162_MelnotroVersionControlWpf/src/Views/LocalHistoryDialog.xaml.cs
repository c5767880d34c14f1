using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Wpf.ViewModels;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for LocalHistoryDialog.xaml
/// </summary>
public partial class LocalHistoryDialog : Window, ILocalHistoryDialog
{
	/// <summary>
	/// Initializes a new instance of the local history dialog with the specified view model.
	/// </summary>
	/// <param name="viewModel">The view model associated with the local history dialog.</param>
	public LocalHistoryDialog(ILocalHistoryDialogViewModel viewModel)
	{
		// The close handler is attached before the view model is bound, so a close request raised
		// while the window initializes still reaches it.
		viewModel.CloseDialog += ViewModel_CloseDialog;
		viewModel.LocalHistoryViewModel.AsDialog = true;
		DataContext = viewModel;
		InitializeComponent();
	}

	private void ViewModel_CloseDialog(object sender, System.EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// The dialog is always shown modally, so this call returns only once the window has closed.
	/// </summary>
	void ILocalHistoryDialog.Show()
	{
		ShowDialog();
	}
}
