using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The command launcher of a server module. InitializeCommands registers each command name
    /// with the procedure that runs it and, optionally, the one that tells its menu state; the host
    /// launches a command by its name (without the "Module:" prefix) with its parameter string.
    /// Names are matched without regard to case; registering a name again replaces it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CommandLauncher : ICommandLauncher
    {
        private readonly Dictionary<string, RegisteredCommand> commands = new Dictionary<string, RegisteredCommand>(StringComparer.OrdinalIgnoreCase);

        private sealed class RegisteredCommand
        {
            public CommandProc Proc;
            public GetStateProc StateProc;
        }

        public void RegisterCommand(string argCommandName, CommandProc argCommandProc, GetStateProc argGetStateProc = null)
        {
            commands[argCommandName] = new RegisteredCommand { Proc = argCommandProc, StateProc = argGetStateProc };
        }

        /// <summary>
        /// Runs the command with the parameters; the command may change them. False, and nothing
        /// run, when no command of that name is registered.
        /// </summary>
        public bool LaunchCommand(string argCommand, ref string argParameters, object argContext)
        {
            if (argCommand == null || !commands.TryGetValue(argCommand, out RegisteredCommand command))
                return false;

            var parameters = new StringBuilder(argParameters ?? string.Empty);
            command.Proc?.Invoke(argContext as IServerDocumentView, parameters);
            argParameters = parameters.ToString();
            return true;
        }

        public bool LaunchCommand(string argCommand, ref string argParameters)
        {
            return LaunchCommand(argCommand, ref argParameters, null);
        }

        /// <summary>
        /// The host's form: the parameters are a buffer the command may rewrite. An unknown command
        /// does nothing.
        /// </summary>
        public void LaunchCommand(StringBuilder argCommand, StringBuilder argParameters, int argSize, IServerDocumentView argContext)
        {
            if (argCommand == null || !commands.TryGetValue(argCommand.ToString(), out RegisteredCommand command))
                return;

            command.Proc?.Invoke(argContext, argParameters ?? new StringBuilder());
        }

        /// <summary>
        /// Asks the command's state procedure. A command registered without one is enabled and
        /// visible; for an unknown command the flags are left as they were.
        /// </summary>
        public void GetCommandState(StringBuilder argCommand, StringBuilder argParameters, IServerDocumentView argContext,
            ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            if (argCommand == null || !commands.TryGetValue(argCommand.ToString(), out RegisteredCommand command))
                return;

            if (command.StateProc == null)
            {
                argEnabled = true;
                argVisible = true;
                return;
            }

            command.StateProc(argContext, argParameters ?? new StringBuilder(), ref argEnabled, ref argChecked, ref argVisible, argCaption, argImageFile);
        }
    }
}
