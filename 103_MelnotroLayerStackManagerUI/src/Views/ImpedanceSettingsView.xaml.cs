/*
 * Code-behind for a settings view that routes the dialog's Ok command into its LayerGridSettings
 * grid. It asks EntityGridSettings.CommitChangesCommand whether it can run against the grid and
 * then runs it there. Closing events are forwarded to the grid.
 */
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Views;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Windows;
using Melnotro.ExtensibleLibraries.Wpf.Commands;
using Melnotro.ExtensibleLibraries.Wpf;
using System.Windows.Input;
using System.Windows;
using Melnotro.LayerStackManager.Abstractions;

namespace Melnotro.LayerStackManager.UI.Views
{
	/// <summary>
	/// Interaction logic for ImpedanceSettingsView.xaml
	/// </summary>
	public partial class ImpedanceSettingsView : DIView
	{
		public ImpedanceSettingsView()
		{
			InitializeComponent();
		}

		private void OnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (e.Command == DialogCommands.Ok)
			{
				// Only the grid's commit command decides whether Ok is enabled, and setting
				// Handled stops the query from reaching other handlers.
				e.CanExecute = EntityGridSettings.CommitChangesCommand.CanExecute(e.Parameter, LayerGridSettings);
				e.Handled = true;
			}
		}

		private void OnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (e.Command == DialogCommands.Ok)
			{
				CommandExecutionResult result = new();
				EntityGridSettings.CommitChangesCommand.Execute(result, LayerGridSettings);

				if (!result.Success)
				{
					e.Handled = true;
				}
			}
		}

		private void OnWindowClosing(object sender, RoutedEventArgs e)
		{
			// Re-raises the same event args on the grid, so anything its handlers set on them is
			// seen here too.
			LayerGridSettings.RaiseEvent(e);
		}
	}
}
