/*
 * Code-behind for the settings dialog. It ties the dialog's Ok command to the embedded
 * EntityGridSettings control, so Ok depends on that control's commit command.
 */
using System.Windows;
using System.Windows.Input;

using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Windows;

namespace Melnotro.MaterialLibrary.Views
{
    public partial class MaterialLibrarySettingsView: DIView
    {
        public MaterialLibrarySettingsView()
        {
            InitializeComponent();
        }

        private void OnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command == DialogCommands.Ok)
            {
                // Ok is enabled only while the grid's commit command can run, with the grid itself
                // as the command target.
                e.CanExecute = EntityGridSettings.CommitChangesCommand.CanExecute(null, EntityGridSettings);
                e.Handled = true;
            }
        }

        private void OnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == DialogCommands.Ok)
            {
                var commandResult = new CommandExecutionResult();
                EntityGridSettings.CommitChangesCommand.Execute(commandResult, EntityGridSettings);
                // When the commit fails, the Ok event is marked handled so it stops routing. On
                // success it is left unhandled and routes on.
                if (!commandResult.Success)
                {
                    e.Handled = true;
                }
            }
        }

        private void OnWindowClosing(object sender, RoutedEventArgs e)
        {
            // The window's closing event is re-raised on the grid so that the grid's own handlers
            // receive it.
            EntityGridSettings.RaiseEvent(e);
        }
    }
}
