/*
 * Wraps an AsyncCommand<T> so that a failed run is logged through UILogger. CanExecute and its
 * change event come straight from the wrapped command.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Commands whose failures go to the UI's log (<see cref="Reporting.UILogger"/>) with the
    /// command's name and its owner, instead of being lost in a run nobody awaits.
    /// </summary>
    public static class CommandReportingExtensions
    {
        public static ICommand WithReporting<T>(this AsyncCommand<T> command, string commandName, object owner)
            => new ReportingCommand<T>(command, commandName, owner);

        private sealed class ReportingCommand<T> : ICommand
        {
            private readonly AsyncCommand<T> command;
            private readonly string commandName;
            private readonly object owner;

            public ReportingCommand(AsyncCommand<T> command, string commandName, object owner)
            {
                this.command = command;
                this.commandName = commandName;
                this.owner = owner;
            }

            public event EventHandler CanExecuteChanged
            {
                add => command.CanExecuteChanged += value;
                remove => command.CanExecuteChanged -= value;
            }

            public bool CanExecute(object parameter) => command.CanExecute(parameter);

            /// <summary>
            /// This is async void because ICommand.Execute returns void. The catch keeps failures
            /// from escaping, but a TaskCanceledException is filtered out and still propagates from
            /// here.
            /// </summary>
            public async void Execute(object parameter)
            {
                try
                {
                    await command.ExecuteAsync(parameter);
                }
                catch (Exception ex) when (!(ex is TaskCanceledException))
                {
                    // Only the owner's type name is logged. A null parameter or owner gives a null
                    // part, which CommandError leaves out.
                    Reporting.UILogger.Logger.CommandError(commandName, parameter?.ToString(), owner?.GetType().Name, ex.ToString());
                }
            }
        }
    }
}
