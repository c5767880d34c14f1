/*
 * Code-behind for a settings view whose Ok command is answered and carried out by
 * EntityGridSettings.CommitChangesCommand on the LayerGridSettings grid. Window-closing events are
 * passed on to that grid unchanged.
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
	/// Interaction logic for StackupSettingsView.xaml
	/// </summary>
	public partial class StackupSettingsView : DIView
	{
		public StackupSettingsView()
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
				// A fresh CommandExecutionResult is passed as the command parameter so that the
				// commit can report whether it succeeded.
				CommandExecutionResult result = new();
				EntityGridSettings.CommitChangesCommand.Execute(result, LayerGridSettings);

				// On failure the event is marked handled, which ends its routing. Success leaves
				// it unhandled.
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
