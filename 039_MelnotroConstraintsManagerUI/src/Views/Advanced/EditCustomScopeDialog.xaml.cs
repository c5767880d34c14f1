/*
 * Code-behind for a dialog that edits custom scopes. It binds the window to the given view model,
 * searches the grid again whenever the view model's search text changes, and checks grid cell
 * names for being non-empty and unique. Each close path unsubscribes the view model from its
 * events before setting DialogResult, and leaving with uncommitted changes first asks whether to
 * save.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.ConstraintsManager.UI.ViewModels.Advanced;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

#nullable enable

namespace Melnotro.ConstraintsManager.UI.Views.Advanced
{
	public partial class EditCustomScopeDialog : Melnotro.Controls.Wpf.Window
	{
		private readonly EditCustomScopeViewModel viewModel;

		public EditCustomScopeDialog(EditCustomScopeViewModel dataContext)
		{
			InitializeComponent();

			viewModel = dataContext;

			DataContext = viewModel;

			// A weak event keeps the view model's subscription from holding the window in memory
			// after it closes.
			WeakEventManager<EditCustomScopeViewModel, System.EventArgs>.AddHandler(ViewModel, nameof(EditCustomScopeViewModel.SearchStringChanged), OnSearchChanged);
			
		}

		private void OnSearchChanged(object? sender, System.EventArgs e)
		{
			// The grid search can move keyboard focus, so the focused element is remembered and
			// focused again, letting the user keep typing.
			var focused = Keyboard.FocusedElement;

			RootGrid.Search(ViewModel?.SearchString);

			if (focused is not null && !focused.IsKeyboardFocused)
				Keyboard.Focus(focused);
		}

		private EditCustomScopeViewModel? ViewModel => DataContext as EditCustomScopeViewModel;

		private void OnOkClick(object sender, RoutedEventArgs e)
		{
			viewModel.UnsubscribeOnEvents();
			DialogResult = true;
		}

		private void OnCancelClick(object sender, RoutedEventArgs e)
		{
			TryCloseDialog();
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				TryCloseDialog();
			}
		}

		private bool TryCloseDialog()
		{
			// With uncommitted changes, Yes closes with true and No with false, while Cancel
			// returns false and keeps the dialog open. Without changes it closes with false.
			if (viewModel.CanCommitChanged)
			{
				var result = Melnotro.Controls.Wpf.Dialogs.MessageBox.Show("Confirmation", "Save changes?", MessageBoxImage.Warning, this, DialogButtons.Yes, DialogButtons.No);
				if (result == Melnotro.Controls.Wpf.Dialogs.DialogResult.Cancel)
					return false;

				viewModel.UnsubscribeOnEvents();
				DialogResult = result == Melnotro.Controls.Wpf.Dialogs.DialogResult.Yes;
			}
			else
			{
				viewModel.UnsubscribeOnEvents();
				DialogResult = false;
			}

			return true;
		}

		private void OnValidateValues(object? sender, GridCellValidationEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(e.Value?.ToString()))
			{
				e.ErrorContent = "Name can not be empty";
				e.IsValid = false;
				e.Handled = true;
			}

			// The name is compared with every other row. Both checks can fail on the same value,
			// and then the uniqueness message replaces the empty-name one.
			if (viewModel.Items.Where(x => !Equals(x, e.Row)).Any(x => x.Name == e.Value?.ToString()))
			{
				e.ErrorContent = "Name must be unique";
				e.IsValid = false;
				e.Handled = true;
			}
		}

		private void OnClosing(object? sender, CancelEventArgs e)
		{
			// This runs only when the window closes without a result, such as from its close
			// button. Setting DialogResult in TryCloseDialog closes the window again, and on that
			// pass DialogResult is already set, so no second prompt appears.
			if (DialogResult == null)
				e.Cancel = !TryCloseDialog();
		}
	}
}
