/*
 * Code-behind for a settings view that delegates dialog Ok to its LayerGridSettings grid. It
 * checks and runs EntityGridSettings.CommitChangesCommand against that grid, using a
 * CommandExecutionResult to learn the outcome. Window-closing events are re-raised on the grid.
 */
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Views;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Windows;
using Melnotro.ExtensibleLibraries.Wpf.Commands;
using System.Windows.Input;
using System.Windows;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.ExtensibleLibraries.Wpf;

namespace Melnotro.LayerStackManager.UI.Views
{
	/// <summary>
	/// Interaction logic for ViaSpansSettingsView.xaml
	/// </summary>
	public partial class ViaSpansSettingsView : DIView
	{
		public ViaSpansSettingsView()
		{
			InitializeComponent();
		}

		private void OnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (e.Command == DialogCommands.Ok)
			{
				// The command parameter is passed through unchanged, and Handled makes this answer
				// final for the Ok query.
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

				// Only a failed commit marks the event handled, which stops further routing of Ok.
				if (!result.Success)
				{
					e.Handled = true;
				}
			}
		}

		private void OnWindowClosing(object sender, RoutedEventArgs e)
		{
			LayerGridSettings.RaiseEvent(e);
		}
	}
}
