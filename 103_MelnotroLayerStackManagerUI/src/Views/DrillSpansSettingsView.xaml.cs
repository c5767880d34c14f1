/*
 * Code-behind for a settings view that hands dialog Ok handling to its LayerGridSettings grid.
 * Both Ok availability and Ok execution go through EntityGridSettings.CommitChangesCommand
 * targeted at that grid. Window-closing events are re-raised on the same grid.
 */
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Views;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Windows;
using Melnotro.ExtensibleLibraries.Wpf.Commands;
using Melnotro.ExtensibleLibraries.Wpf;
using System.Windows.Input;
using System.Windows;

namespace Melnotro.LayerStackManager.UI.Views
{
	/// <summary>
	/// Interaction logic for DrillSpansSettingsView.xaml
	/// </summary>
	public partial class DrillSpansSettingsView : DIView
	{
		public DrillSpansSettingsView()
		{
			InitializeComponent();
		}

		private void OnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (e.Command == DialogCommands.Ok)
			{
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

				// A failed commit marks the Ok event handled so it routes no further, and a
				// successful one leaves it unhandled for later handlers.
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
